// Stand-in for UnityEngine.UI selectables (not the real library): Selectable, Button, Toggle, ToggleGroup and InputField with real events.
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Selectable : UIBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerEnterHandler, IPointerExitHandler
    {
        public enum Transition { None, ColorTint, SpriteSwap, Animation }

        [SerializeField] private bool m_Interactable = true;
        [SerializeField] private Transition m_Transition = Transition.ColorTint;
        [SerializeField] private Graphic m_TargetGraphic;

        public bool interactable { get { return m_Interactable; } set { m_Interactable = value; } }
        public Transition transition { get { return m_Transition; } set { m_Transition = value; } }
        public Image image { get { return m_TargetGraphic as Image; } set { m_TargetGraphic = value; } }

        /// <summary>
        /// Reads only the flag, whereas Unity's also returns false when a parent CanvasGroup
        /// disallows interaction.
        /// </summary>
        public virtual bool IsInteractable() { return m_Interactable; }

        /// <summary>
        /// These apply no colour tint, sprite swap or selection, which Unity's Selectable does on
        /// pointer events.
        /// </summary>
        public virtual void OnPointerDown(PointerEventData eventData) { }
        public virtual void OnPointerUp(PointerEventData eventData) { }
        public virtual void OnPointerEnter(PointerEventData eventData) { }
        public virtual void OnPointerExit(PointerEventData eventData) { }
    }

    public class Button : Selectable, IPointerClickHandler
    {
        [Serializable] public class ButtonClickedEvent : UnityEvent { }

        [SerializeField] private ButtonClickedEvent m_OnClick = new ButtonClickedEvent();

        public ButtonClickedEvent onClick { get { return m_OnClick; } set { m_OnClick = value; } }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (IsActive() && IsInteractable()) m_OnClick.Invoke();
        }
    }

    public class Toggle : Selectable, IPointerClickHandler
    {
        [Serializable] public class ToggleEvent : UnityEvent<bool> { }

        [SerializeField] private bool m_IsOn;
        [SerializeField] private ToggleGroup m_Group;
        public ToggleEvent onValueChanged = new ToggleEvent();

        public bool isOn { get { return m_IsOn; } set { Set(value); } }

        protected override void OnEnable() { base.OnEnable(); m_Group?.Register(this); }
        protected override void OnDisable() { m_Group?.Unregister(this); base.OnDisable(); }

        void Set(bool value)
        {
            if (m_IsOn == value) return;
            m_IsOn = value;
            if (value && m_Group != null) m_Group.NotifyToggleOn(this);
            onValueChanged.Invoke(value);
        }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (!IsActive() || !IsInteractable()) return;
            // Behaves as a group with allowSwitchOff false, a setting this ToggleGroup lacks,
            // unlike Unity's.
            if (m_IsOn && m_Group != null) return;
            Set(!m_IsOn);
        }
    }

    /// <summary>At most one of its toggles is on: turning one on turns the others off, and the one on stays on.</summary>
    public class ToggleGroup : UIBehaviour
    {
        readonly List<Toggle> toggles = new List<Toggle>();

        internal void Register(Toggle toggle) { if (!toggles.Contains(toggle)) toggles.Add(toggle); }
        internal void Unregister(Toggle toggle) { toggles.Remove(toggle); }

        internal void NotifyToggleOn(Toggle toggle)
        {
            foreach (var t in toggles.ToArray())
                if (t != toggle && t != null) t.isOn = false;
        }
    }

    public class InputField : Selectable
    {
        [Serializable] public class OnChangeEvent : UnityEvent<string> { }

        [SerializeField] private string m_Text = "";
        public OnChangeEvent onValueChanged = new OnChangeEvent();

        /// <summary>Setting a different text raises onValueChanged, as typing does.</summary>
        public string text
        {
            get { return m_Text; }
            set { value ??= ""; if (m_Text == value) return; m_Text = value; onValueChanged.Invoke(value); }
        }
    }
}
