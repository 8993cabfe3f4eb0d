// Stand-in for Unity's UI controls and layout: Selectable, Button, Toggle, InputField, ScrollRect, GridLayoutGroup, LayoutRebuilder, CanvasScaler.
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Selectable : UIBehaviour
    {
        public enum Transition { None, ColorTint, SpriteSwap, Animation }

        [SerializeField] private bool m_Interactable = true;
        [SerializeField] private Transition m_Transition = Transition.ColorTint;

        public bool interactable { get { return m_Interactable; } set { m_Interactable = value; } }
        public Transition transition { get { return m_Transition; } set { m_Transition = value; } }

        /// <summary>Interactable, and no CanvasGroup above it turns interaction off.</summary>
        public virtual bool IsInteractable()
        {
            if (!interactable) return false;
            for (Transform t = transform; t != null; t = t.parent)
            {
                CanvasGroup group = t.GetComponent<CanvasGroup>();
                if (group != null && group.enabled && !group.interactable) return false;
            }
            return true;
        }
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent { }

        [SerializeField] private ButtonClickedEvent m_OnClick = new ButtonClickedEvent();

        public ButtonClickedEvent onClick { get { return m_OnClick; } set { m_OnClick = value; } }

        /// <summary>A click: raises onClick when the button is active and interactable.</summary>
        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (IsActive() && IsInteractable()) m_OnClick.Invoke();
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
        [SerializeField] private string m_Text = "";

        public string text { get { return m_Text; } set { m_Text = value ?? ""; } }
    }

    /// <summary>Normalized positions place content inside the viewport (its own rectangle when none is set): 0 = left/bottom, 1 = right/top.</summary>
    public class ScrollRect : UIBehaviour
    {
        [SerializeField] private RectTransform m_Content;
        [SerializeField] private RectTransform m_Viewport;

        public RectTransform content { get { return m_Content; } set { m_Content = value; } }

        public float horizontalNormalizedPosition { get { return GetNormalized(0); } set { SetNormalized(0, value); } }
        public float verticalNormalizedPosition { get { return GetNormalized(1); } set { SetNormalized(1, value); } }

        RectTransform View => m_Viewport != null ? m_Viewport : transform as RectTransform;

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
        public static void ForceRebuildLayoutImmediate(RectTransform layoutRoot) { }
    }

    public class CanvasScaler : UIBehaviour
    {
        [SerializeField] private Vector2 m_ReferenceResolution = new Vector2(800, 600);

        public Vector2 referenceResolution { get { return m_ReferenceResolution; } set { m_ReferenceResolution = value; } }
    }
}
