// Stands in for the Unity engine's objects: Object, GameObject, Component, Behaviour and MonoBehaviour with its
// coroutines and the engine's calls of Awake, OnEnable, Start, Update and OnDisable. Only what the game's scripts call.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }
    }

    public class HideInInspector : System.Attribute
    {
    }

    public class GameObject : Object
    {
        /// <summary>The loaded scene's objects in the order they were made; the host clears it to load another.</summary>
        public static readonly List<GameObject> All = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            All.Add(this);
        }

        /// <summary>On an active object a behaviour wakes at once; on an inactive one, when it is activated.</summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            if (activeSelf) (component as MonoBehaviour)?.Enable();
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>Activating calls OnEnable at once; deactivating stops the coroutines and calls OnDisable.</summary>
        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            activeSelf = value;
            foreach (var behaviour in components.OfType<MonoBehaviour>().ToArray())
            {
                if (value) behaviour.Enable();
                else
                {
                    behaviour.routines.Clear();
                    behaviour.Call("OnDisable");
                }
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        /// <summary>What the component does in a frame of the player loop.</summary>
        internal virtual void Tick()
        {
        }

        /// <summary>Whether it can do more without input.</summary>
        internal virtual bool Busy => false;
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal readonly List<Routine> routines = new List<Routine>();
        bool awake, started;

        /// <summary>Runs the coroutine up to its first yield now, and on from there in the frames to come.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            var running = new Routine(routine);
            if (running.Resume()) routines.Add(running);
        }

        internal void Call(string method) => GetType()
            .GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
            ?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);

        internal void Enable()
        {
            if (!awake) Call("Awake");
            awake = true;
            Call("OnEnable");
        }

        internal override void Tick()
        {
            if (!started) Call("Start");
            started = true;
            Call("Update");
        }

        internal override bool Busy => routines.Any(r => r.CanGoOn);
    }

    /// <summary>A running coroutine and what it waits for: a frame (any other value), the end of the frame, or
    /// seconds of scaled time.</summary>
    class Routine
    {
        readonly IEnumerator body;
        double until;

        public Routine(IEnumerator body)
        {
            this.body = body;
        }

        /// <summary>Runs the body to its next yield; false once it has ended.</summary>
        public bool Resume()
        {
            if (!body.MoveNext()) return false;
            if (body.Current is WaitForSeconds wait) until = Time.now + wait.seconds;
            return true;
        }

        public bool Due(bool endOfFrame) => body.Current is WaitForEndOfFrame
            ? endOfFrame
            : !endOfFrame && (body.Current is not WaitForSeconds || Time.now >= until);

        /// <summary>False while it waits for seconds under a timeScale of 0.</summary>
        public bool CanGoOn => body.Current is not WaitForSeconds || Time.timeScale > 0;
    }

    public static class PlayerLoop
    {
        /// <summary>Seconds of game time a frame lasts at a timeScale of 1.</summary>
        public const double Step = 0.02;

        /// <summary>
        /// Runs one frame for the host: time moves on by Step times timeScale; on each active object the components
        /// take their turn (a behaviour's Start before its first Update, a video's next frame); coroutines that are due
        /// resume, then those that wait for the end of the frame. Returns whether more can happen without input.
        /// </summary>
        public static bool RunFrame()
        {
            Time.now += Step * Time.timeScale;
            foreach (var component in Active()) component.Tick();
            Resume(false);
            Resume(true);
            return Active().Any(c => c.Busy);
        }

        static Component[] Active() => GameObject.All.Where(o => o.activeSelf).SelectMany(o => o.components).ToArray();

        static void Resume(bool endOfFrame)
        {
            foreach (var behaviour in Active().OfType<MonoBehaviour>())
                foreach (var routine in behaviour.routines.Where(r => r.Due(endOfFrame)).ToArray())
                    if (behaviour.routines.Contains(routine) && !routine.Resume()) behaviour.routines.Remove(routine);
        }
    }
}
