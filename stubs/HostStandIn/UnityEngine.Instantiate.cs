// Stand-in for Unity's Object.Instantiate: copies a game object's hierarchy and components, references inside the copy pointing at the copy.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public partial class Object
    {
        public static T Instantiate<T>(T original) where T : Object
        {
            if (original is GameObject gameObject)
            {
                Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
                List<(Component source, Component copy)> pairs = new List<(Component, Component)>();
                GameObject copy = GameObject.CloneTree(gameObject, map, pairs);
                copy.name = gameObject.name + "(Clone)";
                foreach ((Component source, Component target) in pairs)
                {
                    CopyFields(source, target, map);
                }

                foreach ((Component source, Component target) in pairs)
                {
                    if (!(target is Transform))
                    {
                        HostLoop.Awaken(target);
                    }
                }

                return (T)(Object)copy;
            }

            // Unity's Instantiate also clones components and ScriptableObjects, but this stub
            // throws for anything that is not a game object.
            throw new NotSupportedException("Instantiate copies game objects only.");
        }

        private static void CopyFields(Component source, Component target, Dictionary<object, object> map)
        {
            for (Type type = source.GetType(); type != null && type != typeof(Component); type = type.BaseType)
            {
                // Every instance field is copied, including private unserialized ones, which
                // Unity's Instantiate leaves at their initial values.
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // Read-only fields keep what the new component's constructor made (its own lists and sets).
                    if (field.IsInitOnly)
                    {
                        continue;
                    }

                    object value = field.GetValue(source);
                    if (value is Array array && typeof(Object).IsAssignableFrom(array.GetType().GetElementType()))
                    {
                        Array copied = (Array)array.Clone();
                        for (int i = 0; i < copied.Length; i++)
                        {
                            object element = copied.GetValue(i);
                            if (element != null && map.TryGetValue(element, out object mappedElement))
                            {
                                copied.SetValue(mappedElement, i);
                            }
                        }

                        value = copied;
                    }
                    else if (value != null && map.TryGetValue(value, out object mapped))
                    {
                        value = mapped;
                    }

                    field.SetValue(target, value);
                }
            }
        }
    }

    public partial class GameObject
    {
        internal static GameObject CloneTree(GameObject source, Dictionary<object, object> map, List<(Component, Component)> pairs)
        {
            GameObject copy = new GameObject(source.name);
            copy.activeSelfValue = source.activeSelfValue;
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.transform.position = source.transform.position;
            foreach (Component component in source.components)
            {
                if (component is Transform || component.IsDestroyed)
                {
                    continue;
                }

                Component clone = (Component)Activator.CreateInstance(component.GetType(), true);
                copy.Attach(clone);
                map[component] = clone;
                pairs.Add((component, clone));
            }

            foreach (Transform child in source.transform.Children)
            {
                GameObject childCopy = CloneTree(child.gameObject, map, pairs);
                childCopy.transform.SetParent(copy.transform, false);
            }

            return copy;
        }
    }
}
