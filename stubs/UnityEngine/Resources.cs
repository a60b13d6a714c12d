// Stand-in for the Unity engine (the host program, not rebuilt): Instantiate's cloning,
// Resources.Load from the Resources/ folder beside the build (layouts as prefabs, tables as
// TextAssets, blank art), scene loading and Application.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public enum RuntimePlatform { WindowsPlayer, OSXPlayer, LinuxPlayer, Android, IPhonePlayer, WindowsEditor, OSXEditor, LinuxEditor, WebGLPlayer }

    public static class Application
    {
        public static int targetFrameRate = -1;
        /// <summary>
        /// Always true in this stub; Unity reports false while the editor is not in play mode.
        /// </summary>
        public static bool isPlaying { get { return true; } }
        /// <summary>
        /// Fixed at LinuxPlayer whatever system the stub runs on, unlike Unity, which reports the
        /// platform actually running.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
        /// <summary>
        /// Points at the Resources folder beside the build here, while Unity gives the player's
        /// data folder.
        /// </summary>
        public static string dataPath { get { return Resources.Root; } }
        /// <summary>PERSISTENT_DATA_PATH, else save/ under the working folder; made on first use.</summary>
        public static string persistentDataPath
        {
            get
            {
                // The PERSISTENT_DATA_PATH variable or a save folder under the working directory
                // replaces Unity's per-platform user data folder.
                string p = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
                if (string.IsNullOrEmpty(p)) p = Path.Combine(Directory.GetCurrentDirectory(), "save");
                Directory.CreateDirectory(p);
                return p;
            }
        }
        public static bool quitRequested;
        /// <summary>
        /// Only sets quitRequested and logs; the Unity player would shut down.
        /// </summary>
        public static void Quit() { quitRequested = true; Debug.Log("Application.Quit"); }
    }

    public class TextAsset : Object
    {
        public string text { get; internal set; }
        /// <summary>
        /// Re-encodes text as UTF-8, so a .bytes file that is not valid UTF-8 text does not come
        /// back byte for byte, as Unity's raw bytes would.
        /// </summary>
        public byte[] bytes { get { return System.Text.Encoding.UTF8.GetBytes(text); } }
    }

    public static class Resources
    {
        public static string Root = Path.Combine(AppContext.BaseDirectory, "Resources");
        static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();
        static readonly Dictionary<string, Type> kinds = new Dictionary<string, Type>
        {
            { ".prefab", typeof(GameObject) }, { ".json", typeof(TextAsset) }, { ".txt", typeof(TextAsset) },
            { ".bytes", typeof(TextAsset) }, { ".png", typeof(Sprite) }, { ".jpg", typeof(Sprite) },
            { ".mp3", typeof(AudioClip) }, { ".wav", typeof(AudioClip) }, { ".ogg", typeof(AudioClip) },
            { ".mat", typeof(Material) }, { ".controller", typeof(RuntimeAnimatorController) },
        };
        internal static void Reset() { cache.Clear(); }

        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
        public static Object Load(string path, Type type)
        {
            foreach (var kind in kinds)
            {
                string file = Path.Combine(Root, path + kind.Key);
                if (!File.Exists(file)) continue;
                Object o = FromFile(file, kind.Value, type);
                if (o != null) return o;
            }
            return null;
        }
        public static Object[] LoadAll(string path) { return LoadAll(path, typeof(Object)); }
        public static T[] LoadAll<T>(string path) where T : Object { return LoadAll(path, typeof(T)).Cast<T>().ToArray(); }
        public static Object[] LoadAll(string path, Type type)
        {
            string dir = Path.Combine(Root, path);
            if (!Directory.Exists(dir)) return new Object[0];
            return Directory.GetFiles(dir).OrderBy(f => f, StringComparer.Ordinal)
                .Where(f => kinds.ContainsKey(Path.GetExtension(f)))
                .Select(f => FromFile(f, kinds[Path.GetExtension(f)], type)).Where(o => o != null).ToArray();
        }

        static Object FromFile(string file, Type kind, Type wanted)
        {
            if (kind == typeof(Sprite) && (wanted == typeof(Texture2D) || wanted == typeof(Texture))) kind = typeof(Texture2D);
            string key = file + "|" + kind.Name;
            if (!cache.TryGetValue(key, out Object o))
            {
                string name = Path.GetFileNameWithoutExtension(file);
                if (kind == typeof(GameObject)) o = Prefab.Parse(name, File.ReadAllLines(file));
                else if (kind == typeof(TextAsset)) o = new TextAsset { text = File.ReadAllText(file) };
                else o = (Object)Activator.CreateInstance(kind, true);
                o.name = name;
                cache[key] = o;
            }
            if (wanted.IsInstanceOfType(o)) return o;
            if (o is GameObject go && typeof(Component).IsAssignableFrom(wanted)) return go.GetComponent(wanted);
            return null;
        }

        /// <summary>
        /// Does nothing and keeps every cached asset, whereas Unity unloads unreferenced assets and
        /// returns an AsyncOperation.
        /// </summary>
        public static void UnloadUnusedAssets() { }
    }

    /// <summary>
    /// A layout file: one line per object, "path: Component Component… [#Tag] [layer=n] [@x,y,z] [= text]",
    /// the root's path being "."; a leading "-" makes the object start inactive; "= text" is the
    /// first text of its Text; Component(field=value;…) sets fields. Lines starting "//" are notes.
    /// </summary>
    internal static class Prefab
    {
        public static GameObject Parse(string name, IEnumerable<string> lines)
        {
            GameObject root = new GameObject(name, true);
            foreach (string raw in lines)
            {
                string line = raw.Trim();
                if (line.Length == 0 || line.StartsWith("//")) continue;
                bool inactive = line.StartsWith("-");
                if (inactive) line = line.Substring(1);
                int colon = line.IndexOf(':');
                string path = (colon < 0 ? line : line.Substring(0, colon)).Trim();
                string rest = colon < 0 ? "" : line.Substring(colon + 1);
                string text = null;
                int eq = rest.IndexOf(" = ", StringComparison.Ordinal);
                if (rest.TrimStart().StartsWith("= ")) eq = rest.IndexOf("= ", StringComparison.Ordinal) - 1;
                if (eq >= 0) { text = rest.Substring(eq + 3); rest = rest.Substring(0, eq); }
                GameObject go = path == "." ? root : Make(root.transform, path);
                if (inactive) go.active = false;
                foreach (string token in rest.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    if (token.StartsWith("#")) go.tag = token.Substring(1);
                    else if (token.StartsWith("layer=")) go.layer = int.Parse(token.Substring(6));
                    else if (token.StartsWith("@")) go.transform.localPosition = Vec(token.Substring(1));
                    else Add(go, token);
                }
                if (text != null) { var t = go.GetComponent<UI.Text>(); if (t != null) t.text = text; }
            }
            return root;
        }
        static GameObject Make(Transform root, string path)
        {
            Transform t = root;
            foreach (string part in path.Split('/'))
            {
                Transform c = t.Find(part);
                if (c == null)
                {
                    c = new GameObject(part, true).transform;
                    c.SetParent(t, false);
                }
                t = c;
            }
            return t.gameObject;
        }
        internal static Vector3 Vec(string s)
        {
            float[] f = s.Split(',').Select(x => float.Parse(x, CultureInfo.InvariantCulture)).ToArray();
            return new Vector3(f[0], f.Length > 1 ? f[1] : 0, f.Length > 2 ? f[2] : 0);
        }
        static void Add(GameObject go, string token)
        {
            string typeName = token, args = null;
            int p = token.IndexOf('(');
            if (p > 0) { typeName = token.Substring(0, p); args = token.Substring(p + 1).TrimEnd(')'); }
            Type type = TypeByName(typeName) ?? throw new Exception("Layout " + go.name + ": no component type " + typeName);
            Component c = type == typeof(Transform) || type == typeof(RectTransform) ? go.transform : go.GetComponent(type) ?? Attach(go, type);
            if (args == null) return;
            foreach (string pair in args.Split(';'))
            {
                string[] kv = pair.Split(new[] { '=' }, 2);
                Set(c, kv[0], kv.Length > 1 ? kv[1] : "true");
            }
        }
        static Component Attach(GameObject go, Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = go;
            go.components.Add(c);
            if (c is MonoBehaviour mb) Engine.Track(mb);
            return c;
        }
        static void Set(object target, string member, string value)
        {
            Type t = target.GetType();
            FieldInfo f = t.GetField(member, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            PropertyInfo pr = f == null ? t.GetProperty(member) : null;
            Type type = f?.FieldType ?? pr?.PropertyType ?? throw new Exception(t.Name + " has no member " + member);
            object v = type == typeof(Vector3) ? Vec(value) : type == typeof(bool) ? (object)(value == "true" || value == "1")
                : type.IsEnum ? Enum.Parse(type, value) : Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
            if (f != null) f.SetValue(target, v); else pr.SetValue(target, v);
        }
        static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();
        internal static Type TypeByName(string name)
        {
            if (types.Count == 0)
                foreach (Type t in typeof(Prefab).Assembly.GetTypes().Where(x => typeof(Component).IsAssignableFrom(x) && !x.IsNested))
                    types[t.Name] = t;
            types.TryGetValue(name, out Type found);
            return found;
        }
    }

    /// <summary>Instantiate: copies a hierarchy and its components' serialized fields, as Unity.</summary>
    internal static class Cloner
    {
        public static Object Clone(Object original, Transform parent, bool worldStays, Vector3? pos, Quaternion? rot)
        {
            if (original is null) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            if (source == null)
            {
                Object copy = (Object)typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(original, null);
                copy.name = original.name + "(Clone)";
                return copy;
            }
            var map = new Dictionary<Object, Object>();
            var actives = new List<(GameObject, bool)>();
            GameObject root = Copy(source.transform, map, actives);
            foreach (var pair in map.ToList())
                if (pair.Key is Component from && !(from is Transform)) CopyFields(from, (Component)pair.Value, map);
            foreach (var (go, active) in actives) go.active = active;
            root.name = source.name + "(Clone)";
            root.active = false;
            if (parent != null) root.transform.SetParent(parent, worldStays);
            if (pos.HasValue) root.transform.position = pos.Value;
            if (rot.HasValue) root.transform.rotation = rot.Value;
            root.active = source.activeSelf;
            Engine.ActiveChanged(root, false);
            return map[original];
        }
        static GameObject Copy(Transform from, Dictionary<Object, Object> map, List<(GameObject, bool)> actives)
        {
            GameObject go = new GameObject(from.name) { tag = from.gameObject.tag, layer = from.gameObject.layer };
            go.active = false;
            actives.Add((go, from.gameObject.activeSelf));
            map[from.gameObject] = go;
            map[from] = go.transform;
            go.transform.localPosition = from.localPosition;
            go.transform.localRotation = from.localRotation;
            go.transform.localScale = from.localScale;
            foreach (Component c in from.gameObject.components)
            {
                if (c is Transform) continue;
                Component n = (Component)Activator.CreateInstance(c.GetType(), true);
                n.gameObject = go;
                go.components.Add(n);
                if (n is MonoBehaviour mb) Engine.Track(mb);
                map[c] = n;
            }
            foreach (Transform child in from.children)
                Copy(child, map, actives).transform.SetParent(go.transform, false);
            return go;
        }

        static IEnumerable<FieldInfo> Serialized(Type type)
        {
            for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsInitOnly && !f.IsNotSerialized && (f.IsPublic || f.IsDefined(typeof(SerializeField)))
                        && !typeof(Delegate).IsAssignableFrom(f.FieldType) && !typeof(Events.UnityEventBase).IsAssignableFrom(f.FieldType))
                        yield return f;
        }
        static void CopyFields(object from, object to, Dictionary<Object, Object> map)
        {
            foreach (FieldInfo f in Serialized(from.GetType())) f.SetValue(to, Value(f.GetValue(from), f.FieldType, map, 0));
        }
        static object Value(object v, Type declared, Dictionary<Object, Object> map, int depth)
        {
            switch (v)
            {
                case null: return null;
                case Object o: return map.TryGetValue(o, out Object m) ? m : o;
                case string _: return v;
                case Array a:
                    Array na = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                    for (int i = 0; i < a.Length; i++) na.SetValue(Value(a.GetValue(i), a.GetType().GetElementType(), map, depth + 1), i);
                    return na;
                case IList list when v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>):
                    IList nl = (IList)Activator.CreateInstance(v.GetType());
                    foreach (object e in list) nl.Add(Value(e, v.GetType().GetGenericArguments()[0], map, depth + 1));
                    return nl;
            }
            Type t = v.GetType();
            if (t.IsValueType) return v;
            // Nested serializable objects stop being copied past depth 8 and come back null;
            // Unity's serializer stops at depth 10.
            if (t.IsSerializable && depth < 8 && t.GetConstructor(Type.EmptyTypes) != null)
            {
                object copy = Activator.CreateInstance(t);
                foreach (FieldInfo f in Serialized(t)) f.SetValue(copy, Value(f.GetValue(v), f.FieldType, map, depth + 1));
                return copy;
            }
            return null;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
        /// <summary>
        /// Always true here, even for a default Scene; Unity reports whether the scene is actually
        /// loaded.
        /// </summary>
        public bool isLoaded { get { return true; } }
        public bool IsValid() { return name != null; }
    }

    /// <summary>Scenes are names: loading one destroys every root not kept with DontDestroyOnLoad.</summary>
    public static class SceneManager
    {
        /// <summary>The start scene's name (the game's own code never names it).</summary>
        public const string StartScene = "Start";
        static Scene active = new Scene { name = StartScene };
        static readonly List<string> known = new List<string> { StartScene };
        public static event Events.UnityAction<Scene, LoadSceneMode> sceneLoaded;
        internal static void Reset() { active = new Scene { name = StartScene }; sceneLoaded = null; }

        public static Scene GetActiveScene() { return active; }
        public static void LoadScene(string name)
        {
            AsyncOperation op = LoadSceneAsync(name);
            op.allowSceneActivation = true;
        }
        public static AsyncOperation LoadSceneAsync(string name)
        {
            AsyncOperation op = new AsyncOperation();
            op.activate = () => Activate(name);
            Engine.AfterFrameAdd(op.Tick);
            return op;
        }
        static void Activate(string name)
        {
            foreach (GameObject root in Engine.Roots())
                if (!root.keepOnLoad) Engine.DestroyNow(root);
            // Any name is accepted and gets the next build index in order of first load, whereas
            // Unity only loads scenes listed in the build settings and takes their index from that
            // list.
            if (!known.Contains(name)) known.Add(name);
            active = new Scene { name = name, buildIndex = known.IndexOf(name) };
            Engine.levelLoadTime = Time.time;
            try { sceneLoaded?.Invoke(active, LoadSceneMode.Single); }
            catch (System.Exception e) { Engine.Report(e, null, "sceneLoaded"); }
        }
    }
}

namespace UnityEngine
{
    /// <summary>A scene load: ready (progress 0.9) at once; activates after the frame in which
    /// allowSceneActivation is true.</summary>
    public class AsyncOperation : YieldInstruction
    {
        internal System.Action activate;
        public bool isDone { get; private set; }
        public float progress { get { return isDone ? 1 : 0.9f; } }
        public bool allowSceneActivation = true;
        public int priority;
        internal bool Tick()
        {
            if (!allowSceneActivation) return false;
            activate();
            isDone = true;
            return true;
        }
    }
}
