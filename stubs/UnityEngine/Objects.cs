// Stand-in for the Unity engine (not Unity): objects, components, behaviours and transforms, just
// as far as the game's scripts call them. The frame loop that drives them is in Engine.cs.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Objects join the engine's shared list when constructed. Destroy only queues them, and the
    /// bool conversion turns false once the frame ends and marks them destroyed.
    /// </summary>
    public enum HideFlags { None = 0, DontSave = 52, HideAndDontSave = 61 }

    public class Object
    {
        public string name;
        public HideFlags hideFlags;
        internal bool destroyed;

        public static implicit operator bool(Object o) => (object)o != null && !o.destroyed;

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            // Only GameObjects can be copied here; passing a component throws an invalid cast.
            // Unity instead copies the component's object and returns the copy of the component.
            return (T)(Object)((GameObject)(Object)original).Clone(position, rotation);
        }

        public static void Destroy(Object obj)
        {
            if ((object)obj != null) Engine.doomed.Add(obj);
        }
    }

    public sealed class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool active = true;
        Transform t;

        public GameObject(string name)
        {
            this.name = name;
            t = new Transform { gameObject = this };
            Engine.objects.Add(this);
        }

        public Transform transform => t;
        public bool activeSelf => active;

        public void SetActive(bool value)
        {
            active = value;
            if (value) foreach (var c in components.ToArray()) Engine.Awake(c);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        internal Component AddComponent(Type type)
        {
            if (typeof(Transform).IsAssignableFrom(type) || typeof(EventSystems.UIBehaviour).IsAssignableFrom(type))
            {
                if (!(t is RectTransform))
                    t = new RectTransform { gameObject = this, position = t.position, rotation = t.rotation, localScale = t.localScale, parent = t.parent };
                if (typeof(Transform).IsAssignableFrom(type)) return t;
            }
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            if (active) Engine.Awake(c);
            return c;
        }

        public T GetComponent<T>() => GetComponents<T>().FirstOrDefault();

        public T[] GetComponents<T>()
        {
            var list = components.OfType<T>().ToList();
            if (t is T self) list.Insert(0, self);
            return list.ToArray();
        }

        /// <summary>
        /// Children are searched whether active or not. Unity's GetComponentInChildren() skips
        /// inactive objects.
        /// </summary>
        public T GetComponentInChildren<T>()
        {
            var found = GetComponent<T>();
            foreach (var child in t.children)
                if (found == null) found = child.gameObject.GetComponentInChildren<T>();
            return found;
        }

        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.active && !o.destroyed && o.name == name);

        public void SendMessage(string methodName, object value)
        {
            foreach (var c in components.ToArray())
                if (c is MonoBehaviour) Engine.Call(c, methodName, value);
        }

        /// <summary>
        /// Only this object is copied, not its children. Fields are copied as they stand, so
        /// references in the copy still point at the original's objects. Unity copies the whole
        /// hierarchy and points internal references at the copies.
        /// </summary>
        internal GameObject Clone(Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(name + "(Clone)") { active = false };
            copy.t.position = position;
            copy.t.rotation = rotation;
            copy.t.localScale = t.localScale;
            foreach (var c in components)
            {
                var d = copy.AddComponent(c.GetType());
                for (var type = c.GetType(); type != typeof(Component); type = type.BaseType)
                    foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        f.SetValue(d, f.GetValue(c));
            }
            copy.SetActive(active);
            return copy;
        }
    }

    public class Component : Object
    {
        internal bool awoken, started;
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Engine.clock + time));
        public void CancelInvoke(string methodName) => Engine.invokes.RemoveAll(i => i.target == this && i.method == methodName);
        public static void print(object message) => Debug.Log(message);
    }

    public class Transform : Component
    {
        Transform p;
        internal List<Transform> children = new List<Transform>();
        public Vector3 position { get; set; }
        public Quaternion rotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);
        /// <summary>
        /// Local and world values are the same here, and a parent does not move its children. In
        /// Unity, localPosition is relative to the parent.
        /// </summary>
        public Vector3 localPosition { get => position; set => position = value; }
        public Quaternion localRotation { get => rotation; set => rotation = value; }
        public Vector3 localEulerAngles { set => rotation = Quaternion.Euler(value); }

        public Transform parent
        {
            get => p;
            set { p = value; value?.children.Add(this); }
        }

        public void Rotate(Vector3 eulers) => rotation = rotation * Quaternion.Euler(eulers);
        public void Translate(Vector3 translation) => position = position + rotation * translation;
        public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position);
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
    }
}
