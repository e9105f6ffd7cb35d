// Stand-in for Unity's assets: Resources.Load over Assets/Resources beside the build (.json/.txt → TextAsset,
// .prefab → GameObject read from the project's JSON prefab format, .wav → AudioClip), TextAsset, AudioClip,
// Sprite, Texture2D (PNG) and WWW (http(s) through HttpClient, file:// from disk).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Text.Json;
using System.Threading.Tasks;

namespace UnityEngine
{
    public static class Resources
    {
        internal static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();
        static string Root => Path.Combine(Application.dataPath, "Resources");

        /// <summary>The asset whose path without extension is path; null when there is none. Loaded once.</summary>
        public static Object Load(string path)
        {
            if (cache.TryGetValue(path, out var hit)) return hit;
            // Only these four extensions are looked up, so an image or any other asset kept under
            // Resources gives null in this stub, where Unity would load it.
            string file = new[] { ".prefab", ".json", ".txt", ".wav" }.Select(e => Path.Combine(Root, path + e)).FirstOrDefault(File.Exists);
            Object asset = null;
            if (file != null)
                switch (Path.GetExtension(file))
                {
                    case ".prefab": asset = Prefab.Read(File.ReadAllText(file)); break;
                    case ".wav": asset = new AudioClip(File.ReadAllBytes(file)) { name = Path.GetFileNameWithoutExtension(file) }; break;
                    default: asset = new TextAsset(File.ReadAllText(file)) { name = Path.GetFileNameWithoutExtension(file) }; break;
                }
            return cache[path] = asset;
        }
        /// <summary>
        /// In this stub only the first file found for the path is checked against the type, and a
        /// mismatch gives null; Unity returns an asset of the requested type even when another
        /// asset shares the path.
        /// </summary>
        public static Object Load(string path, Type systemTypeInstance) => Load(path) is Object o && systemTypeInstance.IsInstanceOfType(o) ? o : null;
        public static T Load<T>(string path) where T : Object => Load(path) as T;
    }

    public class TextAsset : Object
    {
        public string text { get; }
        public TextAsset(string text) { this.text = text; }
        public override string ToString() => text;
    }

    public class AudioClip : Object
    {
        /// <summary>Seconds, from the WAV header: data bytes over bytes per second.</summary>
        public float length { get; }
        internal AudioClip(byte[] wav)
        {
            int byteRate = BitConverter.ToInt32(wav, 28);
            for (int i = 12; i + 8 <= wav.Length; i += 8 + BitConverter.ToInt32(wav, i + 4))
                if (wav[i] == 'd' && wav[i + 1] == 'a' && wav[i + 2] == 't' && wav[i + 3] == 'a')
                    length = (float)BitConverter.ToInt32(wav, i + 4) / byteRate;
        }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        /// <summary>
        /// The pivot is ignored in this stub; Unity's Sprite keeps it.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { texture = texture, rect = rect };
    }

    public class Texture2D : Object
    {
        // A 1x1 PNG, what a texture with no image of its own encodes to.
        static readonly byte[] blank = Convert.FromBase64String(
            "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8z8BQDwAEhQGAhKmMIQAAAABJRU5ErkJggg==");
        byte[] png;
        public int width { get; private set; }
        public int height { get; private set; }
        /// <summary>
        /// A texture made this way holds no pixels in this stub, so EncodeToPNG gives the fixed 1x1
        /// image whatever the size; Unity encodes the texture's own pixels.
        /// </summary>
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
        internal static Texture2D FromPng(byte[] data)
        {
            bool isPng = data != null && data.Length >= 24 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G';
            if (!isPng) return new Texture2D(8, 8);
            return new Texture2D(BigEndian(data, 16), BigEndian(data, 20)) { png = data };
        }
        static int BigEndian(byte[] b, int i) => b[i] << 24 | b[i + 1] << 16 | b[i + 2] << 8 | b[i + 3];
        public byte[] EncodeToPNG() => png ?? blank;
    }

    public class WWW : IDisposable
    {
        static readonly HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(20) };
        readonly Task<byte[]> task;
        public string url { get; }
        public WWW(string url)
        {
            this.url = url;
            task = url.StartsWith("file://")
                ? Task.Run(() => File.ReadAllBytes("/" + url.Substring(7).TrimStart('/')))
                : Task.Run(() => http.GetByteArrayAsync(url)); // a malformed URL ends in error, as Unity's WWW does, not a throw
        }
        public bool isDone => task.IsCompleted;
        public string error => task.IsCompleted && !task.IsCompletedSuccessfully ? task.Exception?.InnerException?.Message ?? "cancelled" : null;
        public byte[] bytes => task.IsCompletedSuccessfully ? task.Result : new byte[0];
        public string text => System.Text.Encoding.UTF8.GetString(bytes);
        public Texture2D texture => Texture2D.FromPng(bytes);
        public override string ToString() => "UnityEngine.WWW";
        public void Dispose() { } // the stand-in holds no native buffer to release
    }

    /// <summary>Reads the JSON prefab format of src/Assets/Resources/Prefabs (see DESIGN.md).</summary>
    internal static class Prefab
    {
        static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();

        internal static GameObject Read(string json)
        {
            var fields = new List<(Component c, JsonProperty p, GameObject root)>();
            var root = Build(JsonDocument.Parse(json).RootElement.Clone(), null, fields);
            foreach (var (c, p, r) in fields) Set(c, p, root);
            return root;
        }

        static GameObject Build(JsonElement e, Transform parent, List<(Component, JsonProperty, GameObject)> fields)
        {
            var go = new GameObject(Str(e, "name") ?? "GameObject", true) { tag = Str(e, "tag") ?? "Untagged" };
            if (e.TryGetProperty("active", out var a)) go.activeSelf = a.GetBoolean();
            go.transform.SetParentRaw(parent);
            if (e.TryGetProperty("position", out var p)) go.transform.localPosition = (Vector3)Value(p, typeof(Vector3), null, null);
            if (e.TryGetProperty("scale", out var s)) go.transform.localScale = (Vector3)Value(s, typeof(Vector3), null, null);
            if (e.TryGetProperty("rotation", out var r)) go.transform.localAngle = r.GetSingle();
            if (e.TryGetProperty("components", out var cs))
                foreach (var ce in cs.EnumerateArray())
                {
                    var type = TypeOf(Str(ce, "type"));
                    var c = type == typeof(RectTransform) ? go.transform : go.AddComponent(type);
                    foreach (var prop in ce.EnumerateObject()) if (prop.Name != "type") fields.Add((c, prop, null));
                }
            if (e.TryGetProperty("children", out var ch))
                foreach (var ce in ch.EnumerateArray()) Build(ce, go.transform, fields);
            return go;
        }

        static string Str(JsonElement e, string key) => e.TryGetProperty(key, out var v) ? v.GetString() : null;

        static Type TypeOf(string name)
        {
            if (types.TryGetValue(name, out var t)) return t;
            try { Assembly.Load("Assembly-CSharp"); } catch (IOException) { }
            t = AppDomain.CurrentDomain.GetAssemblies().SelectMany(x => { try { return x.GetTypes(); } catch (ReflectionTypeLoadException) { return new Type[0]; } })
                .FirstOrDefault(x => x.Name == name && typeof(Component).IsAssignableFrom(x))
                ?? throw new InvalidDataException("prefab component type not found: " + name);
            return types[name] = t;
        }

        static void Set(Component c, JsonProperty p, GameObject root)
        {
            var type = c.GetType();
            var f = type.GetField(p.Name);
            var pr = f == null ? type.GetProperty(p.Name) : null;
            if (f == null && pr == null) throw new InvalidDataException($"{type.Name} has no field {p.Name}");
            object v = Value(p.Value, f?.FieldType ?? pr.PropertyType, root, c.gameObject);
            if (f != null) f.SetValue(c, v); else pr.SetValue(c, v);
        }

        static object Value(JsonElement e, Type t, GameObject root, GameObject self)
        {
            if (t.IsArray)
                return e.EnumerateArray().Select(x => Value(x, t.GetElementType(), root, self)).ToArray() is var items
                    ? ToArray(items, t.GetElementType()) : null;
            if (t == typeof(Vector3) || t == typeof(Vector2))
            {
                var n = e.EnumerateArray().Select(x => x.GetSingle()).ToArray();
                var v = new Vector3(n[0], n[1], n.Length > 2 ? n[2] : 0);
                return t == typeof(Vector2) ? (Vector2)v : v;
            }
            if (t == typeof(Color))
            {
                var n = e.EnumerateArray().Select(x => x.GetSingle()).ToArray();
                return new Color(n[0], n[1], n[2], n.Length > 3 ? n[3] : 1);
            }
            if (typeof(Object).IsAssignableFrom(t))
            {
                string path = e.GetString();
                Object target = path.StartsWith("@") ? Resources.Load(path.Substring(1))
                    : path == "." ? root : root.transform.FindChild(path)?.gameObject;
                if (target == null) throw new InvalidDataException("prefab reference not found: " + path);
                if (t.IsInstanceOfType(target)) return target;
                return (target as GameObject)?.GetComponent(t) ?? throw new InvalidDataException($"{path} has no {t.Name}");
            }
            if (t.IsEnum) return e.ValueKind == JsonValueKind.String ? Enum.Parse(t, e.GetString()) : Enum.ToObject(t, e.GetInt32());
            return e.Deserialize(t);
        }

        static Array ToArray(object[] items, Type element)
        {
            var a = Array.CreateInstance(element, items.Length);
            for (int i = 0; i < items.Length; i++) a.SetValue(items[i], i);
            return a;
        }
    }
}
