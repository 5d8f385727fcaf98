// Stand-in for the Unity engine, not the engine itself: animation, navigation, sound, particles and UI
// parts that only keep the state the scripts read; nothing is drawn or heard.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animation : Behaviour
    {
        /// <summary>Clip lengths by name, set by the host.</summary>
        public readonly Dictionary<string, float> clips = new Dictionary<string, float>();
        public string clip;
        float end;

        public bool isPlaying => Time.time < end;

        public bool Play(string animation)
        {
            if (!clips.TryGetValue(animation, out var length)) return false;
            clip = animation;
            end = Time.time + length;
            return true;
        }
    }

    public class Animator : Behaviour
    {
        const string defaultState = "Idle";
        /// <summary>Set by the host: the state each trigger leads to, and its length.</summary>
        public readonly Dictionary<string, (string state, float length)> transitions = new Dictionary<string, (string, float)>();
        public readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        readonly HashSet<string> triggers = new HashSet<string>();
        string current;
        float end;

        public string state => current ?? defaultState;

        public void SetBool(string name, bool value) => bools[name] = value;
        public void SetTrigger(string name) => triggers.Add(name);
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo(state);

        /// <summary>After the frame's Updates: a set trigger moves to its state, which returns to the default when it ends.</summary>
        internal void Step()
        {
            if (current != null && Time.time >= end) current = null;
            foreach (var trigger in triggers)
                if (transitions.TryGetValue(trigger, out var to)) (current, end) = (to.state, Time.time + to.length);
            triggers.Clear();
        }
    }

    public struct AnimatorStateInfo
    {
        readonly string name;
        internal AnimatorStateInfo(string name) { this.name = name; }
        public bool IsName(string name) => this.name == name;
    }

    public class AudioClip : Object
    {
        public float length;
    }

    public class AudioSource : Behaviour
    {
        public int plays;
        public void Play() => plays++;
        public void PlayOneShot(AudioClip clip) => plays++;
    }

    public class ParticleSystem : Component
    {
        public int plays;
        public void Play() => plays++;
    }
}

namespace UnityEngine.AI
{
    /// <summary>Walks straight toward its destination at its speed.</summary>
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public Vector3? destination;

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            return true;
        }

        internal void Step()
        {
            if (destination == null) return;
            var to = destination.Value - transform.position;
            var step = speed * Time.deltaTime;
            transform.position = to.magnitude <= step ? destination.Value : transform.position + to.normalized * step;
        }
    }
}

namespace UnityEngine.UI
{
    public class Slider : Behaviour
    {
        float v;
        public virtual float value { get => v; set => v = Math.Clamp(value, 0, 1); }
    }

    public class Image : Behaviour
    {
        public float fillAmount = 1;
    }
}

namespace TMPro
{
    public class TMP_Text : UnityEngine.Behaviour
    {
        public virtual string text { get; set; }
    }

    public class TextMeshProUGUI : TMP_Text
    {
    }
}
