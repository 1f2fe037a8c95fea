// A plain stand-in for Unity's engine, not the engine: only the members the game's scripts call, plus
// what the host in example/ needs to drive them. There is no physics, rendering or audio here.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        /// <summary>Set by DontDestroyOnLoad: the host keeps this object when it loads a scene.</summary>
        public bool keptOnLoad { get; private set; }

        public static void DontDestroyOnLoad(Object target)
        {
            target.keptOnLoad = true;
        }
    }

    public class GameObject : Object
    {
        readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
        }

        public Transform transform { get; }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (var component in components)
            {
                if (component is T found)
                    return found;
            }
            return null;
        }

        /// <summary>
        /// Calls the named method, public or not, on each component that has it, passing value only
        /// where the method takes a parameter.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (var component in components.ToArray())
            {
                var method = component.GetType().GetMethod(methodName,
                    BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                method?.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public static void print(object message) => Console.WriteLine(message);
    }

    public class Transform : Component
    {
        public Vector3 position { get; set; }

        /// <summary>Moves by the given amounts; nothing is rotated here, so local axes are the world's.</summary>
        public void Translate(float x, float y, float z) =>
            position = new Vector3(position.x + x, position.y + y, position.z + z);
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public class Renderer : Component
    {
        public Material material { get; set; }
    }

    /// <summary>Art is a named blank placeholder.</summary>
    public class Material : Object { }

    public class Texture : Object { }

    public class Texture2D : Texture { }

    public class Collider : Component { }

    /// <summary>No sound device: Play only records that it played.</summary>
    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
    }

    public class Canvas : Behaviour { }

    public static class GUI
    {
        /// <summary>What Box drew in this frame; the host clears it when a frame starts.</summary>
        public static readonly List<(Rect position, Texture image)> drawn = new List<(Rect, Texture)>();

        public static void Box(Rect position, Texture image, GUIStyle style) => drawn.Add((position, image));
    }

    public class GUIStyle
    {
        public static GUIStyle none { get; } = new GUIStyle();
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }

    /// <summary>A fixed size: there is no window.</summary>
    public static class Screen
    {
        public static int width => 1280;
        public static int height => 720;
    }

    public static class Time
    {
        /// <summary>Set by the host for each frame.</summary>
        public static float deltaTime { get; set; }
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        /// <summary>The keys the host holds down, by Unity's lower-case key names.</summary>
        public static readonly HashSet<string> held = new HashSet<string>();

        public static bool GetKey(string name) => held.Contains(name);

        public static bool GetKey(KeyCode key) => held.Contains(key.ToString().ToLowerInvariant());
    }

    public static class Application
    {
        public static int targetFrameRate { get; set; } = -1;

        /// <summary>The active scene's build index.</summary>
        public static int loadedLevel => SceneManager.GetActiveScene().buildIndex;

        /// <summary>Set by Quit; the host ends when it sees it.</summary>
        public static bool hasQuit { get; set; }

        public static void Quit() => hasQuit = true;
    }
}
