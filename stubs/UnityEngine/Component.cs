// Stands in for the Unity engine's UnityEngine.Component.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        /// <summary>
        /// A component reads and writes the name of its GameObject.
        /// </summary>
        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public T GetComponent<T>() where T : Object
        {
            return gameObject.GetComponent<T>();
        }

        public T[] GetComponentsInChildren<T>()
        {
            return GetComponentsInChildren<T>(false);
        }

        /// <summary>
        /// This object's components of type T and then its children's, depth first.
        /// </summary>
        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<T> found = new List<T>();
            Collect(gameObject, includeInactive, found);
            return found.ToArray();
        }

        static void Collect<T>(GameObject obj, bool includeInactive, List<T> found)
        {
            if (!includeInactive && !obj.activeInHierarchy)
                return;
            foreach (Component component in obj.components)
            {
                if (component is T)
                    found.Add((T)(object)component);
            }
            foreach (Transform child in obj.transform)
                Collect(child.gameObject, includeInactive, found);
        }
    }
}
