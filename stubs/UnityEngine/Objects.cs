// Stand-in for the Unity engine's object model: GameObject, Component, Transform, MonoBehaviour,
// Instantiate and Destroy. Awake, Start, Update and coroutines are run by the Host class.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        /// <summary>
        /// Copies the object with its children and components. References inside the copied tree
        /// point at the copies; run-time listeners and events are not copied.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            var source = original as GameObject ?? ((Component) (Object) original).gameObject;
            var map = new Dictionary<Object, Object>();
            var copy = source.CopyTree(null, map);
            foreach (var pair in map.Where(p => p.Key is Component))
                ((Component) pair.Value).CopyFrom((Component) pair.Key, map);
            copy.name = source.name + "(Clone)";
            Host.Wake(copy);
            return (T) map[original];
        }

        /// <summary>
        /// Takes the object out of the scene at the end of the frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            // Destroying a component throws InvalidCastException in this stub, unlike Unity, which
            // removes just that component from its GameObject.
            Host.Destroyed.Add((GameObject) obj);
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> Components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            // Every new GameObject gets a RectTransform in this stub, unlike Unity, which gives it
            // a plain Transform.
            transform = new RectTransform();
            Attach(transform);
            Host.Roots.Add(this);
        }

        public Transform transform { get; }

        public GameObject gameObject => this;

        public bool activeSelf { get; private set; } = true;

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            activeSelf = value;
            Host.Wake(this);
        }

        public T AddComponent<T>() where T : Component => (T) AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var component = Attach((Component) Activator.CreateInstance(type));
            Host.Wake(this);
            return component;
        }

        public T GetComponent<T>() => Components.OfType<T>().FirstOrDefault();

        private Component Attach(Component component)
        {
            component.gameObject = this;
            Components.Add(component);
            return component;
        }

        internal GameObject CopyTree(Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(name) { activeSelf = activeSelf };
            copy.transform.SetParent(parent, false);
            map[this] = copy;
            map[transform] = copy.transform;
            foreach (var component in Components.Where(c => c != transform))
                map[component] = copy.Attach((Component) Activator.CreateInstance(component.GetType()));
            foreach (var child in transform.Children.ToList())
                child.gameObject.CopyTree(copy.transform, map);
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        /// <summary>
        /// Copies the serialized fields (public or [SerializeField]), pointing references into the
        /// copied tree at their copies.
        /// </summary>
        internal virtual void CopyFrom(Component source, Dictionary<Object, Object> map)
        {
            for (var type = GetType(); type != typeof(Component) && type != typeof(MonoBehaviour); type = type.BaseType)
            {
                foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!field.IsPublic && !field.IsDefined(typeof(SerializeField)))
                        continue;
                    var value = field.GetValue(source);
                    field.SetValue(this, value is Object o && map.TryGetValue(o, out var copy) ? copy : value);
                }
            }
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> Children = new List<Transform>();

        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = Vector3.one;
        public Vector3 localEulerAngles { get; set; }

        public Transform parent { get; private set; }

        /// <summary>
        /// The parent's position plus localPosition; rotation and scale are not applied.
        /// </summary>
        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        public void SetParent(Transform newParent) => SetParent(newParent, true);

        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            var world = position;
            if (parent == null) Host.Roots.Remove(gameObject);
            else parent.Children.Remove(this);
            parent = newParent;
            if (parent == null) Host.Roots.Add(gameObject);
            else parent.Children.Add(this);
            if (worldPositionStays) position = world;
            Host.Wake(gameObject);
        }

        internal override void CopyFrom(Component source, Dictionary<Object, Object> map)
        {
            var from = (Transform) source;
            localPosition = from.localPosition;
            localScale = from.localScale;
            localEulerAngles = from.localEulerAngles;
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta { get; set; }

        internal override void CopyFrom(Component source, Dictionary<Object, Object> map)
        {
            base.CopyFrom(source, map);
            sizeDelta = ((RectTransform) source).sizeDelta;
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool Awoken, Started;

        /// <summary>
        /// Returns nothing in this stub, unlike Unity, which returns a Coroutine that can be passed
        /// to StopCoroutine.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
                Host.Coroutines.Add((this, routine, Host.FrameCount));
        }
    }
}
