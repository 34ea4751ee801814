// Stands in for the Unity engine's UnityEngine.ExecuteInEditMode; this stand-in has no edit mode.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Class)]
    public class ExecuteInEditModeAttribute : Attribute
    {
    }
}
