// Stands in for the Unity engine's UnityEngine.GameObject.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();

        public Transform transform { get; private set; }
        public bool activeSelf { get; private set; }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public GameObject(string name)
        {
            this.name = name;
            activeSelf = true;
            transform = new Transform();
            transform.gameObject = this;
            Engine.objects.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            Attach(component);
            Engine.MakeListsEmpty(component);
            Engine.Wake(this);
            return component;
        }

        public T GetComponent<T>() where T : Object
        {
            foreach (Component component in components)
            {
                if (component is T)
                    return (T)(Object)component;
            }
            return null;
        }

        /// <summary>
        /// Only Awake is sent here; this stub calls no OnEnable or OnDisable, unlike Unity, which
        /// calls them when an object becomes active or inactive.
        /// </summary>
        public void SetActive(bool value)
        {
            activeSelf = value;
            Engine.Wake(this);
        }

        /// <summary>
        /// Calls the method of that name, private ones too, on every component of this object.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            // A method that no component has is skipped silently in this stub, unlike Unity, whose
            // SendMessage reports an error by default when nothing receives it.
            foreach (Component component in components.ToArray())
                Engine.Send(component, methodName, value);
        }

        void Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
        }

        /// <summary>
        /// As Unity's serializer copies: fields by value, serialized List fields as their own copies.
        /// </summary>
        internal GameObject Clone(Transform parent)
        {
            GameObject clone = new GameObject(name);
            clone.activeSelf = activeSelf;
            clone.transform.position = transform.position;
            clone.transform.eulerAngles = transform.eulerAngles;
            clone.transform.SetParent(parent);
            foreach (Component component in components)
            {
                Component copy = (Component)component.Copy();
                foreach (FieldInfo field in Engine.ListFields(copy))
                {
                    if (field.GetValue(copy) != null)
                        field.SetValue(copy, Activator.CreateInstance(field.FieldType, field.GetValue(copy)));
                }
                clone.Attach(copy);
            }
            foreach (Transform child in transform)
                child.gameObject.Clone(clone.transform);
            return clone;
        }
    }
}
