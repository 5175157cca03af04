// Stand-in for the Unity engine, not Unity's code: Object, GameObject, Component, Transform,
// MonoBehaviour and the small types that the scripts use, with only the members that they call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public string name { get; set; }

        // As in the engine, a destroyed object tests false and equals null.
        public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destroyed;

        public static bool operator ==(Object a, Object b) => (!a && !b) || ReferenceEquals(a, b);

        public static bool operator !=(Object a, Object b) => !(a == b);

        public override bool Equals(object other) => ReferenceEquals(this, other);

        public override int GetHashCode() => base.GetHashCode();

        public override string ToString() => name + " (" + GetType().Name + ")";

        /// <summary>
        /// Takes only a GameObject here and throws on a component, which Unity's Destroy removes
        /// from its object.
        /// </summary>
        public static void Destroy(Object obj) => Engine.Destroy((GameObject)obj);

        /// <summary>
        /// Likewise a GameObject only, where Unity also accepts a component and keeps its object.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;

        // Copies the object with its children and their components; listeners added with AddListener are not copied.
        public static T Instantiate<T>(T original) where T : Object
        {
            // Fields are copied as they are, private ones included, and references to parts of the
            // original are not moved to the copy's parts as Unity's Instantiate does; a component
            // passed here throws.
            var copy = Copy((GameObject)(Object)original);
            copy.name += "(Clone)";
            return (T)(Object)copy;
        }

        static GameObject Copy(GameObject original)
        {
            var copy = new GameObject(original.name);
            copy.transform.localScale = original.transform.localScale;
            foreach (var component in original.components.Where(c => !(c is Transform)))
            {
                copy.Add(component.Copy());
            }
            foreach (var child in original.transform.children)
            {
                Copy(child.gameObject).transform.parent = copy.transform;
            }
            copy.SetActive(original.activeSelf);
            return copy;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public Transform transform { get; }

        public bool activeSelf { get; private set; } = true;

        public bool active
        {
            get => activeSelf;
            set => SetActive(value);
        }

        internal bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>
        /// Awake and OnEnable wait for the next frame or SetActive here, while Unity calls them
        /// inside AddComponent on an active object.
        /// </summary>
        public T AddComponent<T>() where T : Component, new() => (T)Add(new T());

        internal Component Add(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        // OnDisable for the scripts that go inactive with the object, Awake (once) and OnEnable for those that come active.
        // As in the engine, a destroyed object throws.
        public void SetActive(bool value)
        {
            if (destroyed)
            {
                throw new InvalidOperationException("The GameObject " + name + " has been destroyed but is still accessed.");
            }
            if (value == activeSelf)
            {
                return;
            }
            if (!value && activeInHierarchy)
            {
                Engine.Disable(this);
            }
            activeSelf = value;
            if (value && activeInHierarchy)
            {
                Engine.Enable(this);
            }
        }

        // Active objects only.
        public static GameObject Find(string name) => Engine.Walk(false).FirstOrDefault(g => g.name == name);

        // Calls the method of that name on each of the object's scripts that has one.
        public void SendMessage(string methodName, object value)
        {
            foreach (var script in components.OfType<MonoBehaviour>().ToList())
            {
                Engine.Call(script, methodName, value);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public T[] GetComponentsInChildren<T>(bool includeInactive) =>
            Engine.Walk(gameObject, includeInactive).SelectMany(g => g.components.OfType<T>()).ToArray();

        internal virtual Component Copy() => (Component)MemberwiseClone();
    }

    public class Transform : Component, IEnumerable
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localScale { get; set; } = Vector3.one;

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                parentTransform?.children.Add(this);
            }
        }

        // A direct child, active or not.
        public Transform Find(string n) => children.FirstOrDefault(c => c.gameObject.name == n);

        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started, enabledCalled;

        public static void print(object message) => Console.WriteLine(message ?? "Null");

        // The method is called on a later frame.
        public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName));

        internal override Component Copy()
        {
            var copy = (MonoBehaviour)base.Copy();
            copy.awoken = copy.started = copy.enabledCalled = false;
            return copy;
        }
    }

    public class Sprite : Object
    {
        public Rect textureRect { get; set; }
    }

    public class Font : Object
    {
        public Font(string name)
        {
            this.name = name;
        }
    }

    public struct Rect
    {
        public float width { get; set; }
        public float height { get; set; }
    }

    public struct Vector3
    {
        public float x, y, z;

        public static Vector3 one => new Vector3 { x = 1, y = 1, z = 1 };
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute
    {
    }
}
