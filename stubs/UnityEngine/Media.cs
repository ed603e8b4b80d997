// A plain stand-in for the Unity engine, for building and running the terminal's scripts without Unity:
// assets (sprites, textures, materials), audio, animators, cameras, colliders and physics queries.
// Nothing is drawn or heard; these only keep what they are told and return empty results.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum TextureFormat { Alpha8 = 1, RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }

    public class Texture : Object
    {
        public int width { get; protected set; } = 2;
        public int height { get; protected set; } = 2;
    }

    /// <summary>Keeps its pixels in memory.</summary>
    public sealed class Texture2D : Texture
    {
        Color[] pixels;
        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }
        /// <summary>
        /// The mipChain argument is ignored and only one level of pixels is kept, where Unity would
        /// also allocate mipmap levels.
        /// </summary>
        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
        {
            this.width = Math.Max(1, width); this.height = Math.Max(1, height); format = textureFormat;
            pixels = new Color[this.width * this.height];
        }
        internal Texture2D() : this(2, 2) { }
        public TextureFormat format { get; }
        public Color GetPixel(int x, int y) => pixels[Math.Clamp(y, 0, height - 1) * width + Math.Clamp(x, 0, width - 1)];
        public void SetPixel(int x, int y, Color color) { if (x >= 0 && y >= 0 && x < width && y < height) pixels[y * width + x] = color; }
        public Color[] GetPixels() => (Color[])pixels.Clone();
        public void SetPixels(Color[] colors) { if (colors.Length != pixels.Length) throw new ArgumentException("Array size must match the texture size."); pixels = (Color[])colors.Clone(); }
        /// <summary>
        /// Does nothing here, unlike Unity, where Apply uploads the pixel changes to the GPU.
        /// </summary>
        public void Apply() { }
    }

    public sealed class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public Rect textureRect => rect;
        public Vector2 pivot { get; private set; }
        public Vector4 border => default;
        internal Sprite() { texture = new Texture2D(); rect = new Rect(0, 0, 2, 2); }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
            => new Sprite { texture = texture, rect = rect, pivot = new Vector2(pivot.x * rect.width, pivot.y * rect.height), name = texture?.name ?? "" };
    }

    public sealed class Shader : Object
    {
        /// <summary>
        /// Every name gives a new Shader, unlike Unity, where a shader that is not found gives
        /// null.
        /// </summary>
        public static Shader Find(string name) => new Shader { name = name };
    }
    public class Material : Object
    {
        public Material(Shader shader) { this.shader = shader; }
        internal Material() { }
        public Shader shader { get; set; }
        public Color color { get; set; } = Color.white;
    }

    public sealed class Mesh : Object
    {
        public Vector3[] vertices { get; set; } = new Vector3[0];
        public Vector3[] normals { get; private set; } = new Vector3[0];
        public Bounds bounds { get; private set; }
        public void RecalculateBounds()
        {
            if (vertices.Length == 0) { bounds = new Bounds(); return; }
            var b = new Bounds(vertices[0], Vector3.zero); foreach (var v in vertices) b.Encapsulate(v); bounds = b;
        }
        /// <summary>
        /// Every normal is set to (0, 0, -1) instead of being computed from the triangles as Unity
        /// does.
        /// </summary>
        public void RecalculateNormals() => normals = vertices.Select(_ => new Vector3(0, 0, -1)).ToArray();
    }
    public sealed class MeshFilter : Component
    {
        Mesh m;
        public Mesh mesh { get => m ?? (m = new Mesh { name = "mesh" }); set => m = value; }
    }

    public class Renderer : Component
    {
        Material mat;
        public bool enabled { get; set; } = true;
        public Material material { get => mat ?? (mat = new Material { name = "material" }); set => mat = value; }
    }
    public sealed class MeshRenderer : Renderer { }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
    }
    public sealed class BoxCollider : Collider { }
    public sealed class MeshCollider : Collider { }
    public class Collider2D : Behaviour
    {
        /// <summary>
        /// A fixed unit box at the transform's position whatever the collider's shape, size or
        /// offset, unlike Unity's bounds of the actual shape.
        /// </summary>
        public Bounds bounds => new Bounds(transform.position, Vector3.one);
    }
    public sealed class BoxCollider2D : Collider2D { }
    public sealed class CircleCollider2D : Collider2D { }
    public sealed class Rigidbody2D : Component { }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; set; }
        public Vector2 point { get; set; }
        public static implicit operator bool(RaycastHit2D hit) => hit.collider != null;
    }
    /// <summary>No physics world: a cast hits the first active 2D collider whose bounds hold the origin (the
    /// direction is not followed).</summary>
    public static class Physics2D
    {
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
        {
            var c = Object.FindObjectsOfType<Collider2D>().FirstOrDefault(x => x.enabled && x.bounds.Contains(new Vector3(origin.x, origin.y, x.bounds.center.z)));
            return c == null ? default : new RaycastHit2D { collider = c, point = origin };
        }
    }
    public struct LayerMask
    {
        /// <summary>
        /// Only Default (0) and UI (5) are known; any other name gives -1, including the layers a
        /// Unity project defines.
        /// </summary>
        public static int NameToLayer(string layerName) => layerName == "Default" ? 0 : layerName == "UI" ? 5 : -1;
    }

    /// <summary>Screen and world share one pixel space; viewport is that over the screen size.</summary>
    public sealed class Camera : Behaviour
    {
        /// <summary>The active camera tagged MainCamera; one is made if the scene has none.</summary>
        public static Camera main
        {
            get
            {
                var g = GameObject.FindGameObjectsWithTag("MainCamera").FirstOrDefault(o => o.GetComponent<Camera>() != null);
                if (g != null) return g.GetComponent<Camera>();
                return new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
            }
        }
        public float aspect { get; set; } = 16f / 9f;
        public float fieldOfView { get; set; } = 60;
        public float nearClipPlane { get; set; } = 0.3f;
        public float farClipPlane { get; set; } = 1000;
        public Rect rect { get; set; } = new Rect(0, 0, 1, 1);
        public Vector3 ScreenToWorldPoint(Vector3 position) => position;
        public Vector3 ScreenToViewportPoint(Vector3 position) => new Vector3(position.x / Screen.width, position.y / Screen.height, position.z);
        public Vector3 WorldToViewportPoint(Vector3 position) => ScreenToViewportPoint(position);
    }

    public sealed class Light : Behaviour { }

    /// <summary>Records its parameters and the last state played.</summary>
    public sealed class Animator : Behaviour
    {
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        readonly HashSet<string> triggers = new HashSet<string>();
        string state = "";
        public float speed { get; set; } = 1;
        public void Play(string stateName) => state = stateName;
        public void SetBool(string name, bool value) => parameters[name] = value;
        public void SetInteger(string name, int value) { parameters[name] = value; onParameter?.Invoke(name, value); }
        public void SetFloat(string name, float value) => parameters[name] = value;
        public void SetTrigger(string name) { triggers.Add(name); onTrigger?.Invoke(name); }
        /// <summary>Host side: stands in for the clips' animation events (the scene table sets it); called per trigger.</summary>
        public Action<string> onTrigger;
        /// <summary>Host side, as onTrigger: called per SetInteger (name, value).</summary>
        public Action<string, object> onParameter;
    }
    public sealed class Animation : Behaviour { }

    public sealed class AudioClip : Object { }
    /// <summary>Records what it is told.</summary>
    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1;
        public float pitch { get; set; } = 1;
        public bool loop { get; set; }
        public bool mute { get; set; }
        public AudioClip lastPlayed { get; private set; }
        public void Play() => lastPlayed = clip;
        public void PlayOneShot(AudioClip clip) => lastPlayed = clip;
        public void PlayOneShot(AudioClip clip, float volumeScale) => PlayOneShot(clip);
        public void Stop() { }
    }
    public sealed class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1;
    }

    /// <summary>There are no resources: missing art is blank (a named blank asset; LoadAll gives 128 of them).</summary>
    public static class Resources
    {
        static Object Blank(Type t, string name)
        {
            if (t == typeof(Texture)) t = typeof(Texture2D);
            // Components, GameObjects and abstract types give null, so loading a prefab finds
            // nothing here, unlike Unity, which returns the prefab.
            if (!typeof(Object).IsAssignableFrom(t) || typeof(Component).IsAssignableFrom(t) || t == typeof(GameObject) || t.IsAbstract) return null;
            var o = (Object)Activator.CreateInstance(t, true);
            o.name = name;
            return o;
        }
        static string Last(string path) => path.Substring(path.LastIndexOf('/') + 1);
        public static T Load<T>(string path) where T : Object => (T)Blank(typeof(T), Last(path));
        public static T[] LoadAll<T>(string path) where T : Object
            => Blank(typeof(T), "") == null ? new T[0] : Enumerable.Range(0, 128).Select(i => (T)Blank(typeof(T), Last(path) + "_" + i)).ToArray();
    }
}
