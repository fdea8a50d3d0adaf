// Stand-in for the Unity engine (UnityEngine, UnityEngine.SceneManagement): only the members that the
// scripts call, and what the example host needs to run them. Nothing is rendered; what the player
// would see change is printed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using StbImageWriteSharp;

namespace UnityEngine
{
    public class Object
    {
        static readonly List<Object> live = new List<Object>();
        bool destroyed;
        public string name;

        public Object() { live.Add(this); }

        public static void Destroy(Object obj)
        {
            obj.destroyed = true;
            live.Remove(obj);
            if (obj is GameObject gameObject)
                foreach (var component in gameObject.components) Destroy(component);
        }

        // Nothing is unloaded here, so every object outlives a scene load.
        public static void DontDestroyOnLoad(Object target) { }

        public static Object[] FindObjectsOfType(Type type) => live.Where(type.IsInstanceOfType).ToArray();

        public static Object FindObjectOfType(Type type) => FindObjectsOfType(type).FirstOrDefault();

        // As in Unity, a destroyed object equals null.
        public static bool operator ==(Object a, Object b) =>
            a is null || a.destroyed ? b is null || b.destroyed : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => base.Equals(other);
        public override int GetHashCode() => base.GetHashCode();
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public bool activeSelf = true;

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this, name = name };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public void SetActive(bool value)
        {
            if (value != activeSelf) Console.WriteLine(name + (value ? " shown" : " hidden"));
            activeSelf = value;
        }

        // Calls the method of that name, private ones too, on each script of this object that has it.
        public void SendMessage(string methodName, object value = null)
        {
            foreach (var component in components.ToArray())
                component.GetType()
                    .GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    ?.Invoke(component, value == null ? null : new[] { value });
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        public static void print(object message) => Console.WriteLine(message);
    }

    public class Transform : Component
    {
        public Vector3 localScale = new Vector3(1, 1, 1);
    }

    public class RectTransform : Transform
    {
        public Vector3 localEulerAngles;
    }

    public record struct Vector2(float x, float y)
    {
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
    }

    public record struct Vector3(float x, float y, float z);

    public record struct Color(float r, float g, float b, float a = 1);

    public record struct Rect(float x, float y, float width, float height);

    public record struct Keyframe(float time, float value);

    public class AnimationCurve
    {
        readonly Keyframe[] keys;

        public AnimationCurve(params Keyframe[] keys) { this.keys = keys; }

        // Eases from key to key (flat tangents) and holds the first and last values outside them.
        public float Evaluate(float time)
        {
            if (time <= keys[0].time) return keys[0].value;
            for (int i = 1; i < keys.Length; i++)
            {
                if (time >= keys[i].time) continue;
                float s = (time - keys[i - 1].time) / (keys[i].time - keys[i - 1].time);
                return keys[i - 1].value + (keys[i].value - keys[i - 1].value) * s * s * (3 - 2 * s);
            }
            return keys[^1].value;
        }
    }

    public static class Time
    {
        // Set by the host for each frame.
        public static float deltaTime;
    }

    public static class Screen
    {
        public static int width = 1080, height = 1920;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static event Action quitting;

        // The app's own data folder, which the engine makes: "data" under the working folder here.
        public static string persistentDataPath => Directory.CreateDirectory("data").FullName;

        public static void OpenURL(string url) => Console.WriteLine("page opened: " + url);

        public static void Quit()
        {
            Console.WriteLine("app quits");
            quitting?.Invoke();
        }
    }

    public static class GUI
    {
        // Where the player touches the screen during this frame, if anywhere; set by the host.
        public static Vector2? touch;

        public static bool Button(Rect position, string text) =>
            touch is Vector2 t && t.x >= position.x && t.x < position.x + position.width
                && t.y >= position.y && t.y < position.y + position.height;
    }

    public class Texture : Object
    {
        public int width, height;
    }

    public class Texture2D : Texture
    {
        Color[] pixels;

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        public void SetPixels(Color[] colors) => pixels = colors;

        public void Apply() { }

        // Unity's rows run bottom up and a PNG's top down, so the rows are written in reverse.
        public byte[] EncodeToPNG()
        {
            static byte ToByte(float v) => (byte)(Math.Clamp(v, 0f, 1f) * 255 + 0.5f);
            var data = new byte[width * height * 4];
            for (int y = 0; y < height; y++)
                for (int x = 0; x < width; x++)
                {
                    var c = pixels[(height - 1 - y) * width + x];
                    int i = (y * width + x) * 4;
                    (data[i], data[i + 1], data[i + 2], data[i + 3]) = (ToByte(c.r), ToByte(c.g), ToByte(c.b), ToByte(c.a));
                }
            var png = new MemoryStream();
            new ImageWriter().WritePng(data, width, height, ColorComponents.RedGreenBlueAlpha, png);
            return png.ToArray();
        }
    }

    public class SerializeField : Attribute { }

    public class HideInInspector : Attribute { }

    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max) { }
    }
}

namespace UnityEngine.SceneManagement
{
    // There are no scenes to load here: the index is printed, and nothing is unloaded.
    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex) => Console.WriteLine("scene " + sceneBuildIndex + " loaded");
    }
}
