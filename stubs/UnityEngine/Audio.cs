// Stand-in for Unity's AudioClip and AudioSource: nothing is heard, but playback state follows the frame clock.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        [SerializeField] private float m_Length = 1;

        /// <summary>Seconds; a placeholder clip lasts 1 s.</summary>
        public float length => m_Length;
    }

    public sealed class AudioSource : Behaviour
    {
        static readonly HashSet<AudioSource> playing = new HashSet<AudioSource>(ReferenceEqualityComparer.Instance);

        [SerializeField] private AudioClip m_audioClip;
        private float time;

        static AudioSource() { Frames.EngineTick += Tick; }

        /// <summary>Changing the clip stops playback.</summary>
        public AudioClip clip
        {
            get { return m_audioClip; }
            set { if (value != m_audioClip) Stop(); m_audioClip = value; }
        }

        public float volume { get; set; } = 1;
        public bool mute { get; set; }
        public bool loop { get; set; }

        /// <summary>True from Play until the clip's length has elapsed (never, when looping) or Stop.</summary>
        public bool isPlaying => playing.Contains(this) && Active;

        bool Active => this != null && enabled && gameObject.activeInHierarchy;

        public void Play()
        {
            time = 0;
            if (clip != null && Active) playing.Add(this);
        }

        public void Stop() => playing.Remove(this);

        static void Tick(float deltaTime)
        {
            foreach (AudioSource s in playing.ToArray())
            {
                s.time += deltaTime;
                if (!s.Active || s.clip == null) playing.Remove(s);
                else if (s.time >= s.clip.length)
                {
                    if (s.loop && s.clip.length > 0) s.time %= s.clip.length;
                    else playing.Remove(s);
                }
            }
        }
    }
}
