// Stand-in for the Unity engine's audio and Resources: there is no sound device here, so what a
// player would hear is written as one line on standard output.
using System;
using System.IO;
using System.Linq;

namespace UnityEngine {
    public class AudioClip : Object {
    }

    public class AudioSource : Component {
        public AudioClip clip;
        public bool loop;
        public bool mute;
        public float pitch = 1;
        public float volume = 1;
        bool playing;

        public bool isPlaying { get { return playing; } }

        public void Play() {
            playing = true;
            Say("started", clip);
        }

        public void Stop() {
            if (playing) {
                playing = false;
                Say("stopped", clip);
            }
        }

        public void PlayOneShot(AudioClip clip) {
            Say("played", clip);
        }

        internal override void Release() {
            Stop();
            base.Release();
        }

        void Say(string what, AudioClip clip) {
            if (!mute) {
                Console.WriteLine("sound " + what + ": " + clip.name + " on " + gameObject.name);
            }
        }
    }

    public static class Resources {
        /// <summary>
        /// One AudioClip for each file under Resources/path beside the running program, named after
        /// the file without its extension.
        /// </summary>
        public static Object[] LoadAll(string path) {
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            if (!Directory.Exists(folder)) {
                return new Object[0];
            }
            return Directory.GetFiles(folder, "*", SearchOption.AllDirectories).OrderBy(file => file)
                .Select(file => new AudioClip { name = Path.GetFileNameWithoutExtension(file) }).ToArray();
        }
    }
}
