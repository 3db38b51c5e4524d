// Stand-in for the Unity engine (not Unity's code): animation and audio that keep time, with
// blank clips of a name and a length.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum WrapMode { Default = 0, Once = 1, Loop = 2 }

    public class AnimationClip : Object
    {
        public float length;
    }

    public class AnimationState
    {
        internal AnimationClip clip;
        internal float time;
        internal bool playing;
        public float speed = 1f;
        public WrapMode wrapMode = WrapMode.Default;
    }

    public class Animation : Behaviour
    {
        Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        public AnimationClip clip;
        public WrapMode wrapMode = WrapMode.Default;

        public AnimationState this[string name]
        {
            get { AnimationState state; states.TryGetValue(name, out state); return state; }
        }

        public void AddClip(AnimationClip clip, string newName) { states[newName] = new AnimationState { clip = clip }; }

        public bool isPlaying { get { return states.Values.Any(s => s.playing); } }

        public bool IsPlaying(string name)
        {
            var state = this[name];
            return state != null && state.playing;
        }

        public void Stop()
        {
            foreach (var state in states.Values) Rewind(state);
        }

        static void Rewind(AnimationState state)
        {
            state.playing = false;
            state.time = 0;
        }

        // Stops the other clips; a clip that is playing already goes on from where it is.
        public bool Play(string animation)
        {
            var state = this[animation];
            if (state == null)
            {
                Debug.LogWarning("The animation state " + animation + " could not be played because it couldn't be found!");
                return false;
            }
            foreach (var other in states.Values)
                if (other != state) Rewind(other);
            state.playing = true;
            return true;
        }

        public void CrossFade(string animation) { Play(animation); }

        // A clip that does not loop stops after its length at its speed.
        internal void Step(float seconds)
        {
            foreach (var state in states.Values.Where(s => s.playing))
            {
                state.time += seconds * state.speed;
                var mode = state.wrapMode == WrapMode.Default ? wrapMode : state.wrapMode;
                if (mode != WrapMode.Loop && state.time >= state.clip.length) Rewind(state);
            }
        }
    }

    public class AudioClip : Object
    {
        public float length;
    }

    public enum AudioRolloffMode { Logarithmic, Linear, Custom }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float time;
        public bool loop;
        public bool playOnAwake = true;
        public float volume = 1f;
        public AudioRolloffMode rolloffMode;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            time = 0;
            isPlaying = clip != null;
        }

        // A clip stops after its length unless it loops.
        internal void Step(float seconds)
        {
            if (!isPlaying) return;
            time += seconds;
            if (time < clip.length) return;
            if (loop) time -= clip.length;
            else
            {
                isPlaying = false;
                time = 0;
            }
        }
    }
}
