// Stands in for the Unity engine's UnityEngine.Mathf.
namespace UnityEngine
{
    public static class Mathf
    {
        /// <summary>
        /// t is clamped to [0, 1].
        /// </summary>
        public static float Lerp(float a, float b, float t)
        {
            if (t < 0)
                t = 0;
            if (t > 1)
                t = 1;
            return a + (b - a) * t;
        }
    }
}
