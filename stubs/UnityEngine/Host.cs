// A plain stand-in for the Unity engine, for building and running the terminal's scripts without Unity:
// the host's side (not Unity's API), used by the start program and the tests to build scenes, run frames and
// act as the user.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using TMPro;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine.StandIn
{
    public static class Host
    {
        static GameObject hovered;
        static readonly Stopwatch clock = Stopwatch.StartNew();
        static double nextFrameAt;

        /// <summary>Seconds per frame on the engine clock (default 1/30).</summary>
        public static float FrameTime { get => Engine.frameTime; set => Engine.frameTime = value; }
        /// <summary>When set, Frame waits so frames do not run faster than FrameTime in real time.</summary>
        public static bool Paced { get; set; }
        /// <summary>Builds the named scene (roots, scripts, wiring); called for every scene load.</summary>
        public static Action<string> SceneBuilder { get => Engine.sceneBuilder; set => Engine.sceneBuilder = value; }
        /// <summary>The build settings: index = build index.</summary>
        public static List<string> SceneNames { get => Engine.sceneNames; set => Engine.sceneNames = value ?? new List<string>(); }
        /// <summary>Where Debug.Log and print go (default: the console).</summary>
        public static Action<string> Log { get => Debug.sink; set => Debug.sink = value; }
        /// <summary>Set by Application.Quit.</summary>
        public static bool QuitRequested => Engine.quitRequested;

        /// <summary>Destroys everything and clears the engine's state (time, pending loads, input, selection,
        /// tweens, requests, cached prefs). FrameTime, Paced, SceneBuilder, SceneNames and Log stay.</summary>
        public static void Reset()
        {
            Engine.Reset();
            Input.Reset(); EventSystem.Reset(); DG.Tweening.DOTween.Clear(); PlayerPrefs.Reset();
            lock (Networking.UnityWebRequest.running) Networking.UnityWebRequest.running.Clear();
            Debug.unityLogger.logEnabled = true; Event.current = new Event(); hovered = null;
        }

        /// <summary>Runs one frame: Start, FixedUpdate, Update, invokes, coroutines, tweens, LateUpdate, OnGUI,
        /// end-of-frame coroutines, destroys, then a pending scene load.</summary>
        public static void Frame()
        {
            if (Paced)
            {
                double now = clock.Elapsed.TotalSeconds;
                if (nextFrameAt > now) Thread.Sleep(TimeSpan.FromSeconds(nextFrameAt - now));
                nextFrameAt = Math.Max(now, nextFrameAt) + FrameTime;
            }
            Engine.Frame();
        }
        /// <summary>Runs frames for that many seconds of engine time (stops early on Application.Quit).</summary>
        public static void Run(float seconds)
        {
            int n = Math.Max(1, (int)Math.Round(seconds / FrameTime));
            for (int i = 0; i < n && !QuitRequested; i++) Frame();
        }

        /// <summary>Loads a scene now: destroys the roots not kept by DontDestroyOnLoad, calls SceneBuilder, then wakes
        /// the new objects (Awake/OnEnable run after the whole scene is built, as in a scene load).</summary>
        public static void Load(string sceneName) => Engine.LoadNow(sceneName, SceneManagement.LoadSceneMode.Single);
        /// <summary>Runs build with lifecycle calls held back, then wakes everything built.</summary>
        public static void Build(Action build) => Engine.Build(build);

        /// <summary>A new game object at a slash path; missing parents are made (active), existing ones reused.</summary>
        public static GameObject NewObject(string path, bool active = true)
        {
            var parts = path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            Transform parent = null;
            for (int i = 0; i < parts.Length - 1; i++)
            {
                var t = parent == null ? Engine.roots.FirstOrDefault(r => !r.destroyed && r.name == parts[i])?.transform : parent.Find(parts[i]);
                if (t == null) { var g = new GameObject(parts[i]); g.tr.SetParentRaw(parent, -1); t = g.tr; }
                parent = t;
            }
            var go = new GameObject(parts.Length > 0 ? parts[parts.Length - 1] : "GameObject");
            go.selfActive = active;
            go.tr.SetParentRaw(parent, -1);
            return go;
        }

        /// <summary>An object by slash path from a root, inactive ones included.</summary>
        public static GameObject Find(string path)
        {
            var parts = path.Split(new[] { '/' }, 2, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 0) return null;
            foreach (var r in Engine.roots.ToArray())
            {
                if (r.destroyed || r.name != parts[0]) continue;
                var t = parts.Length == 1 ? r.tr : r.tr.Find(parts[1]);
                if (t != null) return t.gameObject;
            }
            return null;
        }

        public static T Add<T>(GameObject go) where T : Component => (T)Add(go, typeof(T));
        /// <summary>Adds a component as a scene would have it: an engine UI widget comes with its usual parts (a button with
        /// its image and label, an input field with its text and placeholder...); a script first gets a blank object for
        /// each null public or [SerializeField] field of an engine object type (the child named after the field, with
        /// that component; reused if it exists), while fields of the project's own types, arrays and lists stay as they
        /// are. Then Awake/OnEnable run (at the end of the build when inside Load/Build).</summary>
        public static Component Add(GameObject go, Type t)
        {
            Component c;
            Engine.batch++;
            try
            {
                c = IsEngine(t) ? Widget(go, t) : go.AddComponent(t);
                if (!IsEngine(t)) Fill(c);
            }
            finally { Engine.batch--; }
            Engine.Refresh(go);
            return c;
        }

        static bool IsEngine(Type t) => t.Assembly == typeof(Object).Assembly;
        static readonly Dictionary<Type, Type> concrete = new Dictionary<Type, Type>
        {
            [typeof(Graphic)] = typeof(Image), [typeof(MaskableGraphic)] = typeof(Image), [typeof(TMP_Text)] = typeof(TextMeshProUGUI),
            [typeof(Selectable)] = typeof(Button), [typeof(TextInputBase)] = typeof(InputField), [typeof(Collider)] = typeof(BoxCollider),
            [typeof(Collider2D)] = typeof(BoxCollider2D), [typeof(Renderer)] = typeof(MeshRenderer), [typeof(Texture)] = typeof(Texture2D),
            [typeof(LayoutGroup)] = typeof(VerticalLayoutGroup), [typeof(HorizontalOrVerticalLayoutGroup)] = typeof(VerticalLayoutGroup),
        };

        static void Fill(Component c)
        {
            for (var t = c.GetType(); t != null && !IsEngine(t); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || Clone.NotSerialized(f) || f.IsDefined(typeof(HideInInspector), false)) continue;
                    if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), false)) continue;
                    var ft = f.FieldType;
                    if (!typeof(Object).IsAssignableFrom(ft) || !IsEngine(ft) || f.GetValue(c) != null) continue;
                    if (concrete.TryGetValue(ft, out var ct)) ft = ct;
                    if (ft.IsAbstract || ft == typeof(Object) || ft == typeof(Component) || ft == typeof(Behaviour) || ft == typeof(MonoBehaviour) || ft == typeof(UIBehaviour)) continue;
                    object v;
                    if (ft == typeof(GameObject) || typeof(Component).IsAssignableFrom(ft))
                    {
                        var child = c.transform.Find(f.Name)?.gameObject;
                        if (child == null) { child = new GameObject(f.Name); child.tr.SetParentRaw(c.transform, -1); }
                        v = ft == typeof(GameObject) ? child : typeof(Transform).IsAssignableFrom(ft) ? child.transform : (object)(child.GetComponent(ft) ?? Widget(child, ft));
                    }
                    else { var o = (Object)Activator.CreateInstance(ft, true); o.name = f.Name; v = o; }
                    f.SetValue(c, v);
                }
        }

        static GameObject Child(GameObject parent, string name) { var g = new GameObject(name); g.tr.SetParentRaw(parent.tr, -1); return g; }
        /// <summary>An engine component with the parts the editor's UI menu would give it.</summary>
        static Component Widget(GameObject go, Type t)
        {
            Image Img() => go.GetComponent<Image>() ?? go.AddComponent<Image>();
            if (t == typeof(Button)) { var img = Img(); var b = go.AddComponent<Button>(); b.targetGraphic = img; Child(go, "Text").AddComponent<Text>(); return b; }
            if (t == typeof(Toggle))
            {
                var img = Img(); var tg = go.AddComponent<Toggle>(); tg.targetGraphic = img;
                tg.graphic = Child(go, "Checkmark").AddComponent<Image>(); Child(go, "Label").AddComponent<Text>(); return tg;
            }
            if (t == typeof(InputField))
            {
                var img = Img(); var f = go.AddComponent<InputField>(); f.targetGraphic = img;
                f.placeholder = Child(go, "Placeholder").AddComponent<Text>(); f.textComponent = Child(go, "Text").AddComponent<Text>(); return f;
            }
            if (t == typeof(TMP_InputField))
            {
                var img = Img(); var f = go.AddComponent<TMP_InputField>(); f.targetGraphic = img;
                var area = Child(go, "Text Area");
                f.placeholder = Child(area, "Placeholder").AddComponent<TextMeshProUGUI>(); f.textComponent = Child(area, "Text").AddComponent<TextMeshProUGUI>(); return f;
            }
            if (t == typeof(Dropdown)) { var img = Img(); var d = go.AddComponent<Dropdown>(); d.targetGraphic = img; d.captionText = Child(go, "Label").AddComponent<Text>(); return d; }
            if (t == typeof(TMP_Dropdown)) { var img = Img(); var d = go.AddComponent<TMP_Dropdown>(); d.targetGraphic = img; d.captionText = Child(go, "Label").AddComponent<TextMeshProUGUI>(); return d; }
            if (t == typeof(ScrollRect))
            {
                Img(); var s = go.AddComponent<ScrollRect>(); var vp = Child(go, "Viewport");
                s.viewport = (RectTransform)vp.transform; s.content = (RectTransform)Child(vp, "Content").transform; return s;
            }
            if (typeof(Transform).IsAssignableFrom(t)) return go.transform;
            return go.AddComponent(t);
        }

        /// <summary>A key held for the next frame (down that frame, up the one after). A focused input field takes it
        /// too: Enter submits (onSubmit, onEndEdit), Backspace deletes, a character is typed.</summary>
        public static void Press(KeyCode key) => Input.Queue(key);

        /// <summary>A left click as the input module does it: pointer enter, down (which selects a selectable), up and
        /// click, each to the first object from go upwards that handles it (Button onClick if interactable, Toggle flip,
        /// EventTrigger entries, scripts' IPointer* handlers). False if nothing took the click. Pending Starts run first, as
        /// input reaches a scene only after its scripts have started.</summary>
        public static bool Click(GameObject go)
        {
            Engine.StartPending();
            if (go == null || !go.activeInHierarchy) { Debug.LogWarning("Click: " + (go == null ? "no object" : go.name + " is inactive")); return false; }
            var es = EventSystem.current;
            var pe = new PointerEventData(es) { button = PointerEventData.InputButton.Left, position = go.transform.position, clickCount = 1 };
            if (hovered != null && hovered != go) ExecuteEvents.ExecuteHierarchy(hovered, pe, ExecuteEvents.pointerExitHandler);
            if (hovered != go) { ExecuteEvents.ExecuteHierarchy(go, pe, ExecuteEvents.pointerEnterHandler); hovered = go; }
            var selectable = ExecuteEvents.GetEventHandler<ISelectHandler>(go);
            if (selectable != es.currentSelectedGameObject) es.SetSelectedGameObject(null, pe);
            var press = ExecuteEvents.ExecuteHierarchy(go, pe, ExecuteEvents.pointerDownHandler) ?? ExecuteEvents.GetEventHandler<IPointerClickHandler>(go);
            pe.pointerPress = press;
            if (press == null) return false;
            ExecuteEvents.Execute(press, pe, ExecuteEvents.pointerUpHandler);
            if (press == ExecuteEvents.GetEventHandler<IPointerClickHandler>(go)) ExecuteEvents.Execute(press, pe, ExecuteEvents.pointerClickHandler);
            return true;
        }

        /// <summary>Types into the input field on go: selects it (a field that gains focus has its text selected, so the
        /// first character replaces it), sends each character through onValidateInput / the content type and the
        /// character limit (onValueChanged per change), then ends the edit (onEndEdit; a trailing '\n' submits first:
        /// onSubmit). The field stays selected.</summary>
        public static bool Type(GameObject go, string text)
        {
            Engine.StartPending();
            var f = go != null ? go.GetComponent<TextInputBase>() : null;
            if (f == null || !go.activeInHierarchy) { Debug.LogWarning("Type: " + (go == null ? "no object" : go.name + " has no active input field")); return false; }
            bool replace = !f.isFocused && f.text.Length > 0;
            EventSystem.current.SetSelectedGameObject(go);
            f.ActivateInputField();
            try
            {
                foreach (char c in text ?? "")
                {
                    if (c == '\n' || c == '\r') { f.Submit(); return true; }
                    if (f.TypeChar(c, replace)) replace = false;
                }
            }
            catch (Exception x) { Debug.LogException(x); }
            f.DeactivateInputField();
            return true;
        }

        /// <summary>What the active part of go shows, a line per thing: texts, input fields, buttons, toggles, dropdowns,
        /// sliders and images with a sprite, each with its path under go. Null: every root.</summary>
        public static string Describe(GameObject go = null)
        {
            var sb = new StringBuilder();
            var used = new HashSet<Component>(ReferenceEqualityComparer.Instance);
            foreach (var root in go != null ? new[] { go } : Engine.roots.Where(r => !r.destroyed).ToArray())
                Describe(root, root.name, sb, used);
            return sb.ToString();
        }
        static string Label(GameObject g, HashSet<Component> used)
        {
            var parts = new List<string>();
            foreach (var c in g.GetComponentsInChildren<Component>())
                if ((c is Text || c is TMP_Text) && !used.Contains(c)) { used.Add(c); var s = c is Text t ? t.text : ((TMP_Text)c).text; if (s.Length > 0) parts.Add(s); }
            return parts.Count > 0 ? " \"" + string.Join(" | ", parts) + "\"" : "";
        }
        static void Describe(GameObject g, string path, StringBuilder sb, HashSet<Component> used)
        {
            if (!g.activeInHierarchy) return;
            foreach (var c in g.comps.ToArray())
            {
                if (c.destroyed || used.Contains(c) || (c is Behaviour b && !b.enabled)) continue;
                string line = null;
                switch (c)
                {
                    case TextInputBase f:
                        foreach (var x in g.GetComponentsInChildren<Component>()) if (x is Text || x is TMP_Text) used.Add(x);
                        var ph = (f as InputField)?.placeholder ?? (f as TMP_InputField)?.placeholder;
                        string phText = ph is Text pt ? pt.text : ph is TMP_Text tt ? tt.text : "";
                        line = "[input" + (f.isFocused ? " focused" : "") + (f.interactable ? "" : " disabled") + "] \"" + f.text + "\"" + (f.text.Length == 0 && phText.Length > 0 ? " (" + phText + ")" : "");
                        break;
                    case Button bt: line = "[button" + (bt.interactable ? "" : " disabled") + "]" + Label(g, used); break;
                    case Toggle tg: line = "[toggle " + (tg.isOn ? "on" : "off") + (tg.interactable ? "" : " disabled") + "]" + Label(g, used); break;
                    case Dropdown d: line = "[dropdown] \"" + (d.value < d.options.Count ? d.options[d.value].text : "") + "\""; Label(g, used); break;
                    case TMP_Dropdown d: line = "[dropdown] \"" + (d.value < d.options.Count ? d.options[d.value].text : "") + "\""; Label(g, used); break;
                    case Slider s: line = "[slider " + s.value + "]"; break;
                    case Text t when t.text.Length > 0: line = "\"" + t.text + "\""; break;
                    case TMP_Text t when t.text.Length > 0: line = "\"" + t.text + "\""; break;
                    case Image im when im.sprite != null && !g.comps.Any(x => x is Selectable): line = "[image " + im.sprite.name + "]"; break;
                }
                if (line != null) sb.Append(path).Append(' ').AppendLine(line);
            }
            foreach (var ch in g.tr.children.ToArray()) Describe(ch.go, path + "/" + ch.go.name, sb, used);
        }
    }
}
