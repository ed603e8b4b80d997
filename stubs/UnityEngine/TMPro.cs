// A plain stand-in for TextMeshPro, for building and running the terminal's scripts without Unity:
// texts keep their text, input fields and dropdowns behave like the UnityEngine.UI ones; nothing is drawn.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace TMPro
{
    public abstract class TMP_Text : MaskableGraphic
    {
        [SerializeField] protected string m_text = "";
        public virtual string text { get => m_text; set => m_text = value ?? ""; }
        public float fontSize { get; set; } = 36;
        /// <summary>A rough measure: half the font size per character, 1.2 lines high per line.</summary>
        public Vector2 GetPreferredValues()
        {
            var lines = m_text.Split('\n');
            return new Vector2(lines.Max(l => l.Length) * fontSize * 0.5f, lines.Length * fontSize * 1.2f);
        }
        /// <summary>
        /// Does nothing in this stub, unlike TextMeshPro, where it regenerates the text's mesh and
        /// layout data at once.
        /// </summary>
        public void ForceMeshUpdate() { }
    }
    public class TextMeshProUGUI : TMP_Text { }
    public class TextMeshPro : TMP_Text { }

    public class TMP_InputField : TextInputBase
    {
        public enum ContentType { Standard, Autocorrected, IntegerNumber, DecimalNumber, Alphanumeric, Name, EmailAddress, Password, Pin, Custom }
        public delegate char OnValidateInput(string text, int charIndex, char addedChar);
        [Serializable] public class SubmitEvent : UnityEvent<string> { }
        [Serializable] public class OnChangeEvent : UnityEvent<string> { }
        [Serializable] public class SelectionEvent : UnityEvent<string> { }
        [SerializeField] SubmitEvent m_OnEndEdit = new SubmitEvent();
        [SerializeField] SubmitEvent m_OnSubmit = new SubmitEvent();
        [SerializeField] SelectionEvent m_OnSelect = new SelectionEvent();
        [SerializeField] SelectionEvent m_OnDeselect = new SelectionEvent();
        [SerializeField] OnChangeEvent m_OnValueChanged = new OnChangeEvent();
        public SubmitEvent onEndEdit { get => m_OnEndEdit; set => m_OnEndEdit = value; }
        public SubmitEvent onSubmit { get => m_OnSubmit; set => m_OnSubmit = value; }
        public SelectionEvent onSelect { get => m_OnSelect; set => m_OnSelect = value; }
        public SelectionEvent onDeselect { get => m_OnDeselect; set => m_OnDeselect = value; }
        public OnChangeEvent onValueChanged { get => m_OnValueChanged; set => m_OnValueChanged = value; }
        public OnValidateInput onValidateInput { get; set; }
        public ContentType contentType { get; set; }
        public Graphic placeholder { get; set; }
        public TMP_Text textComponent { get; set; }
        public bool shouldHideSoftKeyboard { get; set; }
        protected override void Shown(string value) { if (textComponent != null) textComponent.text = IsPassword ? new string('*', value.Length) : value; }
        protected override void SendChanged(string value) => m_OnValueChanged.Invoke(value);
        protected override void SendEndEdit(string value) => m_OnEndEdit.Invoke(value);
        protected override void SendSubmit(string value) => m_OnSubmit.Invoke(value);
        protected override void SendSelect(string value) => m_OnSelect.Invoke(value);
        protected override void SendDeselect(string value) => m_OnDeselect.Invoke(value);
        protected override char Validate(string text, int index, char c) => onValidateInput != null ? onValidateInput(text, index, c) : ByContent((int)contentType, text, index, c);
        protected override bool IsPassword => contentType == ContentType.Password;
    }

    public class TMP_Dropdown : Selectable
    {
        [Serializable] public class OptionData
        {
            public OptionData() { }
            public OptionData(string text) { this.text = text; }
            public string text;
            public Sprite image;
        }
        [Serializable] public class DropdownEvent : UnityEvent<int> { }
        [SerializeField] List<OptionData> m_Options = new List<OptionData>();
        [SerializeField] int m_Value;
        public DropdownEvent onValueChanged = new DropdownEvent();
        public TMP_Text captionText { get; set; }
        public List<OptionData> options { get => m_Options; set { m_Options = value ?? new List<OptionData>(); Shown(); } }
        /// <summary>Clamped to the options; calls onValueChanged when it changes.</summary>
        public int value
        {
            get => m_Value;
            set
            {
                int v = Mathf.Clamp(value, 0, Math.Max(0, m_Options.Count - 1));
                if (v == m_Value) return;
                m_Value = v; Shown(); onValueChanged.Invoke(v);
            }
        }
        void Shown() { if (captionText != null) captionText.text = m_Value < m_Options.Count ? m_Options[m_Value].text ?? "" : ""; }
    }
}
