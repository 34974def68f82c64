// A plain stand-in for the Unity engine, which can't be had here and is not rebuilt: only what the
// scripts and the start call. Objects are boxes of their localScale; a rotation keeps its Euler angles.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
    public class Object {
        internal const BindingFlags Every = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        public string name;
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation, Transform parent = null) {
            // Unlike Unity, the copy keeps the original's name with no "(Clone)", and child
            // objects are not copied.
            var copy = (GameObject)original.MemberwiseClone();
            var map = new Dictionary<object, object> { [original] = copy };
            copy.components = original.components.Select(c => (Component)(map[c] = c.MemberwiseClone())).ToList();
            foreach (var c in copy.components) {
                foreach (var f in c.GetType().GetFields(Every)) {
                    if (f.GetValue(c) is object v && map.ContainsKey(v)) f.SetValue(c, map[v]);
                }
            }
            (copy.transform.parent, copy.transform.position, copy.transform.rotation) = (parent, position, rotation);
            GameObject.scene.Add(copy);
            return copy;
        }
        /// <summary>
        /// Removes at once, where Unity destroys only after the current Update loop.
        /// </summary>
        public static void Destroy(GameObject obj) {
            GameObject.scene.Remove(obj);
            foreach (var child in GameObject.scene.Where(o => o.transform.parent == obj.transform).ToList()) Destroy(child);
        }
    }

    public class GameObject : Object {
        public static List<GameObject> scene = new();
        public string tag;
        public int layer;
        public bool activeSelf = true;
        public List<Component> components = new();
        public GameObject(string name) {
            this.name = name;
            AddComponent<Transform>();
            scene.Add(this);
        }
        public Transform transform => (Transform)components[0];
        public void SetActive(bool value) => activeSelf = value;
        public T AddComponent<T>() where T : Component, new() {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public static GameObject FindGameObjectWithTag(string tag) => scene.FirstOrDefault(o => o.activeSelf && o.tag == tag);
    }

    public class Component : Object {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
    }

    public class MonoBehaviour : Component {
        internal bool started;
    }

    public class Transform : Component {
        public Vector3 localPosition, localScale = new Vector3(1, 1, 1);
        public Quaternion rotation;
        public Transform parent;
        public Vector3 position {
            // Adds only the parent's position; Unity's also applies the parent's rotation and
            // scale.
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }
        public Vector3 forward => rotation * new Vector3(0, 0, 1);
        public Vector3 up => rotation * new Vector3(0, 1, 0);
        public void LookAt(Vector3 worldPosition) {
            var d = worldPosition - position;
            rotation = Quaternion.Euler(-MathF.Atan2(d.y, MathF.Sqrt(d.x * d.x + d.z * d.z)) * 180 / MathF.PI, MathF.Atan2(d.x, d.z) * 180 / MathF.PI, 0);
        }
        public void Translate(Vector3 translation) => position += rotation * translation;
        // From this box grown by size to p.
        internal float Gap(Vector3 p, Vector3 size) {
            var d = p - position;
            var half = (localScale + size) * .5f;
            float Out(float a, float h) => MathF.Max(MathF.Abs(a) - h, 0);
            var g = new Vector3(Out(d.x, half.x), Out(d.y, half.y), Out(d.z, half.z));
            return MathF.Sqrt(g.x * g.x + g.y * g.y + g.z * g.z);
        }
    }

    public class CharacterController : Component {
        /// <summary>
        /// Moves by the whole motion with no collision, unlike Unity's CharacterController.
        /// </summary>
        public void Move(Vector3 motion) => transform.position += motion;
    }

    public class Collision {
        public GameObject gameObject;
    }

    public struct Vector3 {
        public float x, y, z;
        public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public override string ToString() => $"({x:F1}, {y:F1}, {z:F1})";
    }

    public struct Quaternion {
        public Vector3 eulerAngles;
        public static Quaternion identity => default;
        public Quaternion normalized => this;
        public static Quaternion Euler(float x, float y, float z) => new Quaternion { eulerAngles = new Vector3(x, y, z) };
        // Turns about z, then x, then y.
        public static Vector3 operator *(Quaternion rotation, Vector3 v) {
            var e = rotation.eulerAngles * (MathF.PI / 180);
            (v.x, v.y) = Turn(v.x, v.y, e.z);
            (v.y, v.z) = Turn(v.y, v.z, e.x);
            (v.z, v.x) = Turn(v.z, v.x, e.y);
            return v;
        }
        static (float, float) Turn(float a, float b, float angle) => (a * MathF.Cos(angle) - b * MathF.Sin(angle), a * MathF.Sin(angle) + b * MathF.Cos(angle));
    }

    public struct LayerMask {
        public int value;
        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int value) => new LayerMask { value = value };
    }

    public static class Physics {
        public static bool CheckSphere(Vector3 position, float radius, int layerMask = -1) =>
            GameObject.scene.Any(o => o.activeSelf && (layerMask & 1 << o.layer) != 0 && o.transform.Gap(position, default) <= radius);
    }

    public static class Time {
        /// <summary>
        /// Fixed, where Unity measures each frame.
        /// </summary>
        public static float deltaTime = .02f;
    }

    public enum KeyCode { Space, Escape, Mouse0 }

    public static class Input {
        public static HashSet<KeyCode> keys = new();
        public static Dictionary<string, float> axes = new();
        public static bool GetKeyDown(KeyCode key) => keys.Contains(key);
        /// <summary>
        /// Same test as GetKeyDown; Unity's is true only on the frame the key is released.
        /// </summary>
        public static bool GetKeyUp(KeyCode key) => keys.Contains(key);
        public static float GetAxisRaw(string axisName) => axes.GetValueOrDefault(axisName);
        public static bool GetButton(string buttonName) => GetAxisRaw(buttonName) != 0;
    }

    public enum CursorLockMode { None, Locked }

    public static class Cursor {
        public static CursorLockMode lockState;
        public static bool visible = true;
    }

    public static class Application {
        public static bool isPlaying = true;
        /// <summary>
        /// Only clears isPlaying, which ends Program's loop, where Unity shuts the player down.
        /// </summary>
        public static void Quit() => isPlaying = false;
    }

    public static class Random {
        static System.Random random = new();
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class Mathf {
        public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
    }

    public static class Debug {
        public static void Log(object message) => Console.WriteLine(message);
    }
}

namespace UnityEngine.SceneManagement {
    public struct Scene {
        public string name;
        public int buildIndex;
    }

    public static class SceneManager {
        // In build order, each with what makes its objects.
        public static List<(string name, Action make)> scenes;
        static int active, next = -1;
        public static Scene GetActiveScene() => new Scene { name = scenes[active].name, buildIndex = active };
        public static void LoadScene(int sceneBuildIndex) => next = sceneBuildIndex;
        public static void LoadScene(string sceneName) => next = scenes.FindIndex(s => s.name == sceneName);

        // One frame: Starts, then Updates, then collisions, then a scene asked for.
        public static void Frame() {
            var live = GameObject.scene.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (var b in live.Where(b => !b.started)) {
                b.started = true;
                Send(b, "Start");
            }
            foreach (var b in live) Send(b, "Update");
            // Sends OnCollisionEnter on each frame an overlap lasts and needs no collider or
            // rigidbody, where Unity sends it only as contact begins.
            foreach (var b in live.Where(b => b.GetType().GetMethod("OnCollisionEnter", Object.Every) != null)) {
                foreach (var o in GameObject.scene.Where(o => o.activeSelf && o != b.gameObject && o.transform.Gap(b.transform.position, b.transform.localScale) <= 0).ToList()) {
                    Send(b, "OnCollisionEnter", new Collision { gameObject = o });
                }
            }
            Input.keys.Clear();
            Input.axes.Clear();
            if (next < 0) return;
            GameObject.scene.Clear();
            active = next;
            next = -1;
            scenes[active].make();
        }
        static void Send(MonoBehaviour b, string message, params object[] args) => b.GetType().GetMethod(message, Object.Every)?.Invoke(b, args);
    }
}

namespace UnityEngine.UI {
    public class Text : Component {
        public string text;
    }
}
