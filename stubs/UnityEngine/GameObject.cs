// Stand-in for the Unity engine (UnityEngine): game objects, their components, activation and
// SendMessage.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool live;
        internal bool keepOnLoad;
        internal bool active = true;

        /// <summary>
        /// A plain field with no range check, unlike Unity, which refuses a layer outside 0 to 31.
        /// </summary>
        public int layer;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name)
        {
            this.name = name;
            Transform t = new Transform();
            t.owner = this;
            components.Add(t);
            Engine.Register(this);
        }

        public Transform transform
        {
            get { return (Transform)components[0]; }
        }

        public bool activeSelf
        {
            get { return active; }
        }

        public bool activeInHierarchy
        {
            get
            {
                Transform parent = transform.parent;
                return active && (parent == null || parent.gameObject.activeInHierarchy);
            }
        }

        public void SetActive(bool value)
        {
            if (active == value)
            {
                return;
            }
            bool wasActive = activeInHierarchy;
            active = value;
            bool isActive = activeInHierarchy;
            if (!wasActive && isActive)
            {
                Engine.Activate(this);
            }
            else if (wasActive && !isActive)
            {
                Engine.Deactivate(this);
            }
        }

        public T AddComponent<T>() where T : Component
        {
            if (typeof(T) == typeof(RectTransform) || typeof(T) == typeof(Transform))
            {
                return (T)(Component)ReplaceTransform();
            }
            T component = (T)Activator.CreateInstance(typeof(T), true);
            component.owner = this;
            components.Add(component);
            Engine.Added(component);
            return component;
        }

        /// <summary>
        /// As in Unity, a RectTransform takes the place of the plain Transform.
        /// </summary>
        private RectTransform ReplaceTransform()
        {
            RectTransform existing = transform as RectTransform;
            if (existing != null)
            {
                return existing;
            }
            Transform old = transform;
            RectTransform rect = new RectTransform();
            rect.owner = this;
            rect.CopyPlacement(old);
            rect.parentTransform = old.parentTransform;
            rect.children.AddRange(old.children);
            foreach (Transform child in rect.children)
            {
                child.parentTransform = rect;
            }
            if (old.parentTransform != null)
            {
                List<Transform> siblings = old.parentTransform.children;
                siblings[siblings.IndexOf(old)] = rect;
            }
            components[0] = rect;
            return rect;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component c in components)
            {
                if (c is T && !c.destroyed)
                {
                    return (T)c;
                }
            }
            return null;
        }

        public T[] GetComponents<T>() where T : Component
        {
            List<T> found = new List<T>();
            foreach (Component c in components)
            {
                if (c is T && !c.destroyed)
                {
                    found.Add((T)c);
                }
            }
            return found.ToArray();
        }

        /// <summary>
        /// Searches this object and its children, active objects only, as Unity does.
        /// </summary>
        public T GetComponentInChildren<T>() where T : Component
        {
            T[] all = GetComponentsInChildren<T>();
            return all.Length > 0 ? all[0] : null;
        }

        public T[] GetComponentsInChildren<T>() where T : Component
        {
            List<T> found = new List<T>();
            Collect(this, found);
            return found.ToArray();
        }

        private static void Collect<T>(GameObject go, List<T> found) where T : Component
        {
            if (!go.activeInHierarchy)
            {
                return;
            }
            found.AddRange(go.GetComponents<T>());
            foreach (Transform child in go.transform.children)
            {
                Collect(child.gameObject, found);
            }
        }

        /// <summary>
        /// Calls the named method, at any access level, on every MonoBehaviour of this active
        /// object; a method with one parameter gets the value.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            if (!activeInHierarchy)
            {
                return;
            }
            bool received = false;
            foreach (Component c in components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb == null)
                {
                    continue;
                }
                MethodInfo method = Engine.FindMethod(mb.GetType(), methodName);
                if (method == null)
                {
                    continue;
                }
                received = true;
                object[] args = method.GetParameters().Length == 1 ? new object[] { value } : new object[0];
                Engine.Invoke(mb, method, args);
            }
            if (!received)
            {
                // A missing receiver goes to Debug.Log here, while Unity, which requires a
                // receiver by default, reports it as an error.
                Debug.Log("SendMessage " + methodName + " has no receiver! (" + name + ")");
            }
        }
    }
}
