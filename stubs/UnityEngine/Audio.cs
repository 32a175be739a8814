// Stand-in for the Unity engine (UnityEngine): audio sources and the listener (no sound: Play and Stop print a line).
using System;
using System.Globalization;

namespace UnityEngine
{
    /// <summary>
    /// A sound on an object. Play and Stop print "Audio NAME: play (volume V)" and "Audio NAME: stop".
    /// </summary>
    public class AudioSource : Behaviour
    {
        public AudioSource()
        {
            volume = 1f;
        }

        public float volume { get; set; }

        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            Console.WriteLine("Audio " + gameObject.name + ": play (volume " + volume.ToString("0.00", CultureInfo.InvariantCulture) + ")");
        }

        public void Stop()
        {
            isPlaying = false;
            Console.WriteLine("Audio " + gameObject.name + ": stop");
        }
    }

    /// <summary>
    /// The one listener: global volume and pause.
    /// </summary>
    public class AudioListener : Behaviour
    {
        private static float globalVolume = 1f;

        public static float volume
        {
            get { return globalVolume; }
            set { globalVolume = value; }
        }

        public static bool pause { get; set; }
    }
}
