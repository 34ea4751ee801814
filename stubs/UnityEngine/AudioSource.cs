// Stands in for the Unity engine's UnityEngine.AudioSource and the audio device: playing a clip prints
// its name.
using System;

namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            Console.WriteLine("sound: " + clip.name);
        }
    }
}
