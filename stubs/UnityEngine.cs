// Stand-in for the Unity engine (UnityEngine and UnityEngine.UI): not the engine. It holds only the members that the
// game's scripts call, one loaded scene of GameObjects, and the player loop (PlayerLoop) that the host drives frame by
// frame. No rendering, physics, input or sound: the host sets velocities and sends the trigger calls itself.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 right => new Vector3(1, 0, 0);
        public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
    }

    // This stand-in keeps a rotation as its Euler angles in degrees, applied z, then x, then y, as the engine does.
    public struct Quaternion
    {
        public Vector3 eulerAngles;

        public static Quaternion Euler(float x, float y, float z) => new Quaternion { eulerAngles = new Vector3(x, y, z) };

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            double a = q.eulerAngles.x * Math.PI / 180, b = q.eulerAngles.y * Math.PI / 180, c = q.eulerAngles.z * Math.PI / 180;
            double x = v.x * Math.Cos(c) - v.y * Math.Sin(c), y = v.x * Math.Sin(c) + v.y * Math.Cos(c), z = v.z;
            double y2 = y * Math.Cos(a) - z * Math.Sin(a), z2 = y * Math.Sin(a) + z * Math.Cos(a);
            return new Vector3((float)(x * Math.Cos(b) + z2 * Math.Sin(b)), (float)y2, (float)(z2 * Math.Cos(b) - x * Math.Sin(b)));
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color red => new Color(1, 0, 0);
        public static Color green => new Color(0, 1, 0);
    }

    public static class Mathf
    {
        public static float Abs(float f) => Math.Abs(f);
    }

    public static class Random
    {
        static readonly System.Random rastgele = new System.Random();

        public static int Range(int min, int max) => rastgele.Next(min, max);
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime;
        internal static double zaman;
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class Object
    {
        public string name;

        // Clones the GameObject that holds original, with its components, into the loaded scene, and returns the
        // clone's part of original's type. Awake runs on the clone's behaviours if it is active.
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject kaynak = original as GameObject ?? ((Component)(Object)original).gameObject;
            GameObject kopya = new GameObject(kaynak.name + "(Clone)") { tag = kaynak.tag };
            kopya.SetActive(kaynak.activeSelf);
            kopya.components.Clear();
            foreach (Component c in kaynak.components)
            {
                Component k = c.Klonla();
                k.gameObject = kopya;
                kopya.components.Add(k);
            }
            kopya.transform = (Transform)kopya.components[0];
            kopya.transform.parent = null;
            kopya.transform.position = position;
            kopya.transform.rotation = rotation;
            PlayerLoop.Uyandir(new[] { kopya });
            return original is GameObject ? (T)(Object)kopya : (T)(Object)kopya.components[kaynak.components.IndexOf((Component)(Object)original)];
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        internal List<Component> components = new List<Component>();
        bool aktif = true;

        // A new GameObject belongs to the loaded scene, as in the engine.
        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            PlayerLoop.scene.Add(this);
        }

        public bool activeSelf => aktif;
        public bool activeInHierarchy => aktif && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            aktif = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public static GameObject Find(string name) => PlayerLoop.scene.FirstOrDefault(g => g.name == name && g.activeInHierarchy);

        public static GameObject FindGameObjectWithTag(string tag) => PlayerLoop.scene.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);

        public void SendMessage(string methodName, object value)
        {
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
            {
                b.Cagir(methodName, value);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal Component Klonla() => (Component)MemberwiseClone();
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;
        public Transform parent;

        public Vector3 right => rotation * Vector3.right;

        public void LookAt(Transform target)
        {
            Vector3 d = target.position - position;
            float yaw = (float)(Math.Atan2(d.x, d.z) * 180 / Math.PI);
            float pitch = (float)(-Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z)) * 180 / Math.PI);
            rotation = Quaternion.Euler(pitch, yaw, 0);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool uyandi, basladi;

        // Runs the named coroutine at once up to its first yield, then from the player loop.
        public void StartCoroutine(string methodName)
        {
            PlayerLoop.Ilerlet(new PlayerLoop.Rutin { adim = (IEnumerator)Cagir(methodName, null) });
        }

        // The engine calls a script's messages (Awake, Start, Update, OnTriggerEnter...) by name, private or public.
        internal object Cagir(string ad, object deger)
        {
            MethodInfo m = GetType().GetMethod(ad, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null)
            {
                return null;
            }
            return m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { deger }, null);
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
    }

    public class Collider : Component
    {
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1;

        // No sound device here.
        public void PlayOneShot(AudioClip clip)
        {
        }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public static class Application
    {
        public static int loadedLevel;
        internal static int? yuklenecek;

        // As in the engine, the load takes place at the end of the frame.
        public static void LoadLevel(int index)
        {
            yuklenecek = index;
        }
    }

    // The host's side of the stand-in: the scenes it registers by build index, the loaded scene, and the frames.
    public static class PlayerLoop
    {
        public static Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        public static List<GameObject> scene = new List<GameObject>();
        static List<Rutin> rutinler = new List<Rutin>();

        internal class Rutin
        {
            public IEnumerator adim;
            public double uyanis;
        }

        static List<MonoBehaviour> Davranislar(IEnumerable<GameObject> objeler) =>
            objeler.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();

        internal static void Uyandir(IEnumerable<GameObject> objeler)
        {
            foreach (MonoBehaviour b in Davranislar(objeler).Where(b => !b.uyandi))
            {
                b.uyandi = true;
                b.Cagir("Awake", null);
            }
        }

        internal static void Ilerlet(Rutin r)
        {
            rutinler.Remove(r);
            if (r.adim.MoveNext())
            {
                r.uyanis = Time.zaman + ((r.adim.Current as WaitForSeconds)?.seconds ?? 0);
                rutinler.Add(r);
            }
        }

        // One frame: Start for behaviours new to it, Update on enabled behaviours of active objects, the coroutines
        // that are due, then the end of the frame.
        public static void Frame(float dt)
        {
            Time.deltaTime = dt * Time.timeScale;
            Time.zaman += Time.deltaTime;
            Uyandir(scene);
            List<MonoBehaviour> davranislar = Davranislar(scene).Where(b => b.enabled).ToList();
            foreach (MonoBehaviour b in davranislar.Where(b => !b.basladi))
            {
                b.basladi = true;
                b.Cagir("Start", null);
            }
            foreach (MonoBehaviour b in davranislar)
            {
                b.Cagir("Update", null);
            }
            foreach (Rutin r in rutinler.Where(r => r.uyanis <= Time.zaman + 1e-6).ToList())
            {
                Ilerlet(r);
            }
            EndOfFrame();
        }

        // A level asked for with Application.LoadLevel is loaded here: the scene is destroyed, the registered builder
        // makes the new one, and its active behaviours wake. Static fields are kept.
        public static void EndOfFrame()
        {
            if (Application.yuklenecek is int index)
            {
                Application.yuklenecek = null;
                scene.Clear();
                rutinler.Clear();
                Application.loadedLevel = index;
                scenes[index]();
                Uyandir(scene);
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Color color;
    }

    public class Text : Behaviour
    {
        public string text = string.Empty;
        public Color color;
    }
}
