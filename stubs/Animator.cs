// Stand-in for the Unity engine's Animator: it holds the clips the host gives it, plays one on
// Play or on a trigger of the same name (a trigger with no such clip stays set until reset), and
// sends each clip event's message at its time.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AnimationEvent
    {
        public string functionName;
        public float time;

        public AnimationEvent(string functionName, float time)
        {
            this.functionName = functionName;
            this.time = time;
        }
    }

    public class AnimationClip : Object
    {
        public float length;
        public AnimationEvent[] events;

        public AnimationClip(string name, float length, params AnimationEvent[] events)
        {
            this.name = name;
            this.length = length;
            this.events = events;
        }
    }

    public class Animator : Behaviour
    {
        public List<AnimationClip> clips = new List<AnimationClip>();
        /// <summary>The state last played or triggered.</summary>
        public string state;
        public Dictionary<string, float> parameters = new Dictionary<string, float>();
        /// <summary>Triggers set that no clip of their name has taken yet.</summary>
        public HashSet<string> triggers = new HashSet<string>();
        AnimationClip playing;
        float clipTime;
        int nextEvent, plays;

        internal override Component Clone()
        {
            var a = (Animator)base.Clone();
            a.parameters = new Dictionary<string, float>();
            a.triggers = new HashSet<string>();
            a.playing = null;
            a.state = null;
            return a;
        }

        void Start()
        {
            if (playing == null && clips.Count > 0) Play(clips[0].name);
        }

        void Update()
        {
            if (playing == null) return;
            clipTime += Time.deltaTime;
            int play = plays;
            while (play == plays && nextEvent < playing.events.Length && playing.events[nextEvent].time <= clipTime)
                gameObject.SendMessage(playing.events[nextEvent++].functionName);
        }

        public void Play(string stateName)
        {
            state = stateName;
            playing = clips.Find(c => c.name == stateName);
            clipTime = 0;
            nextEvent = 0;
            plays++;
        }

        public void SetTrigger(string name)
        {
            if (clips.Exists(c => c.name == name)) Play(name);
            else
            {
                state = name;
                triggers.Add(name);
            }
        }

        public void ResetTrigger(string name) { triggers.Remove(name); }

        public void SetBool(string name, bool value) { parameters[name] = value ? 1 : 0; }

        public void SetFloat(string name, float value) { parameters[name] = value; }
    }
}
