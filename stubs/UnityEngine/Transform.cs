// Stands in for the Unity engine's UnityEngine.Transform. Positions are kept in world space.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        List<Transform> children = new List<Transform>();

        public Vector3 position { get; set; }
        public Vector3 eulerAngles { get; set; }
        public Transform parent { get; private set; }

        public int childCount
        {
            get { return children.Count; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        /// <summary>
        /// There is no worldPositionStays argument; positions are kept in world space only, so
        /// reparenting never moves the object, as in Unity with worldPositionStays true.
        /// </summary>
        public void SetParent(Transform newParent)
        {
            if (parent != null)
                parent.children.Remove(this);
            parent = newParent;
            if (parent != null)
                parent.children.Add(this);
            Engine.Wake(gameObject);
        }

        public IEnumerator GetEnumerator()
        {
            return children.ToArray().GetEnumerator();
        }
    }
}
