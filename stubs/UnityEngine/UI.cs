// A plain stand-in for Unity's UI (UnityEngine.UI, EventSystems and Events), for building and running the
// terminal's scripts without Unity: the widgets keep their values and really call their listeners; nothing is drawn.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    /// <summary>Listeners are called in the order added; an exception stops the call and goes to the caller.</summary>
    [Serializable]
    public abstract class UnityEventBase
    {
        [NonSerialized] internal List<Delegate> calls = new List<Delegate>();
        internal void Add(Delegate d) { if (d != null) calls.Add(d); }
        /// <summary>
        /// Removes only the most recently added matching delegate, so a listener added twice is
        /// still called once more. Unity's RemoveListener removes every runtime call with the same
        /// target and method.
        /// </summary>
        internal void Remove(Delegate d) { int i = calls.LastIndexOf(d); if (i >= 0) calls.RemoveAt(i); }
        internal Delegate[] Snapshot() => calls.ToArray();
        public void RemoveAllListeners() => calls.Clear();
        internal UnityEventBase CloneEvent(Func<Delegate, Delegate> rebind) { var e = (UnityEventBase)Activator.CreateInstance(GetType(), true); e.calls = calls.Select(rebind).ToList(); return e; }
    }
    [Serializable] public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) => Add(call);
        public void RemoveListener(UnityAction call) => Remove(call);
        public void Invoke() { foreach (UnityAction c in Snapshot()) c(); }
    }
    [Serializable] public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) => Add(call);
        public void RemoveListener(UnityAction<T0> call) => Remove(call);
        public void Invoke(T0 arg0) { foreach (UnityAction<T0> c in Snapshot()) c(arg0); }
    }
}

namespace UnityEngine
{
    public sealed class Canvas : Behaviour { }
    /// <summary>interactable = false turns off the selectables under it.</summary>
    public sealed class CanvasGroup : Behaviour
    {
        public float alpha { get; set; } = 1;
        public bool interactable { get; set; } = true;
        public bool blocksRaycasts { get; set; } = true;
    }
    public interface ICanvasRaycastFilter { bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera); }

    /// <summary>Screen points and the UI share one pixel space (see Camera).</summary>
    public static class RectTransformUtility
    {
        /// <summary>
        /// Ignores cam and always returns true. Unity projects the point through the camera for
        /// non-overlay canvases and returns false when the ray misses the rectangle's plane.
        /// </summary>
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            localPoint = rect.InverseTransformPoint(screenPoint);
            return true;
        }
    }
}

namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler { }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IPointerEnterHandler : IEventSystemHandler { void OnPointerEnter(PointerEventData eventData); }
    public interface IPointerExitHandler : IEventSystemHandler { void OnPointerExit(PointerEventData eventData); }
    public interface ISelectHandler : IEventSystemHandler { void OnSelect(BaseEventData eventData); }
    public interface IDeselectHandler : IEventSystemHandler { void OnDeselect(BaseEventData eventData); }
    public interface ISubmitHandler : IEventSystemHandler { void OnSubmit(BaseEventData eventData); }
    public class BaseEventData
    {
        public BaseEventData(EventSystem eventSystem) { }
    }
    public class PointerEventData : BaseEventData
    {
        public enum InputButton { Left, Right, Middle }
        public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }
        public InputButton button { get; set; }
        public Vector2 position { get; set; }
        public int clickCount { get; set; }
        public GameObject pointerPress { get; set; }
    }

    public class UIBehaviour : MonoBehaviour
    {
        public virtual bool IsActive() => isActiveAndEnabled;
    }

    /// <summary>How the host delivers pointer and selection events.</summary>
    internal static class ExecuteEvents
    {
        public delegate void EventFunction<T1>(T1 handler, BaseEventData eventData);
        public static readonly EventFunction<IPointerClickHandler> pointerClickHandler = (h, e) => h.OnPointerClick((PointerEventData)e);
        public static readonly EventFunction<IPointerDownHandler> pointerDownHandler = (h, e) => h.OnPointerDown((PointerEventData)e);
        public static readonly EventFunction<IPointerUpHandler> pointerUpHandler = (h, e) => h.OnPointerUp((PointerEventData)e);
        public static readonly EventFunction<IPointerEnterHandler> pointerEnterHandler = (h, e) => h.OnPointerEnter((PointerEventData)e);
        public static readonly EventFunction<IPointerExitHandler> pointerExitHandler = (h, e) => h.OnPointerExit((PointerEventData)e);
        public static readonly EventFunction<ISelectHandler> selectHandler = (h, e) => h.OnSelect(e);
        public static readonly EventFunction<IDeselectHandler> deselectHandler = (h, e) => h.OnDeselect(e);

        static bool Receives(Component c) => c is Behaviour b ? b.isActiveAndEnabled : c.gameObject.activeInHierarchy;
        /// <summary>Calls the handlers on target itself (active and enabled ones only).</summary>
        public static bool Execute<T>(GameObject target, BaseEventData eventData, EventFunction<T> functor) where T : IEventSystemHandler
        {
            if (target == null) return false;
            bool any = false;
            foreach (var c in target.comps.ToArray())
                if (c is T h && !c.destroyed && Receives(c))
                {
                    any = true;
                    try { functor(h, eventData); } catch (Exception x) { Debug.LogException(x); }
                }
            return any;
        }
        /// <summary>The first object from root upwards with a handler of T gets the event.</summary>
        public static GameObject ExecuteHierarchy<T>(GameObject root, BaseEventData eventData, EventFunction<T> callbackFunction) where T : IEventSystemHandler
        {
            var h = GetEventHandler<T>(root);
            if (h != null) Execute(h, eventData, callbackFunction);
            return h;
        }
        public static bool CanHandleEvent<T>(GameObject go) where T : IEventSystemHandler => go != null && go.comps.Any(c => c is T && !c.destroyed && Receives(c));
        public static GameObject GetEventHandler<T>(GameObject root) where T : IEventSystemHandler
        {
            for (var t = root?.transform; t != null; t = t.parent) if (CanHandleEvent<T>(t.gameObject)) return t.gameObject;
            return null;
        }
    }

    /// <summary>Holds the selection. current is the last enabled one; one is made if the scene has none.</summary>
    public class EventSystem : UIBehaviour
    {
        static EventSystem active;
        GameObject selected;
        bool selecting;
        internal static void Reset() => active = null;
        internal static EventSystem Existing => active != null ? active : active = FindObjectOfType<EventSystem>();
        public static EventSystem current
        {
            get
            {
                if (active != null) return active;
                active = FindObjectOfType<EventSystem>();
                // When the scene has no EventSystem, this stub makes a new "EventSystem" object
                // and returns it. Unity's EventSystem.current returns null instead.
                if (active == null) active = new GameObject("EventSystem").AddComponent<EventSystem>();
                return active;
            }
            set => active = value;
        }
        protected virtual void OnEnable() => active = this;
        protected virtual void OnDisable() { if (active == (object)this) active = null; }
        public GameObject firstSelectedGameObject { get; set; }
        public GameObject currentSelectedGameObject => selected != null ? selected : null;
        internal bool alreadySelecting => selecting;
        public void SetSelectedGameObject(GameObject selected) => SetSelectedGameObject(selected, new BaseEventData(this));
        /// <summary>Sends OnDeselect to the old object and OnSelect to the new one.</summary>
        public void SetSelectedGameObject(GameObject selected, BaseEventData pointer)
        {
            if (selecting) { Debug.LogError("Attempting to select " + selected + "while already selecting an object."); return; }
            if (selected == this.selected) return;
            pointer = pointer ?? new BaseEventData(this);
            selecting = true;
            try
            {
                var old = this.selected;
                if (old != null) ExecuteEvents.Execute(old, pointer, ExecuteEvents.deselectHandler);
                this.selected = selected;
                if (selected != null) ExecuteEvents.Execute(selected, pointer, ExecuteEvents.selectHandler);
            }
            finally { selecting = false; }
        }
    }

    public enum EventTriggerType
    {
        PointerEnter, PointerExit, PointerDown, PointerUp, PointerClick, Drag, Drop, Scroll, UpdateSelected,
        Select, Deselect, Move, InitializePotentialDrag, BeginDrag, EndDrag, Submit, Cancel
    }
    /// <summary>Calls the entries of the event type it receives.</summary>
    public class EventTrigger : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IPointerDownHandler, IPointerUpHandler,
        IPointerClickHandler, ISelectHandler, IDeselectHandler, ISubmitHandler
    {
        [Serializable] public class TriggerEvent : UnityEvent<BaseEventData> { }
        [Serializable] public class Entry { public EventTriggerType eventID = EventTriggerType.PointerClick; public TriggerEvent callback = new TriggerEvent(); }
        [SerializeField] List<Entry> m_Delegates = new List<Entry>();
        public List<Entry> triggers { get => m_Delegates; set => m_Delegates = value; }
        /// <summary>
        /// Only eight event types reach Run here: enter, exit, down, up, click, select, deselect
        /// and submit. Entries for drag, drop, scroll, move, cancel and the rest are never called,
        /// while Unity's EventTrigger handles all of them.
        /// </summary>
        void Run(EventTriggerType id, BaseEventData data) { foreach (var e in m_Delegates.ToArray()) if (e.eventID == id) e.callback?.Invoke(data); }
        public virtual void OnPointerEnter(PointerEventData eventData) => Run(EventTriggerType.PointerEnter, eventData);
        public virtual void OnPointerExit(PointerEventData eventData) => Run(EventTriggerType.PointerExit, eventData);
        public virtual void OnPointerDown(PointerEventData eventData) => Run(EventTriggerType.PointerDown, eventData);
        public virtual void OnPointerUp(PointerEventData eventData) => Run(EventTriggerType.PointerUp, eventData);
        public virtual void OnPointerClick(PointerEventData eventData) => Run(EventTriggerType.PointerClick, eventData);
        public virtual void OnSelect(BaseEventData eventData) => Run(EventTriggerType.Select, eventData);
        public virtual void OnDeselect(BaseEventData eventData) => Run(EventTriggerType.Deselect, eventData);
        public virtual void OnSubmit(BaseEventData eventData) => Run(EventTriggerType.Submit, eventData);
    }
}

namespace UnityEngine.UI
{
    public class Graphic : UIBehaviour
    {
        [SerializeField] Color m_Color = Color.white;
        [SerializeField] Material m_Material;
        public virtual Color color { get => m_Color; set => m_Color = value; }
        /// <summary>
        /// With no material set, a new material is created and kept in m_Material. Unity's Graphic
        /// returns the shared default UI material without storing it.
        /// </summary>
        public virtual Material material { get => m_Material ?? (m_Material = new Material(Shader.Find("UI/Default")) { name = "Default UI Material" }); set => m_Material = value; }
        public bool raycastTarget { get; set; } = true;
        public RectTransform rectTransform => (RectTransform)transform;
    }
    public class MaskableGraphic : Graphic { }

    public class Image : MaskableGraphic
    {
        public enum Type { Simple, Sliced, Tiled, Filled }
        [SerializeField] Sprite m_Sprite;
        float fill = 1;
        public Sprite sprite { get => m_Sprite; set => m_Sprite = value; }
        public Type type { get; set; }
        public float fillAmount { get => fill; set => fill = Mathf.Clamp01(value); }
    }
    public class RawImage : MaskableGraphic
    {
        public Texture texture { get; set; }
    }

    public class Text : MaskableGraphic
    {
        [SerializeField] string m_Text = "";
        public virtual string text { get => m_Text; set => m_Text = value ?? ""; }
        public int fontSize { get; set; } = 14;
    }

    public class Selectable : UIBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerEnterHandler, IPointerExitHandler, ISelectHandler, IDeselectHandler
    {
        [SerializeField] bool m_Interactable = true;
        [SerializeField] Graphic m_TargetGraphic;
        public Graphic targetGraphic { get => m_TargetGraphic; set => m_TargetGraphic = value; }
        public Image image { get => m_TargetGraphic as Image; set => m_TargetGraphic = value; }
        /// <summary>Turning it off while selected drops the selection.</summary>
        public bool interactable
        {
            get => m_Interactable;
            set
            {
                if (m_Interactable == value) return;
                m_Interactable = value;
                var es = EventSystem.Existing;
                if (!value && es != null && es.currentSelectedGameObject == gameObject) es.SetSelectedGameObject(null);
            }
        }
        public virtual bool IsInteractable()
        {
            if (!m_Interactable) return false;
            for (var t = transform; t != null; t = t.parent)
                foreach (var g in t.GetComponents<CanvasGroup>()) if (g.enabled && !g.interactable) return false;
            return true;
        }
        public virtual void Select()
        {
            if (EventSystem.current.alreadySelecting) return;
            EventSystem.current.SetSelectedGameObject(gameObject);
        }
        public virtual void OnPointerDown(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left) return;
            // Selects on a left press even when navigation.mode is None. Unity's Selectable does
            // not select in that case.
            if (IsInteractable()) EventSystem.current.SetSelectedGameObject(gameObject, eventData);
        }
        public virtual void OnPointerUp(PointerEventData eventData) { }
        public virtual void OnPointerEnter(PointerEventData eventData) { }
        public virtual void OnPointerExit(PointerEventData eventData) { }
        public virtual void OnSelect(BaseEventData eventData) { }
        public virtual void OnDeselect(BaseEventData eventData) { }

        /// <summary>The nearest active selectable that way; when all sit at one spot, the next (down/right) or
        /// previous (up/left) one in hierarchy order.</summary>
        Selectable FindSelectable(Vector3 dir)
        {
            var me = transform.position;
            var all = Object.FindObjectsOfType<Selectable>().Where(s => s != this && s.IsInteractable()).ToList();
            Selectable best = null; float bestScore = 0;
            foreach (var s in all)
            {
                var v = s.transform.position - me; float dot = Vector3.Dot(dir, v);
                if (dot <= 0) continue;
                float score = dot / v.sqrMagnitude;
                if (score > bestScore) { bestScore = score; best = s; }
            }
            if (best != null || all.Any(s => s.transform.position != me)) return best;
            var order = Object.FindObjectsOfType<Selectable>().ToList();
            int i = order.IndexOf(this);
            bool forward = dir.x > 0 || dir.y < 0;
            for (int j = i + (forward ? 1 : -1); j >= 0 && j < order.Count; j += forward ? 1 : -1)
                if (all.Contains(order[j])) return order[j];
            return null;
        }
        /// <summary>Explicit navigation names each neighbour, locked or not; otherwise it is found by place.</summary>
        public Navigation navigation { get; set; }
        bool Explicit => navigation.mode == Navigation.Mode.Explicit;
        /// <summary>
        /// Only Explicit is told apart here: None, Horizontal and Vertical all search by position.
        /// Unity returns null for a direction the mode does not include; left and right need
        /// Horizontal, and up and down need Vertical.
        /// </summary>
        public virtual Selectable FindSelectableOnLeft() => Explicit ? navigation.selectOnLeft : FindSelectable(transform.rotation * Vector3.left);
        public virtual Selectable FindSelectableOnRight() => Explicit ? navigation.selectOnRight : FindSelectable(transform.rotation * Vector3.right);
        public virtual Selectable FindSelectableOnUp() => Explicit ? navigation.selectOnUp : FindSelectable(transform.rotation * Vector3.up);
        public virtual Selectable FindSelectableOnDown() => Explicit ? navigation.selectOnDown : FindSelectable(transform.rotation * Vector3.down);
    }

    public struct Navigation
    {
        public enum Mode { None = 0, Horizontal = 1, Vertical = 2, Automatic = 3, Explicit = 4 }
        public Mode mode { get; set; }
        public Selectable selectOnUp { get; set; }
        public Selectable selectOnDown { get; set; }
        public Selectable selectOnLeft { get; set; }
        public Selectable selectOnRight { get; set; }
    }

    public class Button : Selectable, IPointerClickHandler, ISubmitHandler
    {
        [Serializable] public class ButtonClickedEvent : UnityEvent { }
        [SerializeField] ButtonClickedEvent m_OnClick = new ButtonClickedEvent();
        public ButtonClickedEvent onClick { get => m_OnClick; set => m_OnClick = value; }
        void Press() { if (IsActive() && IsInteractable()) m_OnClick.Invoke(); }
        public virtual void OnPointerClick(PointerEventData eventData) { if (eventData.button == PointerEventData.InputButton.Left) Press(); }
        public virtual void OnSubmit(BaseEventData eventData) => Press();
    }

    public class Toggle : Selectable, IPointerClickHandler, ISubmitHandler
    {
        [Serializable] public class ToggleEvent : UnityEvent<bool> { }
        [SerializeField] bool m_IsOn;
        [SerializeField] ToggleGroup m_Group;
        public ToggleEvent onValueChanged = new ToggleEvent();
        public Graphic graphic;
        public ToggleGroup group
        {
            get => m_Group;
            set { m_Group?.UnregisterToggle(this); m_Group = value; if (value != null && IsActive()) { value.RegisterToggle(this); if (m_IsOn) value.NotifyToggleOn(this); } }
        }
        /// <summary>Setting it calls onValueChanged when it changes; turning one on in a group turns the others off.</summary>
        public bool isOn { get => m_IsOn; set => Set(value, true); }
        internal void SetIsOnWithoutNotify(bool value) => Set(value, false);
        void Set(bool value, bool send)
        {
            if (m_IsOn == value) return;
            m_IsOn = value;
            if (m_Group != null && m_Group.isActiveAndEnabled && IsActive())
                if (m_IsOn || (!m_Group.AnyTogglesOn() && !m_Group.allowSwitchOff)) { m_IsOn = true; m_Group.NotifyToggleOn(this, send); }
            if (send) onValueChanged.Invoke(m_IsOn);
        }
        protected virtual void OnEnable() { if (m_Group != null) { m_Group.RegisterToggle(this); if (m_IsOn) m_Group.NotifyToggleOn(this); } }
        protected virtual void OnDisable() => m_Group?.UnregisterToggle(this);
        void Flip() { if (IsActive() && IsInteractable()) isOn = !isOn; }
        public virtual void OnPointerClick(PointerEventData eventData) { if (eventData.button == PointerEventData.InputButton.Left) Flip(); }
        public virtual void OnSubmit(BaseEventData eventData) => Flip();
    }

    public class ToggleGroup : UIBehaviour
    {
        [NonSerialized] readonly List<Toggle> toggles = new List<Toggle>();
        [SerializeField] bool m_AllowSwitchOff;
        public bool allowSwitchOff { get => m_AllowSwitchOff; set => m_AllowSwitchOff = value; }
        internal void RegisterToggle(Toggle t) { if (!toggles.Contains(t)) toggles.Add(t); }
        internal void UnregisterToggle(Toggle t) => toggles.Remove(t);
        /// <summary>Turns the other toggles of the group off (with their events when sendCallback).</summary>
        internal void NotifyToggleOn(Toggle toggle, bool sendCallback = true)
        {
            // Has no check that toggle belongs to the group. Unity throws ArgumentException for a
            // null toggle or for one that is not in the group.
            foreach (var t in toggles.ToArray())
            {
                if (t == toggle) continue;
                if (sendCallback) t.isOn = false; else t.SetIsOnWithoutNotify(false);
            }
        }
        internal bool AnyTogglesOn() => toggles.Any(t => t != null && t.isOn);
        public IEnumerable<Toggle> ActiveToggles() => toggles.Where(t => t != null && t.isOn).ToList();
        /// <summary>At start a group that may not be all off gets its first toggle on.</summary>
        protected virtual void Start()
        {
            if (!m_AllowSwitchOff && !AnyTogglesOn() && toggles.Count > 0) toggles[0].isOn = true;
        }
    }

    /// <summary>What InputField and TMP_InputField share: text with its events, typing through the validator,
    /// focus (ActivateInputField / DeactivateInputField, which sends end-edit).</summary>
    public abstract class TextInputBase : Selectable, IPointerClickHandler, ISubmitHandler
    {
        [SerializeField] protected string m_Text = "";
        [SerializeField] int m_CharacterLimit;
        [NonSerialized] bool focused;
        public int characterLimit { get => m_CharacterLimit; set { m_CharacterLimit = Math.Max(0, value); if (m_CharacterLimit > 0 && m_Text.Length > m_CharacterLimit) text = m_Text.Substring(0, m_CharacterLimit); } }
        public bool isFocused => focused;
        public int caretPosition { get; set; }
        public int selectionAnchorPosition { get; set; }
        public Color selectionColor { get; set; } = new Color(0.66f, 0.81f, 1f, 0.75f);

        /// <summary>Setting it (within characterLimit) calls onValueChanged when it changes.</summary>
        public string text
        {
            get => m_Text;
            set => SetText(value);
        }
        void SetText(string value)
        {
            value = value ?? "";
            // Assigned text is only cut to the limit. Unity's InputField also runs each character
            // through onValidateInput or the content type's check when one is set.
            if (m_CharacterLimit > 0 && value.Length > m_CharacterLimit) value = value.Substring(0, m_CharacterLimit);
            if (value == m_Text) return;
            m_Text = value;
            caretPosition = selectionAnchorPosition = Math.Min(caretPosition, m_Text.Length);
            Shown(m_Text);
            SendChanged(m_Text);
        }
        protected abstract void Shown(string value);
        protected abstract void SendChanged(string value);
        protected abstract void SendEndEdit(string value);
        protected virtual void SendSubmit(string value) { }
        protected virtual void SendSelect(string value) { }
        protected virtual void SendDeselect(string value) { }
        protected abstract char Validate(string text, int index, char c);
        protected abstract bool IsPassword { get; }

        /// <summary>One typed character: through onValidateInput (or the content type), then within the limit.
        /// With replace (a field just focused selects all) the character takes the place of the whole text.</summary>
        internal bool TypeChar(char c, bool replace)
        {
            if (!IsInteractable()) return false;
            if (c == '\b') { if (replace) text = ""; else if (m_Text.Length > 0) text = m_Text.Substring(0, m_Text.Length - 1); return true; }
            c = Validate(m_Text, replace ? 0 : m_Text.Length, c);
            if (c == '\0') return false;
            if (replace) text = c.ToString();
            else if (m_CharacterLimit > 0 && m_Text.Length >= m_CharacterLimit) return true;
            else text = m_Text + c;
            caretPosition = selectionAnchorPosition = m_Text.Length;
            return true;
        }
        internal void Submit() { SendSubmit(m_Text); DeactivateInputField(); }

        public void ActivateInputField()
        {
            if (focused || !IsInteractable()) return;
            // Focus is taken at once. Unity's InputField defers activation to its next update, so
            // isFocused turns true only a frame later.
            focused = true;
            // Caret and anchor both go to the end, so nothing is selected. Unity by default
            // selects the whole text on focus, with the anchor at 0.
            caretPosition = selectionAnchorPosition = m_Text.Length;
        }
        internal void DeactivateInputField() { if (!focused) return; focused = false; SendEndEdit(m_Text); }
        public override void OnSelect(BaseEventData eventData) { base.OnSelect(eventData); SendSelect(m_Text); ActivateInputField(); }
        public override void OnDeselect(BaseEventData eventData) { DeactivateInputField(); base.OnDeselect(eventData); SendDeselect(m_Text); }
        public virtual void OnPointerClick(PointerEventData eventData) { if (eventData.button == PointerEventData.InputButton.Left) ActivateInputField(); }
        public virtual void OnSubmit(BaseEventData eventData) { if (IsActive() && IsInteractable() && !focused) ActivateInputField(); }

        /// <summary>The built-in check of a content type (the same order in both input field kinds).</summary>
        internal static char ByContent(int contentType, string text, int pos, char ch)
        {
            switch (contentType)
            {
                case 2: return char.IsDigit(ch) || (ch == '-' && pos == 0 && !text.Contains("-")) ? ch : '\0';
                case 3: return char.IsDigit(ch) || (ch == '-' && pos == 0 && !text.Contains("-")) || (ch == '.' && !text.Contains(".")) ? ch : '\0';
                case 4: return char.IsLetterOrDigit(ch) && ch < 128 ? ch : '\0';
                case 5: return char.IsLetter(ch) || ch == ' ' || ch == '\'' ? ch : '\0';
                case 6: return char.IsLetterOrDigit(ch) && ch < 128 || "!#$%&'*+-/=?^_`{|}~.@".IndexOf(ch) >= 0 ? ch : '\0';
                case 8: return char.IsDigit(ch) ? ch : '\0';
                default: return ch == '\n' ? '\0' : ch;
            }
        }

        /// <summary>Keys of the frame for the focused field: Enter submits, Backspace deletes, characters are typed.</summary>
        internal static void TakeKeys(IEnumerable<KeyCode> keys, Func<KeyCode, char> toChar)
        {
            var sel = EventSystem.Existing?.currentSelectedGameObject;
            var f = sel != null ? sel.GetComponent<TextInputBase>() : null;
            if (f == null || !f.isFocused) return;
            foreach (var k in keys)
            {
                if (!f.isFocused) return;
                if (k == KeyCode.Return || k == KeyCode.KeypadEnter) f.Submit();
                else { char c = toChar(k); if (c != '\0') f.TypeChar(c, false); }
            }
        }
    }

    public class InputField : TextInputBase
    {
        public enum ContentType { Standard, Autocorrected, IntegerNumber, DecimalNumber, Alphanumeric, Name, EmailAddress, Password, Pin, Custom }
        public delegate char OnValidateInput(string text, int charIndex, char addedChar);
        [Serializable] public class SubmitEvent : UnityEvent<string> { }
        [Serializable] public class OnChangeEvent : UnityEvent<string> { }
        [SerializeField] SubmitEvent m_OnSubmit = new SubmitEvent();
        [SerializeField] SubmitEvent m_OnEndEdit = new SubmitEvent();
        [SerializeField] OnChangeEvent m_OnValueChanged = new OnChangeEvent();
        public SubmitEvent onSubmit { get => m_OnSubmit; set => m_OnSubmit = value; }
        public SubmitEvent onEndEdit { get => m_OnEndEdit; set => m_OnEndEdit = value; }
        public OnChangeEvent onValueChanged { get => m_OnValueChanged; set => m_OnValueChanged = value; }
        public OnValidateInput onValidateInput { get; set; }
        public ContentType contentType { get; set; }
        public Graphic placeholder { get; set; }
        public Text textComponent { get; set; }
        protected override void Shown(string value) { if (textComponent != null) textComponent.text = IsPassword ? new string('*', value.Length) : value; }
        protected override void SendChanged(string value) => m_OnValueChanged.Invoke(value);
        protected override void SendEndEdit(string value) => m_OnEndEdit.Invoke(value);
        protected override void SendSubmit(string value) => m_OnSubmit.Invoke(value);
        protected override char Validate(string text, int index, char c) => onValidateInput != null ? onValidateInput(text, index, c) : ByContent((int)contentType, text, index, c);
        protected override bool IsPassword => contentType == ContentType.Password;
    }

    public class Dropdown : Selectable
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
        public Text captionText { get; set; }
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

    public class Slider : Selectable
    {
        [Serializable] public class SliderEvent : UnityEvent<float> { }
        [SerializeField] float m_Value;
        public SliderEvent onValueChanged = new SliderEvent();
        /// <summary>Clamped to 0..1; calls onValueChanged when it changes.</summary>
        public float value { get => m_Value; set { var v = Mathf.Clamp01(value); if (v == m_Value) return; m_Value = v; onValueChanged.Invoke(v); } }
    }

    public class Scrollbar : Selectable
    {
        [Serializable] public class ScrollEvent : UnityEvent<float> { }
        [SerializeField] float m_Value;
        public ScrollEvent onValueChanged = new ScrollEvent();
        /// <summary>0..1; calls onValueChanged when it changes.</summary>
        public float value { get => m_Value; set { var v = Mathf.Clamp01(value); if (v == m_Value) return; m_Value = v; onValueChanged.Invoke(v); } }
    }

    public class ScrollRect : UIBehaviour
    {
        [SerializeField] RectTransform m_Content;
        Vector2 pos = new Vector2(0, 1);
        public RectTransform content { get => m_Content; set => m_Content = value; }
        public RectTransform viewport { get; set; }
        /// <summary>0..1 on each axis (y = 1 is the top).</summary>
        public Vector2 normalizedPosition { get => pos; set => pos = new Vector2(Mathf.Clamp01(value.x), Mathf.Clamp01(value.y)); }
    }

    public class Mask : UIBehaviour { }
    public class RectMask2D : UIBehaviour { }

    public abstract class LayoutGroup : UIBehaviour { }
    public abstract class HorizontalOrVerticalLayoutGroup : LayoutGroup { public float spacing { get; set; } }
    public class HorizontalLayoutGroup : HorizontalOrVerticalLayoutGroup { }
    public class VerticalLayoutGroup : HorizontalOrVerticalLayoutGroup { }
    public class GridLayoutGroup : LayoutGroup
    {
        public Vector2 cellSize { get; set; } = new Vector2(100, 100);
        public Vector2 spacing { get; set; }
    }
}
