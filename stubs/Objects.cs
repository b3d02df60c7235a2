// Stand-in for Unity's engine: objects, components and behaviours, only as far as the game uses them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static void Destroy(Object obj) { Engine.destroys.Add(obj); }
        public static void DestroyImmediate(Object obj) { obj.Remove(); }
        /// <summary>
        /// Destroy or DestroyImmediate on anything but a GameObject, such as a component, does
        /// nothing here, since only GameObject overrides Remove; Unity removes the component.
        /// </summary>
        internal virtual void Remove() { }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool destroyed;
        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        internal bool Live => !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.Live);

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        Component AddComponent(Type type)
        {
            foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (!components.Any(required.type.IsInstanceOfType)) AddComponent(required.type);
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            if (component is MonoBehaviour behaviour) Engine.behaviours.Add(behaviour);
            if (Live) { component.Wake(); component.Send("OnEnable"); }
            return component;
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

        /// <summary>
        /// Deactivating here sends no OnDisable, unlike Unity; coroutines of objects no longer live
        /// are dropped, as Unity stops them.
        /// </summary>
        public void SetActive(bool value)
        {
            bool wasLive = Live;
            activeSelf = value;
            if (!wasLive && Live) foreach (var c in components.ToArray()) { c.Wake(); c.Send("OnEnable"); }
            Engine.coroutines.RemoveAll(c => !c.owner.gameObject.Live);
        }

        /// <summary>
        /// Removal sends no OnDestroy here, unlike Unity.
        /// </summary>
        internal override void Remove()
        {
            if (destroyed) return;
            destroyed = true;
            Engine.objects.Remove(this);
            transform.parent = null;
            foreach (var child in transform.children.ToArray()) child.gameObject.Remove();
            Engine.behaviours.RemoveAll(b => b.gameObject == this);
            Engine.coroutines.RemoveAll(c => c.owner.gameObject == this);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        bool awake;
        public Transform transform => gameObject.transform;
        public GUIText guiText => GetComponent<GUIText>();
        public GUITexture guiTexture => GetComponent<GUITexture>();
        public ParticleSystem particleSystem => GetComponent<ParticleSystem>();
        public Rigidbody rigidbody => GetComponent<Rigidbody>();
        public Animation animation => GetComponent<Animation>();

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

        /// <summary>
        /// Inactive children are included here; Unity's overload without arguments skips them.
        /// </summary>
        public T[] GetComponentsInChildren<T>()
        {
            return gameObject.components.OfType<T>()
                .Concat(transform.children.SelectMany(c => c.GetComponentsInChildren<T>())).ToArray();
        }

        // Awake comes once, when the object is first active.
        internal void Wake() { if (!awake) { awake = true; Send("Awake"); } }

        // Calls a message such as Start or Update by name, public or private, as the engine does.
        internal object Send(string message)
        {
            var method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
                null, Type.EmptyTypes, null);
            return method?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public void StartCoroutine(string methodName) { Engine.Run(this, (IEnumerator)Send(methodName)); }
    }

    public enum Space { World, Self }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;
        /// <summary>
        /// Position and rotation here are plain world values: moving or turning a parent leaves its
        /// children in place, unlike Unity.
        /// </summary>
        public Vector3 position;
        public Quaternion rotation = new Quaternion(0, 0, 0, 1);

        public Vector3 localEulerAngles { set { rotation = Quaternion.Euler(value); } }
        public int childCount => children.Count;

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public void Translate(Vector3 translation, Space relativeTo)
        {
            position += relativeTo == Space.Self ? rotation * translation : translation;
        }

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            var turn = Quaternion.AngleAxis(angle, axis);
            position = point + turn * (position - point);
            rotation = turn * rotation;
        }
    }

    public class ExecuteInEditMode : Attribute { }

    public class RequireComponent : Attribute
    {
        public readonly Type type;
        public RequireComponent(Type type) { this.type = type; }
    }
}
