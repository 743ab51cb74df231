// A plain stand-in for the Unity engine, which is not here: only the members that the game calls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector3(float x, float y, float z = 0)
    {
        public float x = x, y = y, z = z;
    }

    public class Transform
    {
        public Vector3 localScale = new Vector3(1, 1, 1);
    }

    public class GameObject
    {
        internal static List<GameObject> _scene = new();
        internal List<Component> _components = new();
        public string tag;
        public bool activeSelf = true;
        public Transform transform = new();

        public GameObject(string tag = null)
        {
            this.tag = tag;
            _scene.Add(this);
        }

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            _components.Add(component);
            return component;
        }

        public T GetComponent<T>() => _components.OfType<T>().FirstOrDefault();

        /// <summary>
        /// Any tag string is accepted and an unmatched one gives null, unlike Unity, which throws
        /// for a tag that is not defined.
        /// </summary>
        public static GameObject FindWithTag(string tag) => _scene.Find(o => o.activeSelf && o.tag == tag);

        /// <summary>
        /// With no receiver nothing happens, unlike Unity, which by default logs an error.
        /// </summary>
        public void SendMessage(string name) => _components.ToList().ForEach(c => c._Call(name));
    }

    public class Component
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        internal void _Call(string name) => GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
    }

    public class AudioSource : Component
    {
    }

    public class MonoBehaviour : Component
    {
        internal bool _awake;

        public void Invoke(string name, float delay) => InvokeRepeating(name, delay, 0);

        public bool IsInvoking(string name) => Time._queued.Exists(c => c.target == this && c.name == name);

        public void InvokeRepeating(string name, float delay, float rate) => Time._queued.Add(new Time.Call { target = this, name = name, at = Time._now + delay, rate = rate });
    }

    public static class Time
    {
        internal class Call
        {
            public MonoBehaviour target;
            public string name;
            public double at, rate;
        }

        internal static List<Call> _queued = new();
        internal static double _now;
        public static float deltaTime;

        // Stand-in only: one frame of the engine's loop.
        public static void Step(float seconds)
        {
            _now += seconds;
            deltaTime = seconds;
            var active = GameObject._scene.FindAll(o => o.activeSelf);
            foreach (var behaviour in active.SelectMany(o => o._components).OfType<MonoBehaviour>().Where(b => !b._awake).ToArray())
            {
                behaviour._awake = true;
                behaviour._Call("Awake");
            }
            foreach (var o in active)
            {
                o.SendMessage("Update");
            }
            foreach (var call in _queued.ToArray())
            {
                for (; call.at <= _now + 1e-4; call.at += call.rate)
                {
                    call.target._Call(call.name);
                    if (call.rate <= 0)
                    {
                        _queued.Remove(call);
                        break;
                    }
                }
            }
        }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, int> _ints = new();
        /// <summary>
        /// Values live in memory only, unlike Unity, which keeps them between runs.
        /// </summary>
        public static int GetInt(string key) => _ints.GetValueOrDefault(key);
        public static void SetInt(string key, int value) => _ints[key] = value;
    }
}

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public float fillAmount = 1;
    }

    public class Text : Component
    {
        public string text;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // Stand-in only: builds the named scene's objects.
        public static Action<string> sceneBuilder;

        public static void LoadScene(string name)
        {
            // The new scene is built at once, unlike Unity, which finishes a LoadScene in the next
            // frame.
            GameObject._scene.Clear();
            Time._queued.Clear();
            sceneBuilder(name);
        }
    }
}
