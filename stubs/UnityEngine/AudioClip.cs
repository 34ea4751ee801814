// Stands in for the Unity engine's UnityEngine.AudioClip: a clip is only its name.
namespace UnityEngine
{
    public class AudioClip : Object
    {
    }
}
