// Stand-in for Unity's Transform and RectTransform: a real hierarchy with world position, rotation and scale.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Keeps a real parent-child hierarchy and derives world position, rotation and scale by
    /// walking up the parents. SetParent relinks and then calls the GameObject's RefreshTree,
    /// SetParentQuiet only relinks, and MoveTo swaps in another Transform kind in place.
    /// </summary>
    public class Transform : Component
    {
        private Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        private Vector3 localPos;
        private Quaternion localRot = Quaternion.identity;
        private Vector3 localScl = Vector3.one;

        public Transform parent => parentTransform;
        public Transform root => parentTransform == null ? this : parentTransform.root;
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        public Vector3 localPosition { get { return localPos; } set { localPos = value; } }
        public Quaternion localRotation { get { return localRot; } set { localRot = value; } }
        public Vector3 localScale { get { return localScl; } set { localScl = value; } }

        public Vector3 position
        {
            get { return parentTransform == null ? localPos : parentTransform.TransformPoint(localPos); }
            set { localPos = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return parentTransform == null ? localRot : parentTransform.rotation * localRot; }
            set { localRot = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
        }

        public Vector3 forward
        {
            get { return rotation * Vector3.forward; }
            set { rotation = Quaternion.LookRotation(value); }
        }

        public Vector3 TransformPoint(Vector3 position)
        {
            Vector3 p = localRot * Vector3.Scale(localScl, position) + localPos;
            return parentTransform == null ? p : parentTransform.TransformPoint(p);
        }

        internal Vector3 InverseTransformPoint(Vector3 position)
        {
            if (parentTransform != null) position = parentTransform.InverseTransformPoint(position);
            return Divide(Quaternion.Inverse(localRot) * (position - localPos), localScl);
        }

        Vector3 LossyScale => parentTransform == null ? localScl : Vector3.Scale(parentTransform.LossyScale, localScl);

        static Vector3 Divide(Vector3 a, Vector3 b) =>
            new Vector3(b.x == 0 ? 0 : a.x / b.x, b.y == 0 ? 0 : a.y / b.y, b.z == 0 ? 0 : a.z / b.z);

        public void SetParent(Transform parent) => SetParent(parent, true);

        public void SetParent(Transform parent, bool worldPositionStays)
        {
            SetParentQuiet(parent, worldPositionStays);
            gameObject.RefreshTree();
        }

        internal void SetParentQuiet(Transform parent, bool worldPositionStays)
        {
            Vector3 pos = position, scale = LossyScale;
            Quaternion rot = rotation;
            parentTransform?.children.Remove(this);
            parentTransform = parent;
            parent?.children.Add(this);
            if (!worldPositionStays) return;
            position = pos;
            rotation = rot;
            localScl = Divide(scale, parent == null ? Vector3.one : parent.LossyScale);
        }

        internal void CopyFrom(Transform source)
        {
            localPos = source.localPos;
            localRot = source.localRot;
            localScl = source.localScl;
            if (this is RectTransform r && source is RectTransform s) r.sizeDelta = s.sizeDelta;
        }

        /// <summary>Replaces this transform with another kind (AddComponent&lt;RectTransform&gt;), keeping place and children.</summary>
        internal Transform MoveTo(Transform other)
        {
            other.Attach(gameObject);
            other.CopyFrom(this);
            gameObject.ReplaceTransform(this, other);
            if (parentTransform != null) parentTransform.children[parentTransform.children.IndexOf(this)] = other;
            other.parentTransform = parentTransform;
            other.children.AddRange(children);
            foreach (Transform child in children) child.parentTransform = other;
            children.Clear();
            destroyed = true;
            return other;
        }
    }

    public sealed class RectTransform : Transform
    {
        public Vector2 sizeDelta { get; set; }
        /// <summary>
        /// Centred on the object's origin with sizeDelta as the size, as if the pivot were (0.5,
        /// 0.5) and the anchors met; Unity uses the real pivot and anchors.
        /// </summary>
        public Rect rect => new Rect(-sizeDelta.x / 2, -sizeDelta.y / 2, sizeDelta.x, sizeDelta.y);
    }
}
