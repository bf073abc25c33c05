// Plain stand-in of the Unity engine's object model (Object, Component, Behaviour, MonoBehaviour,
// GameObject), so the game's scripts can run without the engine.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // As in the engine, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object other) { return other is Object o && this == o; }
        public override int GetHashCode() { return base.GetHashCode(); }

        /// <summary>
        /// Components are cloned shallowly, so a field that points into the original's hierarchy
        /// still points there in the copy; Unity remaps such references to the copy.
        /// </summary>
        public static Object Instantiate(Object original)
        {
            Component component = original as Component;
            GameObject copy = (component != null ? component.gameObject : (GameObject)original).Copy(null);
            if (copy.activeInHierarchy) copy.Propagate(true);
            return component != null ? copy.components[component.gameObject.components.IndexOf(component)] : copy;
        }

        /// <summary>
        /// Destruction here is immediate and sends no OnDestroy, while Unity delays Destroy to the
        /// end of the frame and calls OnDestroy. A destroyed component stays in its object's list,
        /// so GetComponent can still return it, though it compares equal to null.
        /// </summary>
        public static void Destroy(Object obj)
        {
            GameObject gameObject = obj as GameObject;
            if (gameObject == null) { obj.destroyed = true; return; }
            if (gameObject.activeInHierarchy) gameObject.Propagate(false);
            gameObject.transform.Attach(null);
            foreach (GameObject g in gameObject.Tree()) g.Remove();
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return GameObject.All.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).FirstOrDefault();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public Camera camera { get { return GetComponent<Camera>(); } }
        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
        public T[] GetComponentsInChildren<T>() where T : Component
        {
            return gameObject.Tree().SelectMany(g => g.components.OfType<T>()).ToArray();
        }

        internal virtual void Activated(bool on) { }

        internal virtual Component CloneFor(GameObject owner)
        {
            Component clone = (Component)MemberwiseClone();
            clone.gameObject = owner;
            return clone;
        }

        internal void Send(string message)
        {
            MethodInfo method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (method != null) method.Invoke(this, null);
        }
    }

    public class Behaviour : Component
    {
        private bool isEnabled = true;
        private bool awoken;
        internal bool started;

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (value == isEnabled) return;
                isEnabled = value;
                if (gameObject.activeInHierarchy) Send(value ? "OnEnable" : "OnDisable");
            }
        }

        internal override void Activated(bool on)
        {
            if (on && !awoken) { awoken = true; Send("Awake"); }
            if (isEnabled) Send(on ? "OnEnable" : "OnDisable");
        }

        internal override Component CloneFor(GameObject owner)
        {
            Behaviour clone = (Behaviour)base.CloneFor(owner);
            clone.awoken = clone.started = false;
            return clone;
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.invokes.Add(new Engine.Invocation { target = this, method = methodName, next = Time.time + time, rate = repeatRate });
        }

        public void CancelInvoke(string methodName)
        {
            Engine.invokes.RemoveAll(i => i.target == this && i.method == methodName);
        }
    }

    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> All = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        private bool active = true;
        public string tag = "Untagged";
        public Transform transform { get; private set; }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        public GameObject(string name)
        {
            this.name = name;
            All.Add(this);
            transform = new Transform { gameObject = this };
            components.Add(transform);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        private Component AddComponent(Type type)
        {
            foreach (RequireComponent required in type.GetCustomAttributes<RequireComponent>(true))
                if (!components.Any(c => required.type.IsInstanceOfType(c))) AddComponent(required.type);
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            if (activeInHierarchy) component.Activated(true);
            return component;
        }

        public void SetActive(bool value)
        {
            if (value == active) return;
            bool was = activeInHierarchy;
            active = value;
            if (was != activeInHierarchy) Propagate(value);
        }

        // Sends Awake/OnEnable or OnDisable down the tree, to the objects whose own flag is on.
        internal void Propagate(bool on)
        {
            foreach (Component component in components.ToList()) component.Activated(on);
            foreach (Transform child in transform.children.ToList())
                if (child.gameObject.active) child.gameObject.Propagate(on);
        }

        // Marks this object and its components destroyed, without any message.
        internal void Remove()
        {
            destroyed = true;
            foreach (Component component in components) component.destroyed = true;
            All.Remove(this);
        }

        internal IEnumerable<GameObject> Tree()
        {
            return new[] { this }.Concat(transform.children.ToList().SelectMany(c => c.gameObject.Tree()));
        }

        // Copies this object with its children and components, without sending any message.
        internal GameObject Copy(Transform parent)
        {
            GameObject copy = new GameObject(name) { active = active, tag = tag };
            copy.components.Clear();
            foreach (Component component in components) copy.components.Add(component.CloneFor(copy));
            copy.transform = copy.GetComponent<Transform>();
            copy.transform.Attach(parent);
            foreach (Transform child in transform.children) child.gameObject.Copy(copy.transform);
            return copy;
        }

        /// <summary>
        /// This stub matches the whole name only, while Unity also accepts a path with '/' and
        /// walks the hierarchy.
        /// </summary>
        public static GameObject Find(string name)
        {
            return All.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }

        public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }

        /// <summary>
        /// This stub searches inactive children too, while Unity's GetComponentInChildren skips
        /// inactive objects by default.
        /// </summary>
        public T GetComponentInChildren<T>() where T : Component { return transform.GetComponentsInChildren<T>().FirstOrDefault(); }

        /// <summary>
        /// This does nothing when no component has the method, while Unity's default requires a
        /// receiver and logs an error.
        /// </summary>
        public void SendMessage(string methodName)
        {
            foreach (Component component in components.ToList()) component.Send(methodName);
        }
    }
}
