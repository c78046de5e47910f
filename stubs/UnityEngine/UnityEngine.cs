// Stand-in for the Unity engine, which cannot be had here. It holds only the members that the
// game's scripts, the DragonBones stand-in and the example call, and a player loop in virtual time:
// Awake when a component is added, Start before its first frame, then Update, then the coroutines
// whose WaitForSeconds is over; OnDestroy on Destroy. It is not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static void DontDestroyOnLoad(GameObject target) => target._kept = true;

        public static void Destroy(GameObject obj)
        {
            if (!GameObject._all.Remove(obj)) return;
            foreach (var c in obj._components) c._Send("OnDestroy");
        }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> _all = new List<GameObject>();
        internal readonly List<MonoBehaviour> _components = new List<MonoBehaviour>();
        internal bool _kept;

        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            _all.Add(this);
        }

        public static GameObject Find(string name) => _all.Find(g => g.activeSelf && g.name == name);

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : MonoBehaviour, new()
        {
            var component = new T { gameObject = this, name = name };
            _components.Add(component);
            component._Send("Awake");
            return component;
        }

        public T GetComponent<T>() where T : MonoBehaviour => _components.OfType<T>().FirstOrDefault();
    }

    public class MonoBehaviour : Object
    {
        internal bool _started;

        public GameObject gameObject { get; internal set; }

        /// <summary>Runs the routine up to its first yield now; the player loop resumes it.</summary>
        public void StartCoroutine(IEnumerator routine) => PlayerLoop._Step(this, routine);

        // Unity calls its messages (Awake, Start, Update, OnDestroy) by name, private or public.
        internal void _Send(string message) => GetType()
            .GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)
            ?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float _seconds;

        public WaitForSeconds(float seconds) => _seconds = seconds;
    }

    public static class Time
    {
        internal static double _now;

        public static float deltaTime { get; internal set; }
    }

    /// <summary>The host's side of the engine: it calls RunFrame once a frame.</summary>
    public static class PlayerLoop
    {
        static readonly List<(MonoBehaviour owner, IEnumerator routine, double resumeAt)> _routines =
            new List<(MonoBehaviour, IEnumerator, double)>();

        internal static void _Step(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
                _routines.Add((owner, routine, Time._now + ((routine.Current as WaitForSeconds)?._seconds ?? 0)));
        }

        public static void RunFrame(float seconds)
        {
            Time.deltaTime = seconds;
            Time._now += seconds;
            var components = GameObject._all.SelectMany(g => g._components).ToList();
            foreach (var c in components.Where(c => !c._started))
            {
                c._started = true;
                c._Send("Start");
            }
            foreach (var c in components.Where(c => GameObject._all.Contains(c.gameObject)))
                c._Send("Update");
            foreach (var r in _routines.ToList())
            {
                bool alive = GameObject._all.Contains(r.owner.gameObject);
                if (alive && r.resumeAt > Time._now) continue;
                _routines.Remove(r);
                if (alive) _Step(r.owner, r.routine);
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Set by the host: builds a scene once a load has cleared the old one.</summary>
        public static Action<int> sceneBuilder;

        public static void LoadScene(int sceneBuildIndex)
        {
            foreach (var g in GameObject._all.Where(g => !g._kept).ToList())
                Object.Destroy(g);
            sceneBuilder(sceneBuildIndex);
        }
    }
}

namespace UnityEngine.UI
{
    // The scripts import this namespace and call nothing in it; a namespace needs a type to exist.
    internal static class Placeholder
    {
    }
}
