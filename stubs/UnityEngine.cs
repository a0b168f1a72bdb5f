// A plain stand-in for the Unity engine, its UI Text and UNet: the members src/ calls and the state the host sets.
using System;
using System.Collections.Generic;
using System.Linq;
using N = System.Numerics;

namespace UnityEngine {
    public struct Vector3 {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero => default;
        public static Vector3 forward => N.Vector3.UnitZ;
        public static Vector3 operator +(Vector3 a, Vector3 b) => (N.Vector3)a + (N.Vector3)b;
        public static Vector3 operator *(Vector3 a, float f) => (N.Vector3)a * f;
        public static implicit operator N.Vector3(Vector3 v) => new N.Vector3(v.x, v.y, v.z);
        public static implicit operator Vector3(N.Vector3 v) => new Vector3(v.X, v.Y, v.Z);
    }

    public struct Quaternion {
        internal N.Quaternion q;
        public static Quaternion Euler(Vector3 d) => new Quaternion { q = N.Quaternion.CreateFromYawPitchRoll(d.y * MathF.PI / 180, d.x * MathF.PI / 180, d.z * MathF.PI / 180) };
    }

    public static class Random { public static int Range(int min, int max) => System.Random.Shared.Next(min, max); }

    public static class Debug { public static void Log(object message) => Console.WriteLine(message); }

    public static class Input {
        public static Dictionary<string, float> axes = new Dictionary<string, float>(), before = axes;
        public static float GetAxis(string name) => axes.GetValueOrDefault(name);
        public static bool GetButton(string name) => GetAxis(name) != 0;
        public static bool GetButtonDown(string name) => GetButton(name) && !before.ContainsKey(name);
        public static bool GetButtonUp(string name) => !GetButton(name) && before.ContainsKey(name);
    }

    public class GameObject {
        public static List<GameObject> scene = new List<GameObject>();
        public string name;
        public Transform transform;
        public bool activeSelf = true;
        private List<Component> components = new List<Component>();
        public GameObject(string name) { this.name = name; transform = AddComponent<Transform>(); scene.Add(this); }
        public void SetActive(bool value) => activeSelf = value;
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T AddComponent<T>() where T : Component, new() { var c = new T { gameObject = this }; components.Add(c); return c; }
        public static GameObject Find(string name) => scene.Find(g => g.name == name);
    }

    public class Component {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        /// <summary>
        /// Unlike Unity, which clones the components and children and adds "(Clone)" to the name,
        /// this gives an empty object with the same name.
        /// </summary>
        public static GameObject Instantiate(GameObject original) => new GameObject(original.name);
    }

    public class Transform : Component {
        public Vector3 position;
        public Quaternion rotation = Quaternion.Euler(Vector3.zero);
        public Transform parent;
        public Vector3 up => Turn(N.Vector3.UnitY);
        public Vector3 right => Turn(N.Vector3.UnitX);
        public Vector3 forward => Turn(N.Vector3.UnitZ);
        private Vector3 Turn(N.Vector3 v) => N.Vector3.Transform(v, rotation.q);
        public Transform Find(string name) => GameObject.scene.Find(g => g.transform.parent == this && g.name == name)?.transform;
        public void RotateAround(Vector3 point, Vector3 axis, float angle) {
            var turn = N.Quaternion.CreateFromAxisAngle(axis, angle * MathF.PI / 180);
            position = (N.Vector3)point + N.Vector3.Transform((N.Vector3)position - point, turn);
            rotation.q = turn * rotation.q;
        }
    }

    /// <summary>
    /// Nothing moves these bodies as Unity's physics would; Host.Frame applies velocity to position
    /// itself.
    /// </summary>
    public class Rigidbody : Component { public Vector3 velocity, angularVelocity; }

    public class Animation : Component { public bool isPlaying; public void Play() => isPlaying = true; public void Stop() => isPlaying = false; }

    public class AudioSource : Component { public float pitch = 1; }
}

namespace UnityEngine.UI { public class Text : Component { public string text; } }

namespace UnityEngine.Networking {
    public class ServerCallbackAttribute : Attribute { }

    /// <summary>
    /// Always true here, whereas Unity reports true only on a server.
    /// </summary>
    public class NetworkBehaviour : Component { public bool isLocalPlayer; public bool isServer => true; }

    public static class NetworkServer {
        public static List<GameObject> spawned = new List<GameObject>();
        /// <summary>
        /// Only records the object, with no network sync as in UNet.
        /// </summary>
        public static void Spawn(GameObject obj) => spawned.Add(obj);
    }
}
