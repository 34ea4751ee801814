// Stands in for the Unity engine's UnityEngine.Behaviour.
namespace UnityEngine
{
    public class Behaviour : Component
    {
    }
}
