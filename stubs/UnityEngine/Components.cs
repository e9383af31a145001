// Stand-in for the Unity engine's animation, audio, particle and renderer components, and the
// nav agent: each keeps the state that a host reads; nothing is drawn or heard.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class RuntimeAnimatorController : Object { }

    public class AnimationClip : Object { }

    public class AnimatorOverrideController : RuntimeAnimatorController
    {
        public RuntimeAnimatorController runtimeAnimatorController;
        readonly Dictionary<string, AnimationClip> m_clips = new Dictionary<string, AnimationClip>();

        public AnimatorOverrideController(RuntimeAnimatorController controller) { runtimeAnimatorController = controller; }

        public AnimationClip this[string name]
        {
            get => m_clips.GetValueOrDefault(name);
            set => m_clips[name] = value;
        }
    }

    public class Animator : Behaviour
    {
        public RuntimeAnimatorController runtimeAnimatorController;
        // Parameters by name, for the host to read; a trigger stays set.
        public Dictionary<string, object> values { get; private set; } = new Dictionary<string, object>();

        public void SetBool(string name, bool value) => values[name] = value;
        public void SetFloat(string name, float value) => values[name] = value;
        public void SetTrigger(string name) => values[name] = true;
        public bool GetBool(string name) => values.GetValueOrDefault(name) is true;
        public float GetFloat(string name) => values.GetValueOrDefault(name) is float f ? f : 0;

        internal override Component Copy()
        {
            var a = (Animator)base.Copy();
            a.values = new Dictionary<string, object>(values);
            return a;
        }
    }

    public class AudioClip : Object
    {
        public float length;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        float m_end = -1;

        public bool isPlaying => Time.time < m_end;

        public void Play()
        {
            if (clip != null) m_end = Time.time + clip.length;
        }

        public void PlayOneShot(AudioClip clip) => m_end = Math.Max(m_end, Time.time + clip.length);
    }

    // Alive from its activation until Stop or until its duration has passed.
    public class ParticleSystem : Component
    {
        public float duration = 1;
        float m_end;

        internal override void Activate(bool on)
        {
            if (on) m_end = Time.time + duration;
        }

        /// <summary>
        /// Stop ends the system at once here, so IsAlive turns false in the same frame. In Unity
        /// the default Stop only halts emission, and IsAlive stays true while emitted particles
        /// live.
        /// </summary>
        public void Stop(bool withChildren = true) => m_end = Time.time;
        public bool IsAlive(bool withChildren = true) => Time.time < m_end;
    }

    public class Renderer : Behaviour { }
}

namespace UnityEngine.AI
{
    // Walks straight toward its destination at its speed.
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public bool isStopped;
        public Vector3 velocity;
        Vector3 m_destination;
        bool m_hasDestination;

        public Vector3 destination
        {
            get => m_destination;
            set { m_destination = value; m_hasDestination = true; }
        }

        internal void Move()
        {
            var way = m_destination - transform.position;
            float step = Math.Min(speed * Time.deltaTime, way.magnitude);
            // Velocity jumps straight to full speed here, unlike Unity's agent, which speeds up by
            // its acceleration.
            velocity = !enabled || isStopped || !m_hasDestination || way.magnitude < 0.01f ? Vector3.zero : way.normalized * speed;
            transform.position += velocity.normalized * step;
        }
    }
}
