// Stand-in for Unity: sound, particles, animators and canvases. Nothing is heard or drawn; what
// starts and stops playing is printed, and the rest keeps its values.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// A blank placeholder clip with a name and a length in seconds.
    /// </summary>
    public class AudioClip : Object
    {
        public float length = 1f;

        public AudioClip(string name) { this.name = name; }
    }

    public class AudioSource : Behaviour
    {
        private static readonly List<AudioSource> playing = new List<AudioSource>();

        public AudioClip clip;
        public bool loop;
        private float level = 1f;
        private float speed = 1f;
        private float playedFor;
        private bool isOn;

        public bool isPlaying { get { return isOn; } }

        /// <summary>
        /// Kept between 0 and 1, as in Unity.
        /// </summary>
        public float volume
        {
            get { return level; }
            set { level = Mathf.Clamp01(value); }
        }

        /// <summary>
        /// Kept between -3 and 3, as in Unity.
        /// </summary>
        public float pitch
        {
            get { return speed; }
            set { speed = Mathf.Clamp(value, -3f, 3f); }
        }

        private static string Name(AudioClip c) { return ReferenceEquals(c, null) ? "(no clip)" : c.name; }

        public void Play()
        {
            isOn = true;
            playedFor = 0f;
            if (!playing.Contains(this))
            {
                playing.Add(this);
            }
            Engine.Print("sound: play " + Name(clip) + (loop ? " (loop)" : "") + " on " + name);
        }

        /// <summary>
        /// The delay is ignored and the clip starts at once, whereas Unity first waits that many
        /// samples.
        /// </summary>
        public void Play(ulong delay) { Play(); }

        public void Stop()
        {
            if (isOn)
            {
                Engine.Print("sound: stop " + Name(clip) + " on " + name);
            }
            isOn = false;
            playing.Remove(this);
        }

        public void PlayOneShot(AudioClip clip) { PlayOneShot(clip, 1f); }

        /// <summary>
        /// Only a line is printed and volumeScale is ignored, whereas Unity plays the clip with its
        /// volume scaled by that factor.
        /// </summary>
        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            Engine.Print("sound: one shot " + Name(clip) + " on " + name);
        }

        /// <summary>
        /// A clip that does not loop ends after its length, unless the listener is paused.
        /// </summary>
        internal static void Advance()
        {
            if (AudioListener.pause)
            {
                return;
            }
            foreach (AudioSource source in playing.ToArray())
            {
                if (source.destroyed)
                {
                    playing.Remove(source);
                    continue;
                }
                source.playedFor += Engine.FrameLength;
                if (!source.loop && (ReferenceEquals(source.clip, null) || source.playedFor >= source.clip.length))
                {
                    source.isOn = false;
                    playing.Remove(source);
                }
            }
        }
    }

    public static class AudioListener
    {
        private static bool paused;
        private static float level = 1f;

        public static bool pause
        {
            get { return paused; }
            set
            {
                if (paused != value)
                {
                    Engine.Print("sound: listener " + (value ? "paused" : "resumed"));
                }
                paused = value;
            }
        }

        public static float volume
        {
            get { return level; }
            set
            {
                if (level != value)
                {
                    Engine.Print("sound: listener volume " + value);
                }
                level = value;
            }
        }
    }

    public class ParticleSystem : Component
    {
        public float duration = 1f;
        private bool playing;
        private MinMaxCurve emissionRate = new MinMaxCurve(10f);
        private MinMaxCurve velocityX = new MinMaxCurve(0f);

        public bool isPlaying { get { return playing; } }

        public void Play() { playing = true; }
        public void Stop() { playing = false; }

        public EmissionModule emission { get { return new EmissionModule(this); } }
        public VelocityOverLifetimeModule velocityOverLifetime { get { return new VelocityOverLifetimeModule(this); } }

        public struct MinMaxCurve
        {
            public float constantMin;
            public float constantMax;

            public MinMaxCurve(float constant) { constantMin = constant; constantMax = constant; }

            public static implicit operator MinMaxCurve(float constant) { return new MinMaxCurve(constant); }
        }

        /// <summary>
        /// As in Unity, a module is a view: setting its values changes the system.
        /// </summary>
        public struct EmissionModule
        {
            private readonly ParticleSystem system;

            internal EmissionModule(ParticleSystem system) { this.system = system; }

            public MinMaxCurve rate
            {
                get { return system.emissionRate; }
                set { system.emissionRate = value; }
            }
        }

        public struct VelocityOverLifetimeModule
        {
            private readonly ParticleSystem system;

            internal VelocityOverLifetimeModule(ParticleSystem system) { this.system = system; }

            public MinMaxCurve x
            {
                get { return system.velocityX; }
                set { system.velocityX = value; }
            }
        }
    }

    public class Animator : Behaviour
    {
        public float speed = 1f;
    }

    public class Canvas : Behaviour
    {
    }
}
