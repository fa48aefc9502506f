// Stand-in for Unity's art, rendering, animation, audio, physics and device input: blank objects
// that keep what is set on them. Nothing is drawn or played (what OnGUI draws is kept as state), no
// ray hits anything, the headless mouse never presses, and Android Java calls are only written to the log.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Texture : Object
    {
        public virtual int width { get; set; } = 1;
        public virtual int height { get; set; } = 1;
        public FilterMode filterMode { get; set; }
        public TextureWrapMode wrapMode { get; set; }
    }

    public class Texture2D : Texture
    {
        private Color[] _pixels;

        public Texture2D(int width, int height, TextureFormat format = TextureFormat.ARGB32, bool mipmap = false)
        {
            this.width = width;
            this.height = height;
            _pixels = new Color[width * height];
        }

        private Texture2D() : this(1, 1)
        {
        }

        public void SetPixel(int x, int y, Color color) => _pixels[y * width + x] = color;
        /// <summary>
        /// Coordinates out of range are always clamped here, whatever wrapMode says. Unity clamps
        /// or repeats them according to the texture's wrap mode.
        /// </summary>
        public Color GetPixel(int x, int y) => _pixels[Mathf.Clamp(y, 0, height - 1) * width + Mathf.Clamp(x, 0, width - 1)];
        public void SetPixels(Color[] colors) => _pixels = (Color[]) colors.Clone();

        public void SetPixels(int x, int y, int blockWidth, int blockHeight, Color[] colors)
        {
            for (var j = 0; j < blockHeight; j++)
            for (var i = 0; i < blockWidth; i++)
                SetPixel(x + i, y + j, colors[j * blockWidth + i]);
        }

        public void SetPixels32(Color32[] colors) => _pixels = Array.ConvertAll(colors, c => (Color) c);

        public void Apply()
        {
        }

        /// <summary>No image decoder here: the texture keeps its size.</summary>
        public bool LoadImage(byte[] data) => data != null && data.Length > 0;
    }

    public class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth)
        {
            this.width = width;
            this.height = height;
        }

        public bool Create() => true;

        public void Release()
        {
        }
    }

    public enum TextureFormat
    {
        RGB24 = 3,
        ARGB32 = 5
    }

    public enum TextureWrapMode
    {
        Repeat,
        Clamp
    }

    public enum FilterMode
    {
        Point,
        Bilinear
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return new Sprite {texture = texture, rect = rect};
        }
    }

    public class Shader : Object
    {
        private static readonly Dictionary<string, object> _globals = new Dictionary<string, object>();

        public int maximumLOD { get; set; }
        /// <summary>
        /// Unity returns null for a shader name it cannot find. This stub always returns a new
        /// Shader carrying the given name.
        /// </summary>
        public static Shader Find(string name) => new Shader {name = name};
        public static void SetGlobalFloat(string name, float value) => _globals[name] = value;
        public static void SetGlobalColor(string name, Color value) => _globals[name] = value;
        public static void SetGlobalTexture(string name, Texture value) => _globals[name] = value;
        public static void SetGlobalMatrix(string name, Matrix4x4 value) => _globals[name] = value;
    }

    /// <summary>Keeps the properties set on it; a property never set reads as its type's default.</summary>
    public class Material : Object
    {
        private readonly Dictionary<string, object> _properties = new Dictionary<string, object>();
        private readonly HashSet<string> _keywords = new HashSet<string>();

        public Material(Shader shader)
        {
            this.shader = shader;
        }

        public Material(Material source)
        {
            shader = source.shader;
            _properties = new Dictionary<string, object>(source._properties);
            _keywords = new HashSet<string>(source._keywords);
        }

        private Material() : this((Shader) null)
        {
        }

        public Shader shader { get; set; }

        public Color color
        {
            get { return GetColor("_Color"); }
            set { SetColor("_Color", value); }
        }

        public Texture mainTexture { get; set; }

        /// <summary>
        /// In Unity this is true when the material's shader declares the property. Here it is true
        /// only after a Set call has stored a value under that name.
        /// </summary>
        public bool HasProperty(string name) => _properties.ContainsKey(name);
        public void SetFloat(string name, float value) => _properties[name] = value;
        public void SetColor(string name, Color value) => _properties[name] = value;
        public Color GetColor(string name) => _properties.TryGetValue(name, out var v) && v is Color c ? c : Color.white;
        public void SetTexture(string name, Texture value) => _properties[name] = value;
        public Texture GetTexture(string name) => _properties.TryGetValue(name, out var v) ? v as Texture : null;
        public bool SetPass(int pass) => true;
        public void SetVector(string name, Vector4 value) => _properties[name] = value;
        public void EnableKeyword(string keyword) => _keywords.Add(keyword);
        public void DisableKeyword(string keyword) => _keywords.Remove(keyword);
    }

    public class Font : Object
    {
    }

    public class AudioClip : Object
    {
        public float length => 0f;
    }

    public class Mesh : Object
    {
        public Vector2[] uv { get; set; } = new Vector2[0];
        public Vector2[] uv2 { get; set; } = new Vector2[0];
        public Vector2[] uv3 { get; set; } = new Vector2[0];
        public Color[] colors { get; set; } = new Color[0];
    }

    public class MeshFilter : Component
    {
        public Mesh mesh { get; set; } = new Mesh();
    }

    public class Renderer : Component
    {
        private Material[] _materials = {new Material((Shader) null)};

        public bool enabled { get; set; } = true;
        /// <summary>
        /// Always false here. In Unity it is true while some camera renders the object.
        /// </summary>
        public bool isVisible => false;
        public int sortingOrder { get; set; }
        public Bounds bounds => new Bounds(transform.position, Vector3.zero);

        /// <summary>
        /// In Unity, reading material gives the renderer its own copy of the shared material. Here
        /// material and sharedMaterial are the same first slot, so a change made through one shows
        /// through the other.
        /// </summary>
        public Material material
        {
            get { return _materials[0]; }
            set { _materials[0] = value; }
        }

        public Material sharedMaterial
        {
            get { return _materials[0]; }
            set { _materials[0] = value; }
        }

        public Material[] materials
        {
            get { return _materials; }
            set { _materials = value; }
        }

        public void SetPropertyBlock(MaterialPropertyBlock properties)
        {
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class SkinnedMeshRenderer : Renderer
    {
    }

    public class LineRenderer : Renderer
    {
        private readonly Dictionary<int, Vector3> _positions = new Dictionary<int, Vector3>();

        public int numPositions { get; set; }
        public void SetPosition(int index, Vector3 position) => _positions[index] = position;
    }

    public sealed class MaterialPropertyBlock
    {
        public void SetColor(string name, Color value)
        {
        }

        public void SetFloat(string name, float value)
        {
        }
    }

    public class Camera : Behaviour
    {
        public static Camera[] allCameras => Object.FindObjectsOfType<Camera>();

        public float orthographicSize { get; set; } = 5f;
        public float fieldOfView { get; set; } = 60f;
        public float depth { get; set; }
        public int cullingMask { get; set; } = -1;
        public RenderTexture targetTexture { get; set; }
        public Matrix4x4 projectionMatrix { get; set; } = Matrix4x4.identity;
        public Matrix4x4 cameraToWorldMatrix => transform.localToWorldMatrix;

        /// <summary>A plain orthographic mapping: one world unit is one pixel around the screen centre.</summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            var local = transform.InverseTransformPoint(position);
            return new Vector3(local.x + Screen.width / 2f, local.y + Screen.height / 2f, local.z);
        }

        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            var p = WorldToScreenPoint(position);
            return new Vector3(p.x / Screen.width, p.y / Screen.height, p.z);
        }

        public Vector3 ViewportToScreenPoint(Vector3 position)
        {
            return new Vector3(position.x * Screen.width, position.y * Screen.height, position.z);
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            return new Ray(transform.TransformPoint(new Vector3(position.x - Screen.width / 2f, position.y - Screen.height / 2f)), transform.forward);
        }

    }

    public class Canvas : Behaviour
    {
        public Camera worldCamera { get; set; }
        public int sortingOrder { get; set; }
        public bool overrideSorting { get; set; }
        public float scaleFactor { get; set; } = 1f;
        public bool isRootCanvas => transform.parent == null || transform.parent.GetComponentInParent<Canvas>() == null;

        /// <summary>Runs the pending graphic rebuild now.</summary>
        public static void ForceUpdateCanvases()
        {
            UI.CanvasUpdateRegistry.PerformUpdate();
        }
    }

    public class CanvasGroup : Component
    {
        public float alpha { get; set; } = 1f;
        public bool interactable { get; set; } = true;
        public bool blocksRaycasts { get; set; } = true;
    }

    public class CanvasRenderer : Component
    {
    }

    public enum TextAnchor
    {
        UpperLeft,
        UpperCenter,
        UpperRight,
        MiddleLeft,
        MiddleCenter,
        MiddleRight,
        LowerLeft,
        LowerCenter,
        LowerRight
    }

    [Serializable]
    public class RectOffset
    {
        public int left, right, top, bottom;

        public RectOffset()
        {
        }

        public RectOffset(int left, int right, int top, int bottom)
        {
            this.left = left;
            this.right = right;
            this.top = top;
            this.bottom = bottom;
        }

        public int horizontal => left + right;
        public int vertical => top + bottom;
    }

    public struct LayerMask
    {
        private static readonly List<string> _layers = new List<string> {"Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI"};

        public int value;

        /// <summary>A name seen for the first time gets the next free layer.</summary>
        public static int NameToLayer(string layerName)
        {
            if (!_layers.Contains(layerName)) _layers.Add(layerName);
            return _layers.IndexOf(layerName);
        }

        public static int GetMask(params string[] layerNames)
        {
            var mask = 0;
            // Unity's GetMask leaves out names that are not defined layers. Here NameToLayer adds
            // every unknown name as a new layer, so each name sets a bit.
            foreach (var n in layerNames) mask |= 1 << NameToLayer(n);
            return mask;
        }

        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int value) => new LayerMask {value = value};
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public Bounds bounds => new Bounds(transform.position, Vector3.zero);

        /// <summary>There is no physics scene: a ray hits a box collider where it enters its box (taken
        /// as axis-aligned in world space), any other collider never.</summary>
        public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            if (!(this is BoxCollider box) || !enabled) return false;
            var centre = transform.TransformPoint(box.center);
            var half = Vector3.Scale(box.size, transform.lossyScale) / 2f;
            float near = 0f, far = maxDistance;
            for (var axis = 0; axis < 3; axis++)
            {
                float o = ray.origin[axis], d = ray.direction[axis], min = centre[axis] - Mathf.Abs(half[axis]), max = centre[axis] + Mathf.Abs(half[axis]);
                if (Mathf.Abs(d) < 1e-8f)
                {
                    if (o < min || o > max) return false;
                    continue;
                }
                float t1 = (min - o) / d, t2 = (max - o) / d;
                near = Mathf.Max(near, Mathf.Min(t1, t2));
                far = Mathf.Min(far, Mathf.Max(t1, t2));
                if (near > far) return false;
            }
            hitInfo = new RaycastHit {point = ray.origin + ray.direction * near, distance = near, collider = this};
            return true;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;
    }

    public static class Physics
    {
        /// <summary>There is no physics scene: nothing is hit.</summary>
        public static RaycastHit[] RaycastAll(Ray ray) => new RaycastHit[0];

        public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction) => new RaycastHit[0];
    }

    public enum WrapMode
    {
        Once = 1,
        Loop = 2
    }

    public class AnimationClip : Object
    {
        public float length { get; set; }
        public WrapMode wrapMode { get; set; }
    }

    public class AnimationState
    {
        public string name { get; internal set; }
        public AnimationClip clip { get; internal set; }
        public WrapMode wrapMode { get; set; }
        public bool enabled { get; set; }
        public float speed { get; set; } = 1f;
        public float time { get; set; }
        /// <summary>
        /// Neither time nor normalizedTime ever advances on its own here, as it would while Unity
        /// plays the clip.
        /// </summary>
        public float normalizedTime { get; set; }
        public float length => clip != null ? clip.length : 0f;
    }

    /// <summary>Plays nothing: a clip is "playing" from Play until Stop, one of no length has ended at once.</summary>
    public class Animation : Behaviour, System.Collections.IEnumerable
    {
        private readonly Dictionary<string, AnimationClip> _clips = new Dictionary<string, AnimationClip>();
        private readonly Dictionary<string, AnimationState> _states = new Dictionary<string, AnimationState>();

        public AnimationState this[string name] => _clips.ContainsKey(name)
            ? _states.TryGetValue(name, out var s) ? s : _states[name] = new AnimationState {name = name, clip = _clips[name]}
            : null;

        public System.Collections.IEnumerator GetEnumerator()
        {
            foreach (var name in new List<string>(_clips.Keys)) yield return this[name];
        }

        public AnimationClip clip { get; set; }
        public bool isPlaying { get; private set; }
        public WrapMode wrapMode { get; set; }
        public bool playAutomatically { get; set; } = true;

        public bool Play()
        {
            isPlaying = clip != null && clip.length > 0;
            return clip != null;
        }

        public bool Play(string animation)
        {
            isPlaying = _clips.TryGetValue(animation, out var played) && played.length > 0;
            return played != null;
        }

        public void CrossFade(string animation, float fadeLength = 0.3f)
        {
            Play(animation);
        }

        public void Sample()
        {
        }

        public void Stop()
        {
            isPlaying = false;
        }

        /// <summary>
        /// The name is ignored here: the result says whether any clip is playing. Unity checks the
        /// named clip.
        /// </summary>
        public bool IsPlaying(string name) => isPlaying;
        public void AddClip(AnimationClip clip, string newName) => _clips[newName] = clip;
        public AnimationClip GetClip(string name) => _clips.TryGetValue(name, out var c) ? c : null;
    }

    public struct AnimatorStateInfo
    {
        internal string _name;
        public float normalizedTime { get; internal set; }
        /// <summary>
        /// Unity builds this hash from the state's full path with its own string hash. Here it is
        /// string.GetHashCode of the bare state name, so the values differ from Unity's.
        /// </summary>
        public int fullPathHash => _name?.GetHashCode() ?? 0;
        public bool IsName(string name) => _name == name;
    }

    public struct AnimatorClipInfo
    {
        public AnimationClip clip { get; internal set; }
    }

    public class Animator : Behaviour
    {
        private readonly Dictionary<string, object> _parameters = new Dictionary<string, object>();
        private string _state;
        private readonly Dictionary<int, string> _stateNames = new Dictionary<int, string>();

        public float speed { get; set; } = 1f;
        public int layerCount => 1;
        public bool IsInTransition(int layerIndex) => false;
        public void CrossFade(string stateName, float transitionDuration) => _state = stateName;
        // A hash names a state that GetCurrentAnimatorStateInfo reported before.
        public void CrossFade(int stateHashName, float transitionDuration) => _state = _stateNames.TryGetValue(stateHashName, out var name) ? name : _state;
        public AnimatorClipInfo[] GetCurrentAnimatorClipInfo(int layerIndex) => new AnimatorClipInfo[0];

        public void Play(string stateName, int layer = -1, float normalizedTime = 0f) => _state = stateName;
        public void SetBool(string name, bool value) => _parameters[name] = value;
        public bool GetBool(string name) => _parameters.TryGetValue(name, out var v) && (bool) v;
        public void SetFloat(string name, float value) => _parameters[name] = value;
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            if (_state != null) _stateNames[_state.GetHashCode()] = _state;
            // normalizedTime is always 1 here, so a state reads as finished at once. Unity reports
            // the state's actual progress.
            return new AnimatorStateInfo {_name = _state, normalizedTime = 1f};
        }
    }

    [Serializable]
    public class AnimationCurve
    {
        /// <summary>
        /// Unity evaluates the curve's keys. This stub returns its input unchanged, so every curve
        /// acts as the identity.
        /// </summary>
        public float Evaluate(float time) => time;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public bool mute { get; set; }
        public bool loop { get; set; }
        public bool isPlaying { get; private set; }
        /// <summary>
        /// Nothing ends playback here except Stop or Pause. Unity's isPlaying turns false when a
        /// non-looping clip reaches its end.
        /// </summary>
        public void Play() => isPlaying = clip != null;
        public void Stop() => isPlaying = false;
        public void Pause() => isPlaying = false;
    }

    public class ParticleSystem : Component
    {
        public struct Particle
        {
            public Vector3 position;
            public Color32 startColor;
            public float startLifetime;
        }

        public struct EmitParams
        {
            public Vector3 position, velocity;
            public Color32 startColor;
            public float startLifetime, startSize;
        }

        public struct MinMaxCurve
        {
            public float constantMax { get; set; }
        }

        public struct EmissionModule
        {
            public bool enabled { get; set; }
        }

        public struct MainModule
        {
            public float startSizeMultiplier { get; set; }
            public MinMaxCurve startLifetime { get; set; }
        }

        public bool isPlaying { get; private set; }
        public int particleCount => 0;
        /// <summary>
        /// Each read returns a fresh struct with no link to the system, so setting enabled or other
        /// module fields has no effect. In Unity the module structs write through to the particle
        /// system.
        /// </summary>
        public EmissionModule emission => new EmissionModule();
        public MainModule main => new MainModule();
        public Color startColor { get; set; } = Color.white;
        public float startLifetime { get; set; } = 5f;

        public void Play(bool withChildren = true) => isPlaying = true;
        public void Stop(bool withChildren = true) => isPlaying = false;
        public void Pause() => isPlaying = false;

        public void Clear()
        {
        }

        public void Emit(int count)
        {
        }

        public void Emit(EmitParams emitParams, int count)
        {
        }

        public int GetParticles(Particle[] particles) => 0;

        public void SetParticles(Particle[] particles, int size)
        {
        }
    }

    public enum FogMode
    {
        Linear = 1
    }

    public static class RenderSettings
    {
        public static bool fog { get; set; }
        public static Color fogColor { get; set; }
        public static FogMode fogMode { get; set; }
        public static float fogStartDistance { get; set; }
        public static float fogEndDistance { get; set; }
        public static Color ambientLight { get; set; }
    }

    public static class StaticBatchingUtility
    {
        public static void Combine(GameObject staticBatchRoot)
        {
        }
    }

    public static class RectTransformUtility
    {
        public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint, Camera cam)
        {
            Vector2 local;
            return ScreenPointToLocalPointInRectangle(rect, screenPoint, cam, out local) && rect.rect.Contains(local);
        }

        /// <summary>Screen space is the root canvas space shifted to the screen centre.</summary>
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            // The cam argument is ignored. Unity uses the camera for canvases that are not in
            // overlay mode.
            localPoint = rect.InverseTransformPoint(new Vector3(screenPoint.x - Screen.width / 2f, screenPoint.y - Screen.height / 2f));
            return true;
        }

        public static Vector2 WorldToScreenPoint(Camera cam, Vector3 worldPoint)
        {
            // With a null camera, Unity returns the point's x and y unchanged. This stub adds the
            // screen-centre shift instead.
            return cam != null ? (Vector2) cam.WorldToScreenPoint(worldPoint) : new Vector2(worldPoint.x + Screen.width / 2f, worldPoint.y + Screen.height / 2f);
        }
    }

    public struct Touch
    {
        public Vector2 position;
    }

    /// <summary>The headless device: the mouse rests where the host's finger last was (the origin at first) and
    /// never presses; a finger the host holds down (Host.Ui.Touch) is the one touch.</summary>
    public static class Input
    {
        internal static Touch[] _touches = new Touch[0];
        internal static Vector3 _mousePosition;

        public static Vector3 mousePosition => _mousePosition;
        public static Vector2 mouseScrollDelta => Vector2.zero;
        public static int touchCount => _touches.Length;
        public static Touch[] touches => (Touch[]) _touches.Clone();
        public static bool GetMouseButton(int button) => false;
        public static bool GetMouseButtonDown(int button) => false;
        public static bool GetMouseButtonUp(int button) => false;
        public static bool GetKeyDown(KeyCode key) => false;
    }

    public enum KeyCode
    {
        Escape = 27
    }

    public static class TouchScreenKeyboard
    {
        public static bool visible => false;
    }

    /// <summary>Immediate-mode GUI as state: the player loop calls OnGUI once a frame and keeps what each
    /// behaviour drew (labels, boxes, buttons, GL lines) until the next frame's OnGUI, for the host to
    /// describe. A button the host pressed (Host.Ui.Click on "object path/button text") answers true once.</summary>
    public static class GUI
    {
        internal sealed class Drawn
        {
            public Behaviour Owner;
            public string Kind, Text;
        }

        internal static readonly List<Drawn> _drawn = new List<Drawn>();
        internal static Behaviour _owner;
        /// <summary>The pressed button: its owner's object and its text.</summary>
        internal static Tuple<GameObject, string> _pressed;

        public static Color color { get; set; } = Color.white;

        internal static void Draw(string kind, string text)
        {
            if (_owner != null) _drawn.Add(new Drawn {Owner = _owner, Kind = color == Color.white ? kind : kind + " " + color, Text = text});
        }

        public static bool Button(Rect position, string text)
        {
            Draw("button", text);
            if (_owner == null || _pressed == null || _pressed.Item1 != _owner.gameObject || _pressed.Item2 != text) return false;
            _pressed = null;
            return true;
        }

        public static void Label(Rect position, string text)
        {
            Draw("label", text);
        }

        public static void Label(Rect position, string text, GUIStyle style)
        {
            Draw("label", text);
        }

        public static void Box(Rect position, GUIContent content)
        {
            Draw("box", content.text);
        }

        public static void Box(Rect position, string text)
        {
            Draw("box", text);
        }
    }

    public static class GUIUtility
    {
        /// <summary>The clipboard of this process.</summary>
        public static string systemCopyBuffer { get; set; } = "";
    }

    public sealed class GUILayoutOption
    {
    }

    public static class GUILayout
    {
        public static bool Button(string text, params GUILayoutOption[] options) => GUI.Button(new Rect(), text);
        public static GUILayoutOption MinWidth(float minWidth) => new GUILayoutOption();
        public static GUILayoutOption MinHeight(float minHeight) => new GUILayoutOption();

        public static void Space(float pixels)
        {
        }
    }

    [Serializable]
    public class GUIStyle
    {
        public int fontSize { get; set; }
    }

    public class GUIContent
    {
        public string text = "";
        public static GUIContent none => new GUIContent();
    }

    /// <summary>Low-level drawing: lines drawn in an OnGUI are kept with what it drew (GUI): their count
    /// and the first ones' vertex pairs in the coordinates given; other drawing draws nothing.</summary>
    public static class GL
    {
        public const int LINES = 1;
        private static readonly List<Vector3> _vertices = new List<Vector3>();

        public static void PushMatrix()
        {
        }

        public static void PopMatrix()
        {
        }

        public static void LoadOrtho()
        {
        }

        public static void LoadPixelMatrix()
        {
        }

        public static void Begin(int mode)
        {
            _vertices.Clear();
        }

        public static void End()
        {
            var lines = new List<string>();
            for (var i = 0; i + 1 < _vertices.Count; i += 2) lines.Add(Point(_vertices[i]) + "-" + Point(_vertices[i + 1]));
            if (lines.Count > 0) GUI.Draw("lines", lines.Count + ": " + string.Join(" ", lines.Take(4)) + (lines.Count > 4 ? " ..." : ""));
            _vertices.Clear();
        }

        private static string Point(Vector3 v)
        {
            return "(" + v.x.ToString("0.##", System.Globalization.CultureInfo.InvariantCulture) + "," + v.y.ToString("0.##", System.Globalization.CultureInfo.InvariantCulture) + ")";
        }

        public static void Color(Color c)
        {
        }

        public static void Vertex(Vector3 v)
        {
            _vertices.Add(v);
        }
    }

    public static class LightmapSettings
    {
    }

    /// <summary>There is no Java VM here: as a device stand-in, each call (class, method, arguments) is
    /// written to the log (Debug.Log, "[AndroidJava] ..."), does nothing and returns the default.</summary>
    public class AndroidJavaObject : IDisposable
    {
        private readonly string _className;

        public AndroidJavaObject(string className, params object[] args)
        {
            _className = className;
            if (GetType() == typeof(AndroidJavaObject)) Write("new " + className, args);
        }

        public void Call(string methodName, params object[] args)
        {
            Write(_className + "." + methodName, args);
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            Write(_className + "." + methodName, args);
            return default(T);
        }

        public void CallStatic(string methodName, params object[] args)
        {
            Write(_className + "." + methodName, args);
        }

        public void Dispose()
        {
        }

        private static void Write(string call, object[] args)
        {
            Debug.Log("[AndroidJava] " + call + "(" + string.Join(", ", Array.ConvertAll(args ?? new object[0],
                a => a is string ? "\"" + a + "\"" : Convert.ToString(a, System.Globalization.CultureInfo.InvariantCulture))) + ")");
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }
}
