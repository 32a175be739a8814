// Stand-in for the Unity engine (UnityEngine): components and behaviours.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject owner;

        public GameObject gameObject
        {
            // Still returns the owner after the component is destroyed, where Unity throws a
            // MissingReferenceException.
            get { return owner; }
        }

        public Transform transform
        {
            get { return owner.transform; }
        }

        /// <summary>
        /// Unity 4's shortcut for GetComponent&lt;Renderer&gt;().
        /// </summary>
        public Renderer renderer
        {
            get { return GetComponent<Renderer>(); }
        }

        public override string name
        {
            get { return owner.name; }
            set { owner.name = value; }
        }

        internal override bool IsDestroyed
        {
            get { return destroyed || owner == null || owner.destroyed; }
        }

        public T GetComponent<T>() where T : Component
        {
            return owner.GetComponent<T>();
        }

        public T GetComponentInChildren<T>() where T : Component
        {
            return owner.GetComponentInChildren<T>();
        }

        public T[] GetComponentsInChildren<T>() where T : Component
        {
            return owner.GetComponentsInChildren<T>();
        }
    }

    public class Behaviour : Component
    {
        internal bool enabledState = true;

        internal bool awoken;
        internal bool started;
        internal bool onEnableCalled;

        /// <summary>
        /// Turning it off stops Update and calls OnDisable; turning it on calls OnEnable.
        /// </summary>
        public bool enabled
        {
            get { return enabledState; }
            set
            {
                if (enabledState == value)
                {
                    return;
                }
                enabledState = value;
                if (value)
                {
                    Engine.EnableIfReady(this);
                }
                else if (onEnableCalled)
                {
                    onEnableCalled = false;
                    Engine.Call(this, "OnDisable");
                }
            }
        }
    }
}
