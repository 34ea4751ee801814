// Stands in for the Unity engine: the scene of loaded objects and its player loop. Engine.RunFrames and
// Engine.ClearScene are the stand-in's own host API, not Unity's.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        static HashSet<Component> awoken = new HashSet<Component>();
        static HashSet<Component> started = new HashSet<Component>();

        /// <summary>
        /// Runs frames of deltaTime seconds each: Start for components not yet started, then Update,
        /// then the coroutines that are due, all for objects active in the hierarchy only.
        /// </summary>
        public static void RunFrames(int count, float deltaTime)
        {
            for (int frame = 0; frame < count; frame++)
            {
                Time.deltaTime = deltaTime;
                Time.time += deltaTime;
                List<Component> active = new List<Component>();
                foreach (GameObject obj in objects.ToArray())
                {
                    if (obj.activeInHierarchy)
                        active.AddRange(obj.components);
                }
                foreach (Component component in active)
                {
                    if (started.Add(component))
                        Send(component, "Start", null);
                }
                foreach (Component component in active)
                {
                    if (component.gameObject.activeInHierarchy)
                        Send(component, "Update", null);
                }
                foreach (Coroutine coroutine in coroutines.ToArray())
                {
                    if (!coroutine.owner.gameObject.activeInHierarchy)
                        coroutines.Remove(coroutine);
                    else if (Time.time >= coroutine.resumeAt)
                        coroutine.MoveNext();
                }
            }
        }

        /// <summary>
        /// Empties the scene, as loading another scene does.
        /// </summary>
        public static void ClearScene()
        {
            objects.Clear();
            coroutines.Clear();
            awoken.Clear();
            started.Clear();
        }

        /// <summary>
        /// Awake for every component under obj that is in the scene, active in the hierarchy and not
        /// yet awake.
        /// </summary>
        internal static void Wake(GameObject obj)
        {
            if (!obj.activeInHierarchy || !objects.Contains(obj))
                return;
            foreach (Component component in obj.components.ToArray())
            {
                if (awoken.Add(component))
                    Send(component, "Awake", null);
            }
            foreach (Transform child in obj.transform)
                Wake(child.gameObject);
        }

        internal static void Remove(GameObject obj)
        {
            objects.Remove(obj);
            foreach (Transform child in obj.transform)
                Remove(child.gameObject);
        }

        internal static void Send(Component component, string methodName, object value)
        {
            MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null)
                method.Invoke(component, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : new object[] { value }, null);
        }

        /// <summary>
        /// The public List fields that Unity's serializer keeps ([System.NonSerialized] ones aside).
        /// </summary>
        internal static List<FieldInfo> ListFields(Component component)
        {
            List<FieldInfo> fields = new List<FieldInfo>();
            foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                if (field.FieldType.IsGenericType && field.FieldType.GetGenericTypeDefinition() == typeof(List<>) && !field.IsDefined(typeof(NonSerializedAttribute)))
                    fields.Add(field);
            }
            return fields;
        }

        internal static void MakeListsEmpty(Component component)
        {
            foreach (FieldInfo field in ListFields(component))
            {
                if (field.GetValue(component) == null)
                    field.SetValue(component, Activator.CreateInstance(field.FieldType));
            }
        }
    }
}
