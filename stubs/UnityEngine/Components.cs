// Stand-in for Unity's built-in components: renderers, 2D colliders and rigidbody (physics is not simulated:
// the frame moves a Rigidbody2D's transform by its velocity, and the host delivers contacts), Animator,
// AudioSource (plays for its clip's length) and Camera (orthographic conversions, computed).
using System.Collections.Generic;

namespace UnityEngine
{
    public class SpriteRenderer : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    public class BoxCollider2D : Collider2D { }

    public class Collision2D
    {
        public Collider2D collider { get; }
        public GameObject gameObject { get; }
        public Transform transform => gameObject.transform;
        public Collision2D(Collider2D collider, GameObject gameObject) { this.collider = collider; this.gameObject = gameObject; }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        /// <summary>The body's angle about z in degrees: its transform's rotation.</summary>
        public float rotation { get => transform.eulerAngles.z; set => transform.rotation = Quaternion.AngleAxis(value, Vector3.forward); }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        /// <summary>
        /// Any parameter name is accepted and an unset one reads back as 0; Unity's Animator knows
        /// only the parameters in its controller and warns on others.
        /// </summary>
        public void SetFloat(string name, float value) => floats[name] = value;
        public float GetFloat(string name) => floats.TryGetValue(name, out float v) ? v : 0;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        bool playing;
        float startedAt;
        public bool isPlaying => playing && clip != null && Time.time - startedAt < clip.length;
        public void Play() { playing = true; startedAt = Time.time; }
        public void Stop() => playing = false;
        public void Pause() => playing = false;
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        float aspect => (float)Screen.width / Screen.height;
        /// <summary>
        /// The camera is always treated as orthographic and unrotated, with the aspect taken from
        /// the full screen; Unity also handles perspective cameras, rotation and viewport rects.
        /// </summary>
        public Vector3 WorldToViewportPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3((p.x - c.x) / (2 * orthographicSize * aspect) + 0.5f, (p.y - c.y) / (2 * orthographicSize) + 0.5f, p.z - c.z);
        }
        public Vector3 ViewportToWorldPoint(Vector3 v)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (v.x - 0.5f) * 2 * orthographicSize * aspect, c.y + (v.y - 0.5f) * 2 * orthographicSize, c.z + v.z);
        }
        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 v = WorldToViewportPoint(p);
            return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z);
        }
        public Vector3 ScreenToViewportPoint(Vector3 p) => new Vector3(p.x / Screen.width, p.y / Screen.height, p.z);
    }
}
