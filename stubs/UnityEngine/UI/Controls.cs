// Stand-in for Unity's UI controls and layout: Selectable, Button, Toggle, InputField, ScrollRect, GridLayoutGroup, LayoutRebuilder, CanvasScaler.
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Selectable : UIBehaviour
    {
        public enum Transition { ColorTint, Animation }

        public bool interactable { get; set; } = true;
        public Transition transition { get; set; } = Transition.ColorTint;

        /// <summary>Interactable, and no CanvasGroup above it turns interaction off.</summary>
        public virtual bool IsInteractable()
        {
            if (!interactable) return false;
            for (Transform t = transform; t != null; t = t.parent)
            {
                CanvasGroup group = t.GetComponent<CanvasGroup>();
                // No ignoreParentGroups here: every CanvasGroup up to the root counts, unlike
                // Unity, where a group with ignoreParentGroups ends the walk.
                if (group != null && group.enabled && !group.interactable) return false;
            }
            return true;
        }
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent { }

        public ButtonClickedEvent onClick { get; } = new ButtonClickedEvent();

        /// <summary>A click: raises onClick when the button is active and interactable.</summary>
        public virtual void OnPointerClick(PointerEventData eventData)
        {
            // eventData is ignored, so any click counts, unlike Unity, which reacts to the left
            // button only.
            if (IsActive() && IsInteractable()) onClick.Invoke();
        }
    }

    public class Toggle : Selectable
    {
        public class ToggleEvent : UnityEvent<bool> { }

        [SerializeField] private bool m_IsOn;

        public ToggleEvent onValueChanged = new ToggleEvent();

        /// <summary>Setting a different value raises onValueChanged.</summary>
        public bool isOn
        {
            get { return m_IsOn; }
            set { if (m_IsOn == value) return; m_IsOn = value; onValueChanged.Invoke(value); }
        }

        /// <summary>A click flips isOn when the toggle is active and interactable.</summary>
        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (IsActive() && IsInteractable()) isOn = !isOn;
        }
    }

    public class InputField : Selectable
    {
        public class OnChangeEvent : UnityEvent<string> { }

        private string m_Text = "";

        public OnChangeEvent onValueChanged = new OnChangeEvent();

        /// <summary>Setting a different text raises onValueChanged.</summary>
        public string text
        {
            get { return m_Text; }
            // Null is stored as null here, unlike Unity, which stores it as an empty string.
            set { if (m_Text == value) return; m_Text = value; onValueChanged.Invoke(value); }
        }
    }

    /// <summary>Normalized positions place content inside the scroll rect's own rectangle: 0 = left/bottom, 1 = right/top.</summary>
    public class ScrollRect : UIBehaviour
    {
        public RectTransform content { get; set; }

        public float horizontalNormalizedPosition { get { return GetNormalized(0); } set { SetNormalized(0, value); } }
        public float verticalNormalizedPosition { get { return GetNormalized(1); } set { SetNormalized(1, value); } }

        RectTransform View => transform as RectTransform;

        static float Axis(Vector3 v, int axis) => axis == 0 ? v.x : v.y;

        float GetNormalized(int axis)
        {
            if (content == null || View == null) return 0;
            float contentSize = Axis(content.sizeDelta, axis), viewSize = Axis(View.sizeDelta, axis);
            float contentMin = Axis(content.localPosition, axis) - contentSize / 2, viewMin = -viewSize / 2;
            if (contentSize <= viewSize) return viewMin > contentMin ? 1 : 0;
            return (viewMin - contentMin) / (contentSize - viewSize);
        }

        void SetNormalized(int axis, float value)
        {
            if (content == null || View == null) return;
            float contentSize = Axis(content.sizeDelta, axis), viewSize = Axis(View.sizeDelta, axis);
            float hidden = contentSize - viewSize;
            if (hidden <= 0) return;
            float centre = -viewSize / 2 - Mathf.Clamp01(value) * hidden + contentSize / 2;
            Vector3 p = content.localPosition;
            if (axis == 0) p.x = centre; else p.y = centre;
            content.localPosition = p;
        }
    }

    public class GridLayoutGroup : UIBehaviour { }

    /// <summary>There is no layout pass: elements keep the positions and sizes they are given.</summary>
    public sealed class LayoutRebuilder
    {
        /// <summary>
        /// Does nothing, unlike Unity, which recalculates the layout under layoutRoot at once.
        /// </summary>
        public static void ForceRebuildLayoutImmediate(RectTransform layoutRoot) { }
    }

    public class CanvasScaler : UIBehaviour
    {
        public Vector2 referenceResolution { get; set; } = new Vector2(800, 600);
    }
}
