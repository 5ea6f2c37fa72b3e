// Stand-in for the Unity engine's plain parts: camera and screen, audio (a log line per sound),
// meshes, materials, animation, assets, gizmos, the immediate-mode GUI and the UI components.
// No device is behind any of them. Written for this project; no Unity code.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioClip : Object { }
    public class Mesh : Object { }
    public class Sprite : Object { }
    public class Font : Object { }

    public class Material : Object
    {
        readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
        public void SetTextureOffset(string name, Vector2 offset) { offsets[name] = offset; }
        public Vector2 GetTextureOffset(string name) { return offsets.TryGetValue(name, out Vector2 v) ? v : Vector2.zero; }
    }

    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip) { PlayOneShot(clip, 1f); }
        /// <summary>
        /// The volumeScale argument is ignored here.
        /// </summary>
        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            if (enabled) Engine.Write("sound " + (clip is null ? "none" : clip.name));
        }
    }

    /// <summary>
    /// This returns true without playing anything, even for a name with no clip; Unity returns
    /// false when the animation cannot be played.
    /// </summary>
    public class Animation : Behaviour { public bool Play(string animation) { return true; } }
    public class Animator : Behaviour { public float speed = 1f; }
    public class MeshFilter : Component { public Mesh mesh; }
    public class Renderer : Component { public bool enabled = true; }
    public class MeshRenderer : Renderer { }

    public static class SleepTimeout { public const int NeverSleep = -1, SystemSetting = -2; }

    public static class Screen
    {
        public static int width = 720, height = 1280, sleepTimeout = SleepTimeout.SystemSetting;
        public static void SetResolution(int width, int height, bool fullscreen) { Screen.width = width; Screen.height = height; }
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        public int pixelWidth { get { return Screen.width; } }
        public int pixelHeight { get { return Screen.height; } }
        public static Camera main
        {
            get
            {
                foreach (Camera c in Engine.Live<Camera>()) if (c.enabled && c.tag == "MainCamera") return c;
                return null;
            }
        }
        /// <summary>
        /// The ray starts at the camera's position, while Unity's starts on the near clip plane.
        /// </summary>
        public Ray ScreenPointToRay(Vector3 position)
        {
            float fltTan = Mathf.Sin(fieldOfView * Mathf.Deg2Rad / 2) / Mathf.Cos(fieldOfView * Mathf.Deg2Rad / 2);
            Vector3 v3Dir = new Vector3((position.x / pixelWidth * 2 - 1) * fltTan * pixelWidth / pixelHeight, (position.y / pixelHeight * 2 - 1) * fltTan, 1f);
            return new Ray(transform.position, transform.rotation * v3Dir);
        }
    }

    public static class Resources
    {
        /// <summary>
        /// Any path yields a new object of the requested type, named after the text after the last
        /// slash; Unity returns null when no asset exists at the path.
        /// </summary>
        public static Object Load(string path, Type systemTypeInstance)
        {
            Object o = (Object)Activator.CreateInstance(systemTypeInstance);
            o.name = path.Substring(path.LastIndexOf('/') + 1);
            return o;
        }
    }

    public static class Gizmos
    {
        public static Color color;
        public static void DrawCube(Vector3 center, Vector3 size) { }
        public static void DrawSphere(Vector3 center, float radius) { }
    }

    public class RectOffset
    {
        public int left, right, top, bottom;
        public RectOffset() { }
        public RectOffset(int left, int right, int top, int bottom) { this.left = left; this.right = right; this.top = top; this.bottom = bottom; }
    }

    public class GUIStyle
    {
        public int fontSize;
        public Font font;
        public RectOffset padding = new RectOffset();
        public GUIStyle() { }
        public GUIStyle(GUIStyle other) { fontSize = other.fontSize; font = other.font; padding = other.padding; }
    }

    public class GUISkin { public GUIStyle button = new GUIStyle(); }

    public static class GUI
    {
        public static GUISkin skin = new GUISkin();
        public static bool Button(Rect position, string text, GUIStyle style)
        {
            return Input.GetMouseButtonUp(0) && position.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y));
        }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = new Color(1f, 1f, 1f, 1f);
        public RectTransform rectTransform { get { return transform as RectTransform; } }
    }

    public class Text : Graphic { public string text = ""; }

    public class Image : Graphic { public Sprite sprite, overrideSprite; }

    public class Button : Behaviour
    {
        public class ButtonClickedEvent
        {
            readonly List<Action> listeners = new List<Action>();
            public void AddListener(Action call) { listeners.Add(call); }
            public void Invoke() { foreach (Action a in listeners.ToArray()) a(); }
        }

        public bool interactable = true;
        [NonSerialized] public ButtonClickedEvent onClick = new ButtonClickedEvent();
        public Image image { get { return GetComponent<Image>(); } }

        public void Press() { if (interactable && isActiveAndEnabled) onClick.Invoke(); }
    }
}
