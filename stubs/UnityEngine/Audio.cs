// Plain stand-in for Unity's audio, light and particles, not Unity itself: nothing is heard or seen,
// each sound and particle system prints one line when it starts or stops.
using System;

namespace UnityEngine {
    public class AudioClip : Object {
        public float length { get; private set; }

        /// <summary>
        /// A blank clip that lasts lengthSamples / frequency seconds.
        /// </summary>
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) {
            return new AudioClip { name = name, length = (float)lengthSamples / frequency };
        }
    }

    public class AudioSource : Behaviour {
        double end;
        bool playing;

        public AudioClip clip;
        public bool loop;

        /// <summary>
        /// True from Play until the clip's length has passed, and always while looping.
        /// </summary>
        public bool isPlaying { get { return playing && (loop || Time.now < end); } }

        public void Play() {
            playing = true;
            end = Time.now + clip.length;
            Console.WriteLine("sound: " + name + " plays " + clip.name);
        }

        public void Stop() {
            Halt("stops");
        }

        public void Pause() {
            Halt("pauses");
        }

        void Halt(string what) {
            if (isPlaying) {
                Console.WriteLine("sound: " + name + " " + what + " " + clip.name);
            }
            playing = false;
        }
    }

    public class Light : Behaviour {
        public float intensity;
    }

    public class ParticleSystem : Component {
        public void Play() {
            Console.WriteLine("particles: " + name + " plays");
        }

        public void Stop() {
            Console.WriteLine("particles: " + name + " stops");
        }
    }
}
