// Stand-in for the rest of the DragonBones runtime, which no registry serves. Written from the
// callers in src/, not from the maker's code: it reads the animations and frame events of a
// skeleton JSON file (no bones, slots or display), plays them on a world clock that a hidden
// component advances each frame, and dispatches frame events to the listeners.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using UnityEngine;

namespace DragonBones
{
    public class EventObject
    {
        public const string FRAME_EVENT = "frameEvent";

        public string name;
    }

    public class AnimationData
    {
        public string name;
        public int frameCount;
        /// <summary>Seconds.</summary>
        public float duration;
        /// <summary>0 loops for ever.</summary>
        public int playTimes;
        internal readonly List<(float time, string name)> _events = new List<(float, string)>();
    }

    public class AnimationState
    {
        public float currentTime;
        internal AnimationData _data;
        internal bool _playing = true;
        // Time played over all loops; just below 0 until the first advance, so events at 0 fire.
        internal float _played = -float.Epsilon;
    }

    public class Animation
    {
        public float timeScale = 1f;
        public readonly Dictionary<string, AnimationData> animations = new Dictionary<string, AnimationData>();
        public string lastAnimationName;
        public AnimationState lastAnimationState;
        internal Armature _armature;

        /// <summary>Plays the named animation from its start; with no name, resumes the last one
        /// where Stop left it, or starts the armature's first animation.</summary>
        public AnimationState Play(string animationName = null)
        {
            if (animationName == null && lastAnimationState != null)
            {
                lastAnimationState._playing = true;
                return lastAnimationState;
            }
            // An unknown name throws KeyNotFoundException here, whereas DragonBones logs a warning
            // and returns null.
            var data = animationName == null ? animations.Values.First() : animations[animationName];
            lastAnimationName = data.name;
            return lastAnimationState = new AnimationState { _data = data };
        }

        public void Stop()
        {
            if (lastAnimationState != null) lastAnimationState._playing = false;
        }

        internal void _AdvanceTime(float passedTime)
        {
            var state = lastAnimationState;
            if (state == null || !state._playing) return;
            var data = state._data;
            float end = data.playTimes == 0 ? float.MaxValue : data.duration * data.playTimes;
            float before = state._played;
            state._played = System.Math.Min(before + passedTime * timeScale, end);
            state.currentTime = state._played >= end ? data.duration : state._played % data.duration;
            int loops = data.playTimes == 0 ? int.MaxValue : data.playTimes;
            for (int loop = (int)System.Math.Max(0, before / data.duration); loop < loops && loop * data.duration <= state._played; loop++)
            {
                foreach (var (time, name) in data._events)
                {
                    float at = loop * data.duration + time;
                    if (at <= before || at > state._played) continue;
                    _armature._proxy.DispatchEvent(EventObject.FRAME_EVENT, new EventObject { name = name });
                    if (lastAnimationState != state) return;
                }
            }
        }
    }

    public class Armature : IAnimateble
    {
        public readonly Animation animation = new Animation();
        internal IArmatureProxy _proxy;
        private WorldClock _clock;

        public Armature() => animation._armature = this;

        /// <summary>Setting it takes the armature off its old clock and onto the new one.</summary>
        public WorldClock clock
        {
            get => _clock;
            set
            {
                _clock?._armatures.Remove(this);
                _clock = value;
                _clock?._armatures.Add(this);
            }
        }

        public void AdvanceTime(float passedTime) => animation._AdvanceTime(passedTime);
    }

    public class WorldClock
    {
        internal readonly List<IAnimateble> _armatures = new List<IAnimateble>();

        public void AdvanceTime(float passedTime)
        {
            foreach (var armature in _armatures.ToList()) armature.AdvanceTime(passedTime);
        }
    }

    public class UnityArmatureComponent : MonoBehaviour, IArmatureProxy
    {
        private readonly Dictionary<string, ListenerDelegate<EventObject>> _listeners =
            new Dictionary<string, ListenerDelegate<EventObject>>();

        public Armature armature { get; internal set; }

        public Animation animation => armature.animation;

        public bool HasEventListener(string type) => _listeners.ContainsKey(type);

        public void AddEventListener(string type, ListenerDelegate<EventObject> listener)
        {
            _listeners.TryGetValue(type, out var listeners);
            _listeners[type] = listeners + listener;
        }

        public void RemoveEventListener(string type, ListenerDelegate<EventObject> listener)
        {
            if (!_listeners.TryGetValue(type, out var listeners)) return;
            listeners -= listener;
            if (listeners == null) _listeners.Remove(type);
            else _listeners[type] = listeners;
        }

        public void DispatchEvent(string type, EventObject eventObject)
        {
            if (_listeners.TryGetValue(type, out var listeners)) listeners(type, eventObject);
        }

        public void _onClear()
        {
            armature.clock = null;
            _listeners.Clear();
        }

        public void Dispose(bool disposeProxy)
        {
            _onClear();
            if (disposeProxy) Destroy(gameObject);
        }

        void OnDestroy() => Dispose(false);
    }

    public class UnityFactory
    {
        public static readonly UnityFactory factory = new UnityFactory();

        public readonly WorldClock clock = new WorldClock();
        private readonly Dictionary<string, List<AnimationData>> _armatures = new Dictionary<string, List<AnimationData>>();
        private GameObject _clockObject;

        /// <summary>Reads the armatures of a skeleton file: each animation with its frame events.</summary>
        public void LoadDragonBonesData(string dragonBonesJSONPath)
        {
            // The JSON is read straight from a file path, whereas the real UnityFactory loads it
            // as a TextAsset through Resources.
            using var json = JsonDocument.Parse(File.ReadAllText(dragonBonesJSONPath));
            float frameRate = json.RootElement.GetProperty("frameRate").GetSingle();
            foreach (var armature in json.RootElement.GetProperty("armature").EnumerateArray())
            {
                var animations = new List<AnimationData>();
                foreach (var animation in armature.GetProperty("animation").EnumerateArray())
                {
                    var data = new AnimationData
                    {
                        name = animation.GetProperty("name").GetString(),
                        frameCount = animation.GetProperty("duration").GetInt32(),
                        playTimes = animation.TryGetProperty("playTimes", out var playTimes) ? playTimes.GetInt32() : 1,
                    };
                    data.duration = data.frameCount / frameRate;
                    int position = 0;
                    if (animation.TryGetProperty("frame", out var frames))
                    {
                        foreach (var frame in frames.EnumerateArray())
                        {
                            if (frame.TryGetProperty("events", out var events))
                                foreach (var e in events.EnumerateArray())
                                    data._events.Add((position / frameRate, e.GetProperty("name").GetString()));
                            position += frame.GetProperty("duration").GetInt32();
                        }
                    }
                    animations.Add(data);
                }
                _armatures[armature.GetProperty("name").GetString()] = animations;
            }
        }

        /// <summary>Makes a GameObject with the armature's component, on the clock.</summary>
        public UnityArmatureComponent BuildArmatureComponent(string armatureName)
        {
            if (_clockObject == null)
            {
                _clockObject = new GameObject("DragonBones");
                Object.DontDestroyOnLoad(_clockObject);
                _clockObject.AddComponent<ClockDriver>();
            }
            var armature = new Armature();
            // An unknown armature name throws KeyNotFoundException here, whereas the DragonBones
            // factory returns null.
            foreach (var data in _armatures[armatureName]) armature.animation.animations[data.name] = data;
            var component = new GameObject(armatureName).AddComponent<UnityArmatureComponent>();
            component.armature = armature;
            armature._proxy = component;
            armature.clock = clock;
            return component;
        }
    }

    /// <summary>Advances the factory's clock by each frame's time.</summary>
    public class ClockDriver : MonoBehaviour
    {
        void Update() => UnityFactory.factory.clock.AdvanceTime(Time.deltaTime);
    }
}
