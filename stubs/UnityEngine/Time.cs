// Stands in for the Unity engine's UnityEngine.Time; the engine's frames set it.
namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }
}
