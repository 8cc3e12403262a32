// Stand-in for Unity's object model: objects with the Unity null rule, game objects holding components, transforms, behaviours and the host's tick.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public partial class Object
    {
        private static int nextInstanceId = 1;
        private readonly int instanceId = nextInstanceId++;
        private bool destroyed;

        public virtual string name { get; set; }

        public int GetInstanceID() => instanceId;

        internal bool IsDestroyed => destroyed;

        /// <summary>
        /// Destroy acts at once in this stub, running OnDestroy and marking the object destroyed
        /// before it returns; Unity defers destruction to the end of the current frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is null || obj.destroyed)
            {
                return;
            }

            obj.OnHostDestroy();
        }

        /// <summary>
        /// Does nothing in this stub; Unity keeps the target's root object alive across scene
        /// loads.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
        }

        internal virtual void OnHostDestroy()
        {
            destroyed = true;
        }

        public static implicit operator bool(Object obj) => !(obj is null) && !obj.destroyed;

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed;
            bool bNull = b is null || b.destroyed;
            if (aNull || bNull)
            {
                return aNull && bNull;
            }

            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public override bool Equals(object other) => other is Object obj ? this == obj : other == null && !this;

        public override int GetHashCode() => instanceId;

        public override string ToString() => name;
    }

    public partial class GameObject : Object
    {
        private readonly List<Component> components = new List<Component>();
        private bool activeSelfValue = true;

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            transform = components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
            Attach(transform);
            foreach (Type type in components.Where(t => !typeof(Transform).IsAssignableFrom(t)))
            {
                AddComponent(type);
            }
        }

        public Transform transform { get; }
        public bool activeSelf => activeSelfValue;
        public bool activeInHierarchy => activeSelfValue && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Only sets the flag here; Unity also calls OnEnable or OnDisable on the object's
        /// behaviours.
        /// </summary>
        public void SetActive(bool value) => activeSelfValue = value;

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        /// <summary>
        /// Runs Awake but never OnEnable, unlike Unity, which calls OnEnable right after Awake on
        /// an active object.
        /// </summary>
        public Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type, true);
            Attach(component);
            HostLoop.Awaken(component);
            return component;
        }

        private void Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
        }

        public T GetComponent<T>() => components.Where(IsLive).OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.Where(IsLive).OfType<T>().ToArray();

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<T> found = new List<T>();
            Collect(this, includeInactive, found);
            return found.ToArray();
        }

        public T GetComponentInParent<T>()
        {
            for (Transform current = transform; current != null; current = current.parent)
            {
                T component = current.gameObject.GetComponent<T>();
                if (component != null)
                {
                    return component;
                }
            }

            return default;
        }

        private static void Collect<T>(GameObject node, bool includeInactive, List<T> found)
        {
            if (!includeInactive && !node.activeInHierarchy)
            {
                return;
            }

            found.AddRange(node.GetComponents<T>());
            foreach (Transform child in node.transform.Children)
            {
                Collect(child.gameObject, includeInactive, found);
            }
        }

        private static bool IsLive(Component component) => !component.IsDestroyed;

        internal override void OnHostDestroy()
        {
            foreach (Transform child in transform.Children.ToArray())
            {
                Destroy(child.gameObject);
            }

            foreach (Component component in components.ToArray())
            {
                Destroy(component);
            }

            transform.SetParent(null);
            base.OnHostDestroy();
        }
    }

    public partial class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        /// <summary>A component's name is its game object's name.</summary>
        public override string name
        {
            get => gameObject != null ? gameObject.name : base.name;
            set
            {
                if (gameObject != null)
                {
                    gameObject.name = value;
                }
                else
                {
                    base.name = value;
                }
            }
        }

        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T[] GetComponents<T>() => gameObject.GetComponents<T>();
        public T GetComponentInParent<T>() => gameObject.GetComponentInParent<T>();

        internal override void OnHostDestroy()
        {
            HostLoop.Invoke(this, "OnDestroy");
            base.OnHostDestroy();
        }
    }

    public partial class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
        public bool isActiveAndEnabled => enabled && gameObject != null && gameObject.activeInHierarchy;
    }

    public partial class MonoBehaviour : Behaviour
    {
    }

    public partial class Transform : Component
    {
        private readonly List<Transform> children = new List<Transform>();

        public Transform parent { get; private set; }
        /// <summary>
        /// A plain stored value here, so moving a parent does not move its children; Unity's
        /// position is in world space and follows the parent.
        /// </summary>
        public Vector3 position { get; set; }
        public int childCount => children.Count;

        internal IReadOnlyList<Transform> Children => children;

        public Transform GetChild(int index) => children[index];

        public void SetParent(Transform newParent) => SetParent(newParent, true);

        /// <summary>
        /// worldPositionStays is ignored and no position changes on reparenting, whereas Unity
        /// adjusts the local position to keep the world one when it is true.
        /// </summary>
        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
        }
    }

    /// <summary>The host's clock. The example and the tests call <see cref="HostLoop.Tick"/> for one frame.</summary>
    public static partial class Time
    {
        public static float unscaledTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        /// <summary>
        /// The tick adds the same delta to time and unscaledTime, so there is no time scale here,
        /// unlike Unity's Time.time.
        /// </summary>
        public static float time { get; internal set; }
    }

    /// <summary>The engine's frame loop: runs Awake when a component is added, Start before its first tick and Update on each live, enabled behaviour per tick.</summary>
    public static class HostLoop
    {
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        private static readonly HashSet<MonoBehaviour> unstarted = new HashSet<MonoBehaviour>();

        public static void Tick(float deltaTime)
        {
            Time.unscaledDeltaTime = deltaTime;
            Time.unscaledTime += deltaTime;
            Time.time += deltaTime;
            behaviours.RemoveAll(b => b.IsDestroyed);
            foreach (MonoBehaviour behaviour in behaviours.ToArray())
            {
                if (!behaviour.IsDestroyed && behaviour.isActiveAndEnabled && unstarted.Remove(behaviour))
                {
                    Invoke(behaviour, "Start");
                }
            }

            foreach (MonoBehaviour behaviour in behaviours.ToArray())
            {
                if (!behaviour.IsDestroyed && behaviour.isActiveAndEnabled)
                {
                    Invoke(behaviour, "Update");
                }
            }
        }

        internal static void Awaken(Component component)
        {
            if (component is MonoBehaviour behaviour)
            {
                behaviours.Add(behaviour);
                unstarted.Add(behaviour);
            }

            Invoke(component, "Awake");
        }

        internal static void Invoke(Component component, string message)
        {
            for (Type type = component.GetType(); type != null && type != typeof(Component); type = type.BaseType)
            {
                MethodInfo method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (method != null)
                {
                    try
                    {
                        method.Invoke(component, null);
                    }
                    catch (TargetInvocationException e)
                    {
                        Debug.LogException(e.InnerException);
                    }

                    return;
                }
            }
        }
    }

    public static partial class Debug
    {
        public static void LogError(object message) => Console.Error.WriteLine(message);
        public static void LogException(Exception exception) => Console.Error.WriteLine(exception);
    }
}
