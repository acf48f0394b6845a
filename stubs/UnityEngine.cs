// A plain stand-in for the Unity engine, not Unity: what src/scripts call, and the engine's own part.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class CreateAssetMenuAttribute : Attribute
    {
    }

    public class ScriptableObject
    {
    }

    public class GameObject
    {
        public static List<GameObject> all = new();
        public List<Component> components = new();
        public string tag = "Untagged";
        public bool activeSelf = true;
        public Transform transform;

        public GameObject()
        {
            transform = AddComponent<Transform>();
            all.Add(this);
        }

        public void SetActive(bool value) => activeSelf = value;
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public static GameObject[] FindGameObjectsWithTag(string tag) => all.Where(o => o.activeSelf && o.tag == tag).ToArray();

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T { gameObject = this };
            components.Add(c);
            return c;
        }
    }

    public class Component
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public bool CompareTag(string t) => tag == t;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public static implicit operator bool(Component c) => c != null;
    }

    public class MonoBehaviour : Component
    {
    }

    public class Transform : Component
    {
        Transform parentTransform;
        Vector3 offset;
        public Vector3 eulerAngles;
        public Quaternion rotation;
        public Vector3 right => new(eulerAngles.y == 180 ? -1 : 1, 0, 0);

        // A child turns with its parent, which turns only about y, by 0 or 180.
        public Vector3 position
        {
            get => parentTransform ? parentTransform.position + parentTransform.Turn(offset) : offset;
            set => offset = parentTransform ? parentTransform.Turn(value - parentTransform.position) : value;
        }

        Vector3 Turn(Vector3 v) => new(v.x * right.x, v.y, v.z * right.x);

        public Transform parent
        {
            get => parentTransform;
            set => (parentTransform, position) = (value, position);
        }
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) => (this.x, this.y) = (x, y);
        public static implicit operator Vector2(Vector3 v) => new(v.x, v.y);
        public static implicit operator Vector3(Vector2 v) => new(v.x, v.y, 0);
    }

    public struct Vector3
    {
        public float x, y, z;
        public static Vector3 zero => new(0, 0, 0);
        public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
        public static Vector3 operator *(Vector3 a, float f) => new(a.x * f, a.y * f, a.z * f);

        /// <summary>
        /// A straight ease of deltaTime/smoothTime per step rather than Unity's damped spring, and
        /// the incoming velocity is ignored, only written.
        /// </summary>
        public static Vector3 SmoothDamp(Vector3 current, Vector3 target, ref Vector3 velocity, float smoothTime)
        {
            Vector3 next = current + (target - current) * MathF.Min(1, Time.deltaTime / smoothTime);
            velocity = (next - current) * (1 / Time.deltaTime);
            return next;
        }
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public Quaternion(float x, float y, float z, float w) => (this.x, this.y, this.z, this.w) = (x, y, z, w);
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public bool isKinematic;
        public void AddForce(Vector2 force) => velocity = (Vector3)velocity + (Vector3)force * Time.deltaTime;
    }

    public class Collider2D : Component
    {
        public bool isTrigger;
        public Vector2 size = new(1, 1);
        public Vector3 min => transform.position - (Vector3)size * 0.5f;
        public Vector3 max => transform.position + (Vector3)size * 0.5f;

        public bool Overlaps(Vector2 low, Vector2 high) => min.x < high.x && low.x < max.x && min.y < high.y && low.y < max.y;
    }

    public class BoxCollider2D : Collider2D
    {
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
    }

    public static class Physics2D
    {
        public static Collider2D OverlapArea(Vector2 low, Vector2 high) => Engine.Active<Collider2D>().FirstOrDefault(c => c.Overlaps(low, high));

        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance)
        {
            RaycastHit2D hit = new();
            for (Vector3 p = origin; !hit.collider && distance >= 0; p = p + (Vector3)direction * 0.01f, distance -= 0.01f)
            {
                hit.collider = OverlapArea(p, p);
            }
            return hit;
        }
    }

    public enum KeyCode
    {
        A, E, T
    }

    public static class Input
    {
        public static HashSet<string> pressed = new();
        public static Dictionary<string, float> axes = new();
        public static bool GetKey(KeyCode key) => pressed.Contains(key.ToString());
        /// <summary>
        /// True in every frame the key is listed, not only the first as in Unity, so a line with *N
        /// fires it N times; GetButtonDown and GetMouseButtonUp below do the same.
        /// </summary>
        public static bool GetKeyDown(KeyCode key) => GetKey(key);
        public static bool GetButtonDown(string name) => pressed.Contains(name);
        public static bool GetMouseButtonUp(int button) => pressed.Contains("Mouse" + button);
        /// <summary>
        /// Gives the raw value, or 0 when unset; Unity smooths keyboard axes and throws for an axis
        /// missing from its input settings.
        /// </summary>
        public static float GetAxis(string name) => axes.GetValueOrDefault(name);
    }

    public class Animator : Component
    {
        public Dictionary<string, object> values = new();
        public void SetFloat(string name, float value) => values[name] = value;
        public void SetBool(string name, bool value) => values[name] = value;
    }

    public class SpriteRenderer : Component
    {
    }

    public static class Time
    {
        public static float deltaTime = 0.02f;
    }

    public static class Mathf
    {
        public static float Abs(float f) => MathF.Abs(f);
    }

    public static class Random
    {
        static System.Random random = new();
        public static float Range(float min, float max) => min + random.NextSingle() * (max - min);

        public static Vector3 insideUnitSphere
        {
            get
            {
                Vector3 v = new Vector3(Range(-1, 1), Range(-1, 1), Range(-1, 1));
                return v.x * v.x + v.y * v.y + v.z * v.z > 1 ? insideUnitSphere : v;
            }
        }
    }

    // The frame loop.
    public static class Engine
    {
        static HashSet<MonoBehaviour> started = new();
        static HashSet<(Collider2D, Collider2D)> touching = new();

        public static void Clear()
        {
            GameObject.all.Clear();
            started.Clear();
            touching.Clear();
            SceneManagement.SceneManager.sceneToLoad = null;
        }

        public static List<T> Active<T>() => GameObject.all.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<T>()).ToList();

        static void Send(IEnumerable<MonoBehaviour> scripts, string message, params object[] args)
        {
            foreach (MonoBehaviour s in scripts.Where(s => s.gameObject.activeSelf))
            {
                s.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(s, args);
            }
        }

        public static void Frame()
        {
            List<MonoBehaviour> fresh = Active<MonoBehaviour>().Where(started.Add).ToList();
            Send(fresh, "Awake");
            Send(fresh, "Start");
            Send(Active<MonoBehaviour>(), "FixedUpdate");
            // Bodies only move by their velocity: unlike Unity there is no gravity, no mass and no
            // blocking by solid colliders.
            foreach (Rigidbody2D rb in Active<Rigidbody2D>().Where(rb => !rb.isKinematic))
            {
                rb.transform.position = rb.transform.position + (Vector3)rb.velocity * Time.deltaTime;
            }
            List<Collider2D> colliders = Active<Collider2D>();
            // Any pair with a trigger counts, with or without a Rigidbody2D, which Unity requires
            // on one side.
            HashSet<(Collider2D, Collider2D)> now = (from a in colliders from b in colliders
                where a.gameObject != b.gameObject && (a.isTrigger || b.isTrigger) && a.Overlaps(b.min, b.max) select (a, b)).ToHashSet();
            foreach ((Collider2D a, Collider2D b) in now.Except(touching).Concat(touching.Except(now)))
            {
                Send(a.gameObject.components.OfType<MonoBehaviour>(), now.Contains((a, b)) ? "OnTriggerEnter2D" : "OnTriggerExit2D", b);
            }
            touching = now;
            Send(Active<MonoBehaviour>(), "Update");
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static string sceneToLoad;
        /// <summary>
        /// Only records the name; nothing is unloaded until Program rebuilds, whereas Unity
        /// replaces the scene itself.
        /// </summary>
        public static void LoadScene(string name) => sceneToLoad = name;
    }
}
