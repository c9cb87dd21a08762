// A plain stand-in for the Unity engine, the host of the game's scripts: only what the scripts and the start
// call. It has one scene and draws nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class SerializeFieldAttribute : Attribute { }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Time
    {
        public static float timeScale = 1f;
    }

    public class GameObject
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        private readonly List<MonoBehaviour> components = new List<MonoBehaviour>();
        private bool active = true;
        public string name;

        public GameObject(string name)
        {
            this.name = name;
            scene.Add(this);
        }

        public static GameObject Find(string name) => scene.Find(o => o.active && o.name == name);

        public T AddComponent<T>() where T : MonoBehaviour
        {
            var component = Activator.CreateInstance<T>();
            component.gameObject = this;
            components.Add(component);
            if (active) component.Wake();
            return component;
        }

        public T GetComponent<T>() where T : MonoBehaviour => (T)components.Find(c => c is T);

        // Components wake once their object is active, so the host can fill their fields first.
        public void SetActive(bool value)
        {
            active = value;
            if (active) components.ForEach(c => c.Wake());
        }
    }

    public class MonoBehaviour
    {
        private static readonly List<MonoBehaviour> woken = new List<MonoBehaviour>();
        private static readonly List<IEnumerator> routines = new List<IEnumerator>();
        private bool started;
        public GameObject gameObject { get; internal set; }

        public static void print(object message) => Debug.Log(message);

        public static void Destroy(GameObject obj) => GameObject.scene.Remove(obj);

        // The one scene is never unloaded.
        public static void DontDestroyOnLoad(GameObject target) { }

        // Runs the routine up to its first yield now, then a step a frame.
        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext()) routines.Add(routine);
        }

        // The host fills a serialized field, as Unity's scene loading does.
        public void SetSerializedField(string field, object value) =>
            GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(this, value);

        internal void Wake()
        {
            if (woken.Contains(this)) return;
            woken.Add(this);
            Call("Awake");
        }

        private void Call(string method) =>
            GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(this, null);

        // The host runs a frame: Start on each woken behaviour of the scene, once, then a step of each coroutine.
        public static void RunFrame()
        {
            foreach (var behaviour in woken.ToArray())
            {
                if (behaviour.started || !GameObject.scene.Contains(behaviour.gameObject)) continue;
                behaviour.started = true;
                behaviour.Call("Start");
            }
            routines.RemoveAll(routine => !routine.MoveNext());
        }

        // The host starts anew: an empty scene, no coroutine, the time scale at 1.
        public static void Restart()
        {
            GameObject.scene.Clear();
            woken.Clear();
            routines.Clear();
            Time.timeScale = 1f;
        }
    }
}
