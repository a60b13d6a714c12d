// Stand-in for the Unity engine (the host program, not rebuilt): the parts with no device here.
// Camera, Light, renderers, materials, meshes, particles, audio, Animator and Screen hold the
// values set on them and draw, play or animate nothing. Input holds what the host feeds it.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public enum KeyCode { None, Escape = 27, Space = 32, A = 97, D = 100, S = 115, W = 119, Mouse0 = 323 }
    public enum CameraClearFlags { Skybox = 1, SolidColor = 2, Depth = 3, Nothing = 4 }
    public enum RenderMode { ScreenSpaceOverlay, ScreenSpaceCamera, WorldSpace }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position, deltaPosition;
        public TouchPhase phase;
        public int tapCount;
    }

    /// <summary>The host's pointer and touches for the current frame.</summary>
    public static class Input
    {
        internal static List<Touch> current = new List<Touch>();
        internal static bool mouse;
        internal static Vector3 mousePos;
        internal static void Reset() { current.Clear(); mouse = false; }
        public static Touch[] touches { get { return current.ToArray(); } }
        public static int touchCount { get { return current.Count; } }
        public static Touch GetTouch(int i) { return current[i]; }
        public static bool GetMouseButton(int button) { return mouse && button == 0; }
        /// <summary>
        /// Only button 0 is ever reported, and Down and Up follow the phases of the host's touches
        /// this frame rather than a mouse device.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return mouse && button == 0 && current.Any(t => t.phase == TouchPhase.Began); }
        public static bool GetMouseButtonUp(int button) { return button == 0 && current.Any(t => t.phase == TouchPhase.Ended); }
        public static Vector3 mousePosition { get { return mousePos; } }
        /// <summary>
        /// Every axis reads 0 here, unlike Unity, which throws for an axis name that is not set up.
        /// </summary>
        public static float GetAxis(string axis) { return 0; }
        public static bool GetKey(KeyCode k) { return false; }
        public static bool GetKeyDown(KeyCode k) { return false; }
        public static bool anyKey { get { return false; } }
    }

    public static class Screen
    {
        public static int width = 1280, height = 720;
        public static float dpi = 160;
        public static int sleepTimeout;
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60, nearClipPlane = 0.3f, farClipPlane = 1000, orthographicSize = 5, depth;
        public bool orthographic, allowHDR;
        public Color backgroundColor;
        public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
        public int cullingMask = -1;
        public DepthTextureMode depthTextureMode;
        /// <summary>The first enabled, active camera tagged MainCamera.</summary>
        public static Camera main
        {
            get { return Engine.Objects().Where(g => g.tag == "MainCamera" && g.activeInHierarchy).Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled); }
        }
        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 v = transform.InverseTransformPoint(p);
            float f = Screen.height / 2f / Mathf.Tan(fieldOfView * Mathf.Deg2Rad / 2);
            if (orthographic) f = Screen.height / 2f / orthographicSize;
            float k = orthographic || v.z == 0 ? f : f / v.z;
            return new Vector3(Screen.width / 2f + v.x * k, Screen.height / 2f + v.y * k, v.z);
        }
        public Vector3 ScreenToWorldPoint(Vector3 s)
        {
            Ray r = ScreenPointToRay(s);
            // For a perspective camera, s.z is taken as distance along the ray rather than as
            // depth along the camera's forward axis as in Unity. An orthographic camera returns
            // its own position whatever the screen point.
            return orthographic ? r.origin : r.GetPoint(s.z);
        }
        public Ray ScreenPointToRay(Vector3 s)
        {
            float f = Screen.height / 2f / Mathf.Tan(fieldOfView * Mathf.Deg2Rad / 2);
            Vector3 local = new Vector3(s.x - Screen.width / 2f, s.y - Screen.height / 2f, f);
            // This is always a perspective ray from the camera position, even when orthographic,
            // where Unity casts parallel rays from the screen point.
            return new Ray(transform.position, transform.TransformDirection(local));
        }
    }
    public enum DepthTextureMode { None = 0, Depth = 1, DepthNormals = 2 }

    public enum LightType { Spot, Directional, Point }
    public enum LightShadows { None, Hard, Soft }
    public class Light : Behaviour
    {
        public float intensity = 1, range = 10, shadowStrength = 1, spotAngle = 30;
        public Color color = Color.white;
        public LightType type = LightType.Point;
        public LightShadows shadows;
    }

    /// <summary>
    /// A new shader comes back for any name, unlike Unity, which returns null for a shader it
    /// cannot find.
    /// </summary>
    public class Shader : Object { public static Shader Find(string name) { return new Shader { name = name }; } }
    public class Material : Object
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public Color color = Color.white;
        public Shader shader;
        public Texture mainTexture;
        public Vector2 mainTextureScale = Vector2.one, mainTextureOffset;
        public int renderQueue;
        public Material() { }
        public Material(Shader s) { shader = s; }
        /// <summary>
        /// Only color, shader and main texture are copied, not the values set through SetColor or
        /// SetFloat, unlike Unity, which copies all properties.
        /// </summary>
        public Material(Material m) { color = m.color; shader = m.shader; mainTexture = m.mainTexture; }
        public void SetColor(string n, Color c) { values[n] = c; if (n == "_Color") color = c; }
        public Color GetColor(string n) { return values.TryGetValue(n, out object v) ? (Color)v : color; }
        public void SetFloat(string n, float f) { values[n] = f; }
        public float GetFloat(string n) { return values.TryGetValue(n, out object v) ? (float)v : 0; }
        public void SetTexture(string n, Texture t) { values[n] = t; }
        public bool HasProperty(string n) { return true; }
    }
    public class Texture : Object { public int width = 1, height = 1; }
    public class Texture2D : Texture
    {
        public Texture2D() { }
        public Texture2D(int w, int h) { width = w; height = h; }
    }
    public class RenderTexture : Texture { }
    public class Sprite : Object
    {
        public Texture2D texture;
        public Rect rect;
    }
    public class Mesh : Object
    {
        public Vector3[] vertices = new Vector3[0], normals = new Vector3[0];
        public Vector2[] uv = new Vector2[0];
        public int[] triangles = new int[0];
        public int subMeshCount = 1;
        public Bounds bounds;
        public void RecalculateNormals() { }
        public void RecalculateBounds() { }
        public void Clear() { vertices = new Vector3[0]; triangles = new int[0]; uv = new Vector2[0]; }
        public void CombineMeshes(CombineInstance[] parts) { CombineMeshes(parts, true); }
        public void CombineMeshes(CombineInstance[] parts, bool merge)
        {
            var v = new List<Vector3>();
            var t = new List<int>();
            foreach (CombineInstance p in parts.Where(p => p.mesh != null))
            {
                t.AddRange(p.mesh.triangles.Select(i => i + v.Count));
                v.AddRange(p.mesh.vertices.Select(x => p.transform.MultiplyPoint(x)));
            }
            vertices = v.ToArray();
            triangles = t.ToArray();
            subMeshCount = merge ? 1 : parts.Length;
        }
    }
    public struct CombineInstance
    {
        public Mesh mesh;
        public Matrix4x4 transform;
        public int subMeshIndex;
    }
    public class MeshFilter : Component
    {
        public Mesh mesh, sharedMesh;
    }

    public class Renderer : Component
    {
        [SerializeField] bool isEnabled = true;
        public bool enabled { get { return isEnabled; } set { isEnabled = value; } }
        public Material material = new Material(), sharedMaterial;
        public Material[] materials = new Material[0], sharedMaterials = new Material[0];
        public bool receiveShadows = true, isVisible = true;
        public int sortingOrder;
        /// <summary>
        /// The bounds come from position and lossy scale, not from the mesh as Unity's renderer
        /// bounds do.
        /// </summary>
        public Bounds bounds { get { return new Bounds(transform.position, transform.lossyScale); } }
    }
    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer
    {
        public Mesh sharedMesh;
        public Transform[] bones = new Transform[0];
        public Transform rootBone;
    }
    public class LineRenderer : Renderer
    {
        public int positionCount = 2;
        public float startWidth = 1, endWidth = 1;
        public Color startColor = Color.white, endColor = Color.white;
        public bool useWorldSpace = true;
        readonly Dictionary<int, Vector3> points = new Dictionary<int, Vector3>();
        public void SetPosition(int i, Vector3 p) { points[i] = p; }
        public Vector3 GetPosition(int i) { return points.TryGetValue(i, out Vector3 p) ? p : Vector3.zero; }
        public void SetVertexCount(int n) { positionCount = n; }
        public void SetWidth(float a, float b) { startWidth = a; endWidth = b; }
    }
    public class TrailRenderer : Renderer { public float time = 5; }

    /// <summary>Plays on awake for its duration of game time, then stops; emits nothing.</summary>
    public class ParticleSystem : Component
    {
        public float duration = 1;
        float stopsAt = Time.time + 1;
        public bool isPlaying { get { return Time.time < stopsAt; } }
        public bool isStopped { get { return !isPlaying; } }
        public void Play() { stopsAt = Time.time + duration; }
        public void Play(bool children) { Play(); }
        public void Stop() { stopsAt = Time.time; }
        public void Stop(bool children) { Stop(); }
        public void Pause() { Stop(); }
        public void Clear() { }
    }

    public class AudioClip : Object { public float length; }
    public class AudioListener : Behaviour { public static float volume = 1; }
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1, pitch = 1;
        public bool loop, mute, playOnAwake = true;
        public bool isPlaying { get; private set; }
        /// <summary>Every clip played, for a reader of the stand-in.</summary>
        public readonly List<AudioClip> played = new List<AudioClip>();
        /// <summary>
        /// isPlaying stays true until Stop or Pause, because clip length is never counted, whereas
        /// in Unity it turns false when a non-looping clip ends.
        /// </summary>
        public void Play() { isPlaying = clip != null; if (clip != null) played.Add(clip); }
        public void PlayOneShot(AudioClip c) { if (c != null) played.Add(c); }
        public void PlayOneShot(AudioClip c, float volumeScale) { PlayOneShot(c); }
        public void Stop() { isPlaying = false; }
        public void Pause() { isPlaying = false; }
        public static void PlayClipAtPoint(AudioClip c, Vector3 p) { }
    }

    public class RuntimeAnimatorController : Object { }
    public struct AnimatorStateInfo
    {
        internal string state;
        public float normalizedTime, length;
        public bool IsName(string name) { return state == name; }
    }
    /// <summary>Keeps the parameters and the state it is given; no clips play.</summary>
    public class Animator : Behaviour
    {
        public readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        public float speed = 1;
        public bool applyRootMotion;
        public RuntimeAnimatorController runtimeAnimatorController;
        public Avatar avatar;
        public string state;
        public void SetBool(string n, bool v) { parameters[n] = v; }
        public bool GetBool(string n) { return parameters.TryGetValue(n, out object v) && (bool)v; }
        public void SetFloat(string n, float v) { parameters[n] = v; }
        public float GetFloat(string n) { return parameters.TryGetValue(n, out object v) ? (float)v : 0; }
        public void SetInteger(string n, int v) { parameters[n] = v; }
        public int GetInteger(string n) { return parameters.TryGetValue(n, out object v) ? (int)v : 0; }
        public void SetTrigger(string n) { parameters[n] = true; }
        public void ResetTrigger(string n) { parameters.Remove(n); }
        public void Play(string s) { state = s; }
        public void Play(string s, int layer) { state = s; }
        public void Play(string s, int layer, float time) { state = s; }
        public void CrossFade(string s, float t) { state = s; }
        public void Rebind() { }
        /// <summary>
        /// Every query reports the stored state as finished, with normalizedTime 1, whatever layer
        /// is asked for.
        /// </summary>
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) { return new AnimatorStateInfo { state = state, normalizedTime = 1, length = 1 }; }
    }
    public class Avatar : Object { }
    public class Animation : Behaviour
    {
        public bool isPlaying;
        public void Play() { isPlaying = true; }
        public void Play(string s) { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class Canvas : Behaviour
    {
        public RenderMode renderMode;
        public Camera worldCamera;
        public int sortingOrder;
        public bool overrideSorting;
    }
    public class CanvasGroup : Behaviour
    {
        public float alpha = 1;
        public bool interactable = true, blocksRaycasts = true;
    }
    public class CanvasRenderer : Component { }
}
