// The host's side of the engine stand-in, for the player (player/) and the tests only: run frames, press keys and
// GUI labels, tap objects, deliver contacts (physics is not simulated), find objects by path, show the hierarchy.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Host
    {
        /// <summary>Seconds of one frame at time scale 1.</summary>
        public static float FrameTime = 0.02f;
        public static bool QuitRequested { get; internal set; }
        /// <summary>Every line the game logs (Debug.Log, print, errors), as it is written.</summary>
        public static event Action<string> Logged;
        internal static void Log(string line)
        {
            Console.WriteLine(line);
            Logged?.Invoke(line);
        }

        /// <summary>An empty world (the old one destroyed as on quit): no objects, time 0, no scene, assets and PlayerPrefs read anew.</summary>
        public static void Reset()
        {
            World.Clear();
            Time.time = Time.deltaTime = 0;
            Time.timeScale = 1;
            Input.Clear();
            GUI.labels.Clear();
            Resources.cache.Clear();
            PlayerPrefs.prefs = null;
            SceneManager.Clear();
            AudioListener.pause = false;
            QuitRequested = false;
            Logged = null;
        }

        public static void Frame() => World.Frame();
        /// <summary>Frames for that many seconds; in real time, each frame waits for its moment (FrameTime apart).</summary>
        public static void Run(float seconds, bool realTime = false)
        {
            var clock = System.Diagnostics.Stopwatch.StartNew();
            for (int i = 0, n = (int)Math.Ceiling(seconds / FrameTime - 1e-4); i < n && !QuitRequested; i++)
            {
                World.Frame();
                if (realTime) System.Threading.Thread.Sleep(Math.Max(0, (int)((i + 1) * FrameTime * 1000 - clock.ElapsedMilliseconds)));
            }
        }

        /// <summary>The key (a KeyCode name or Input's key string) reads as pressed in the next frame.</summary>
        public static void PressKey(string key) => Input.pending.Add(key.ToLowerInvariant());
        /// <summary>GUI.Button with that label answers true in the next frame.</summary>
        public static void PressGui(string label) => Input.pending.Add("gui:" + label);
        /// <summary>GUI.HorizontalSlider answers that value in the next frame.</summary>
        public static void SetGuiSlider(float value) => Input.pendingSlider = value;

        /// <summary>A tap on the object: OnMouseDown on its behaviours, if it is active and its collider enabled.</summary>
        public static bool Tap(GameObject go)
        {
            var col = go?.GetComponent<Collider2D>();
            // Unity sends OnMouseDown only to objects that have a collider; here an object with no
            // Collider2D is tapped too.
            if (go == null || !go.activeInHierarchy || col != null && !col.enabled) return false;
            foreach (var b in go.components.OfType<MonoBehaviour>().ToList()) World.Call(b, "OnMouseDown");
            return true;
        }

        /// <summary>A contact begins: triggers if either collider is a trigger, else a collision (enter, then stay).</summary>
        public static void Hit(GameObject a, GameObject b) => Contact(a, b, true);
        /// <summary>A contact ends: trigger exit or collision exit.</summary>
        public static void Leave(GameObject a, GameObject b) => Contact(a, b, false);
        static void Contact(GameObject a, GameObject b, bool begin)
        {
            Collider2D ca = a.GetComponent<Collider2D>(), cb = b.GetComponent<Collider2D>();
            bool trigger = ca != null && ca.isTrigger || cb != null && cb.isTrigger;
            // A collision's response, given before its messages as Unity's solver does: a moving body bounces off the other's face (its local x axis).
            if (begin && !trigger) foreach (var (body, face) in new[] { (a, b), (b, a) })
                if (body.GetComponent<Rigidbody2D>() is Rigidbody2D rb && face.GetComponent<Rigidbody2D>() == null)
                {
                    // Unity scales the bounce by the physics materials' bounciness; here the
                    // velocity is always mirrored in full about the face's normal.
                    double r = face.transform.angle * Math.PI / 180;
                    var n = new Vector2((float)-Math.Sin(r), (float)Math.Cos(r));
                    rb.velocity -= 2 * (rb.velocity.x * n.x + rb.velocity.y * n.y) * n;
                }
            foreach (var (self, other, col) in new[] { (a, b, cb), (b, a, ca) })
            {
                if (self.destroyed || !self.activeInHierarchy) continue;
                foreach (var mb in self.components.OfType<MonoBehaviour>().ToList())
                {
                    if (trigger) World.Call(mb, begin ? "OnTriggerEnter2D" : "OnTriggerExit2D", new object[] { col });
                    else
                    {
                        // Unity sends OnCollisionStay2D on every physics step while touching; here
                        // it comes once, right after the enter.
                        var c = new Collision2D(col, other);
                        if (!begin) World.Call(mb, "OnCollisionExit2D", new object[] { c });
                        else { World.Call(mb, "OnCollisionEnter2D", new object[] { c }); World.Call(mb, "OnCollisionStay2D", new object[] { c }); }
                    }
                }
            }
        }

        public static IEnumerable<GameObject> Roots => World.Roots();
        /// <summary>An object by its path from a root object, e.g. "Canvas/UI_Window(Clone)/YES"; active or not.
        /// A root name ending in [N] takes the Nth root of that name (from 1, in show's order).</summary>
        public static GameObject Find(string path)
        {
            var parts = path.Split('/', 2);
            var nth = System.Text.RegularExpressions.Regex.Match(parts[0], @"^(.*)\[(\d+)\]$");
            var roots = World.Roots().Where(r => r.name == (nth.Success ? nth.Groups[1].Value : parts[0]));
            roots = nth.Success ? roots.Skip(int.Parse(nth.Groups[2].Value) - 1).Take(1) : roots.OrderBy(r => r.activeSelf ? 0 : 1);
            foreach (var root in roots)
            {
                var t = parts.Length == 1 ? root.transform : root.transform.FindChild(parts[1]);
                if (t != null) return t.gameObject;
            }
            return null;
        }

        /// <summary>The hierarchy under the object (all roots when null, then the last frame's GUI labels): names, [off] flags, tags and texts.</summary>
        public static string Show(GameObject go = null)
        {
            var sb = new StringBuilder();
            foreach (var root in go == null ? World.Roots() : new[] { go }) Show(root, 0, sb);
            if (go == null) foreach (var label in GUI.labels) sb.Append("GUI \"").Append(label).AppendLine("\"");
            return sb.ToString();
        }
        static void Show(GameObject go, int depth, StringBuilder sb)
        {
            sb.Append(' ', depth * 2).Append(go.name);
            if (!go.activeSelf) sb.Append(" [off]");
            if (go.tag != "Untagged") sb.Append(" #").Append(go.tag);
            if (go.GetComponent<Text>() is Text t) sb.Append(" \"").Append(t.text).Append('"');
            if (go.GetComponent<InputField>() is InputField f) sb.Append(" [").Append(f.text).Append(']');
            if (go.GetComponent<Slider>() is Slider s) sb.Append(" =").Append(s.value);
            sb.AppendLine();
            foreach (var child in go.transform.children) Show(child.gameObject, depth + 1, sb);
        }
    }
}
