// Stands in for the Unity engine's UnityEngine.Object.
namespace UnityEngine
{
    public class Object
    {
        string objectName;

        public virtual string name
        {
            get { return objectName; }
            set { objectName = value; }
        }

        internal Object Copy()
        {
            return (Object)MemberwiseClone();
        }

        /// <summary>
        /// Clones the object with its components and children, at the root of the scene.
        /// </summary>
        public static GameObject Instantiate(GameObject original)
        {
            GameObject clone = original.Clone(null);
            clone.name = original.name + "(Clone)";
            Engine.Wake(clone);
            return clone;
        }

        public static void DestroyImmediate(GameObject obj)
        {
            Engine.Remove(obj);
            obj.transform.SetParent(null);
        }

        /// <summary>
        /// The first component of type T on an object active in the hierarchy, or null.
        /// </summary>
        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject obj in Engine.objects)
            {
                T found = obj.activeInHierarchy ? obj.GetComponent<T>() : null;
                if (found != null)
                    return found;
            }
            return null;
        }
    }
}
