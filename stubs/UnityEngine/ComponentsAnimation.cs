// Stands in for Unity's legacy animation (Animation, AnimationClip, AnimationState, AnimationEvent), AnimationCurve
// and Animator: a clip plays by name over its length and fires its events by SendMessage; curves are not applied.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum WrapMode
    {
        Default = 0,
        Once = 1,
        Clamp = 1,
        Loop = 2,
        PingPong = 4,
        ClampForever = 8
    }

    // Keeps its keys (time -> value); nothing here evaluates a curve.
    public class AnimationCurve
    {
        internal readonly SortedList<float, float> keys = new SortedList<float, float>();

        AnimationCurve(float timeStart, float valueStart, float timeEnd, float valueEnd)
        {
            AddKey(timeStart, valueStart);
            AddKey(timeEnd, valueEnd);
        }

        /// <summary>
        /// EaseInOut and Linear give the same two keys here; Unity's EaseInOut has flat tangents at
        /// both ends and Linear straight ones, which this class does not keep.
        /// </summary>
        public static AnimationCurve EaseInOut(float time, float value, float timeEnd, float valueEnd)
        {
            return new AnimationCurve(time, value, timeEnd, valueEnd);
        }

        public static AnimationCurve Linear(float time, float value, float timeEnd, float valueEnd)
        {
            return new AnimationCurve(time, value, timeEnd, valueEnd);
        }

        // Index of the new key, or -1 when a key already stands at that time.
        public int AddKey(float time, float value)
        {
            if (keys.ContainsKey(time))
            {
                return -1;
            }
            keys.Add(time, value);
            return keys.IndexOfKey(time);
        }
    }

    public sealed class AnimationEvent
    {
        public float time;
        public string functionName;
        public Object objectReferenceParameter;
    }

    public sealed class AnimationClip : Object
    {
        readonly List<AnimationEvent> events = new List<AnimationEvent>();
        float curveEnd;
        public WrapMode wrapMode;

        // The curves' last key time (or the last event's time when later).
        public float length
        {
            get
            {
                float l = curveEnd;
                foreach (AnimationEvent e in events)
                {
                    l = Math.Max(l, e.time);
                }
                return l;
            }
        }

        internal List<AnimationEvent> Events { get { return events; } }

        public void AddEvent(AnimationEvent evt)
        {
            events.Add(evt);
            events.Sort((a, b) => a.time.CompareTo(b.time));
        }

        public void SetCurve(string relativePath, Type type, string propertyName, AnimationCurve curve)
        {
            if (curve != null && curve.keys.Count > 0)
            {
                curveEnd = Math.Max(curveEnd, curve.keys.Keys[curve.keys.Count - 1]);
            }
        }

        public void ClearCurves()
        {
            curveEnd = 0f;
        }
    }

    // A clip added to an Animation under a name, and how far it has played.
    public sealed class AnimationState
    {
        public string name;
        public AnimationClip clip;
        public float time;
        public float speed = 1f;
        public bool enabled;
        internal bool fresh;

        public float length { get { return clip != null ? clip.length : 0f; } }
    }

    public sealed class Animation : Behaviour
    {
        readonly List<AnimationState> states = new List<AnimationState>();
        public AnimationClip clip;
        public WrapMode wrapMode;

        public AnimationState this[string name] { get { return states.Find(s => s.name == name); } }

        public void AddClip(AnimationClip c, string newName)
        {
            AnimationState s = this[newName];
            if (s == null)
            {
                s = new AnimationState { name = newName };
                states.Add(s);
            }
            s.clip = c;
            s.time = 0f;
            s.fresh = true;
            if (clip == null)
            {
                clip = c;
            }
        }

        public bool isPlaying { get { return states.Exists(s => s.enabled); } }

        public bool IsPlaying(string name)
        {
            AnimationState s = this[name];
            return s != null && s.enabled;
        }

        public bool Play()
        {
            if (clip == null)
            {
                return false;
            }
            AnimationState s = states.Find(x => x.clip == clip);
            if (s == null)
            {
                AddClip(clip, clip.name);
                s = this[clip.name];
            }
            return Play(s.name);
        }

        // Stops the others; an animation already playing goes on without rewinding, as in Unity.
        public bool Play(string name)
        {
            AnimationState s = this[name];
            if (s == null)
            {
                Debug.LogWarning("The animation state " + name + " could not be played because it couldn't be found!");
                return false;
            }
            foreach (AnimationState o in states)
            {
                if (o != s)
                {
                    o.enabled = false;
                    o.time = 0f;
                }
            }
            if (!s.enabled)
            {
                s.time = 0f;
                s.enabled = true;
                s.fresh = true;
            }
            return true;
        }

        public void Stop()
        {
            foreach (AnimationState s in states)
            {
                s.enabled = false;
                s.time = 0f;
            }
        }

        void Update()
        {
            foreach (AnimationState s in states.ToArray())
            {
                if (s.enabled)
                {
                    Advance(s, Time.deltaTime * s.speed);
                }
            }
        }

        // Moves the state's time (backwards at a negative speed), firing the events passed; a clip that is not
        // looping stops at its end.
        void Advance(AnimationState s, float dt)
        {
            float len = s.length;
            WrapMode mode = s.clip != null && s.clip.wrapMode != WrapMode.Default ? s.clip.wrapMode : wrapMode;
            // PingPong wraps back to the start like Loop here, whereas Unity plays a PingPong clip
            // backwards after each forward pass.
            bool looping = mode == WrapMode.Loop || mode == WrapMode.PingPong;
            float from = s.time;
            s.time += dt;
            bool done;
            if (dt >= 0f)
            {
                while (looping && len > 0f && s.time >= len)
                {
                    Fire(s, from, len);
                    s.time -= len;
                    from = 0f;
                    s.fresh = true;
                }
                Fire(s, from, Math.Min(s.time, len));
                done = s.time >= len;
            }
            else
            {
                while (looping && len > 0f && s.time <= 0f)
                {
                    Fire(s, 0f, from);
                    s.time += len;
                    from = len;
                }
                Fire(s, Math.Max(s.time, 0f), from);
                done = s.time <= 0f;
            }
            if (done && !looping && mode != WrapMode.ClampForever && s.enabled)
            {
                s.enabled = false;
                s.time = 0f;
            }
        }

        // Sends the events with lo < time <= hi (and time == lo at a fresh start).
        void Fire(AnimationState s, float lo, float hi)
        {
            bool fresh = s.fresh;
            s.fresh = false;
            if (s.clip == null || go == null)
            {
                return;
            }
            foreach (AnimationEvent e in s.clip.Events.ToArray())
            {
                if ((e.time > lo || (fresh && e.time == lo)) && e.time <= hi && !string.IsNullOrEmpty(e.functionName))
                {
                    SendMessage(e.functionName, e.objectReferenceParameter);
                }
            }
        }
    }

    public sealed class Animator : Behaviour
    {
        internal string state;

        /// <summary>
        /// Only records the state name; Unity's Animator plays that state through its controller.
        /// </summary>
        public void Play(string stateName)
        {
            state = stateName;
        }
    }
}
