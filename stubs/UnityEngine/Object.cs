// Stands in for the Unity engine (the host, not rebuilt here): Object, GameObject and components,
// with Instantiate copying a whole object as the engine does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }
        internal bool destroyed;

        public static implicit operator bool(Object obj)
        {
            return !ReferenceEquals(obj, null) && !obj.destroyed;
        }

        /// <summary>Copies the collections a copy must not share with its original.</summary>
        internal virtual void Copied() { }

        public static T Instantiate<T>(T original) where T : Object
        {
            return Copy(original, null, null, null);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return Copy(original, position, rotation, null);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
        {
            return Copy(original, position, rotation, parent);
        }

        static T Copy<T>(T original, Vector3? position, Quaternion? rotation, Transform parent) where T : Object
        {
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject copy = CopyTree(source, map);
            foreach (Object made in map.Values)
            {
                Remap(made, map);
                made.Copied();
            }
            copy.name = source.name + "(Clone)";
            copy.transform.parentTransform = null;
            copy.transform.SetParent(parent);
            copy.transform.position = position ?? source.transform.position;
            copy.transform.rotation = rotation ?? source.transform.rotation;
            return (T)map[original];
        }

        static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
        {
            var copy = (GameObject)source.MemberwiseClone();
            copy.destroyed = false;
            map[source] = copy;
            copy.components = new List<Component>();
            foreach (Component component in source.components)
            {
                // MemberwiseClone copies every field, private ones too; Unity copies only
                // serialized fields, so unserialized private state that Unity would reset is
                // carried into the copy here.
                var made = (Component)component.MemberwiseClone();
                made.destroyed = false;
                map[component] = made;
                copy.components.Add(made);
            }
            copy.transform = (Transform)map[source.transform];
            copy.transform.children = new List<Transform>();
            Engine.live.Add(copy);
            foreach (Transform child in source.transform.children)
            {
                GameObject childCopy = CopyTree(child.gameObject, map);
                childCopy.transform.parentTransform = copy.transform;
                copy.transform.children.Add(childCopy.transform);
            }
            return copy;
        }

        /// <summary>Points references that lead inside the copied object at the copy.</summary>
        static void Remap(Object made, Dictionary<Object, Object> map)
        {
            for (Type type = made.GetType(); type != null; type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (field.Name == "children" || field.Name == "components")
                    {
                        continue;
                    }
                    object value = field.GetValue(made);
                    if (value is Object reference && map.TryGetValue(reference, out Object inside))
                    {
                        field.SetValue(made, inside);
                    }
                    else if (value is Array array && typeof(Object).IsAssignableFrom(array.GetType().GetElementType()))
                    {
                        var copied = (Array)array.Clone();
                        for (int i = 0; i < copied.Length; i++)
                        {
                            if (copied.GetValue(i) is Object item && map.TryGetValue(item, out Object itemInside))
                            {
                                copied.SetValue(itemInside, i);
                            }
                        }
                        field.SetValue(made, copied);
                    }
                    else if (value is IList list && !(value is Array))
                    {
                        var copied = (IList)Activator.CreateInstance(value.GetType());
                        foreach (object item in list)
                        {
                            copied.Add(item is Object o && map.TryGetValue(o, out Object itemInside) ? itemInside : item);
                        }
                        field.SetValue(made, copied);
                    }
                }
            }
        }

        /// <summary>
        /// Destruction happens at once here, detaching the object and dropping it from the live
        /// list; Unity defers it to the end of the current frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject gameObject)
            {
                gameObject.transform.SetParent(null);
                DestroyTree(gameObject);
            }
            else if (obj is Component component)
            {
                component.gameObject.components.Remove(component);
                component.destroyed = true;
            }
            else if (!ReferenceEquals(obj, null))
            {
                obj.destroyed = true;
            }
        }

        static void DestroyTree(GameObject gameObject)
        {
            gameObject.destroyed = true;
            Engine.live.Remove(gameObject);
            foreach (Component component in gameObject.components)
            {
                component.destroyed = true;
            }
            foreach (Transform child in gameObject.transform.children)
            {
                DestroyTree(child.gameObject);
            }
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Engine.live.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<T>().ToArray();
        }

        public static T[] FindObjectsOfType<T>(bool includeInactive) where T : Object
        {
            return Engine.live.Where(o => includeInactive || o.activeInHierarchy).SelectMany(o => o.components).OfType<T>().ToArray();
        }

        public override string ToString()
        {
            return name;
        }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        public Transform transform;
        public string tag = "Untagged";
        bool active = true;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform.gameObject = this;
            components.Add(transform);
            Engine.live.Add(this);
        }

        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// Only the flag changes; Unity also runs OnEnable or OnDisable here.
        /// </summary>
        public void SetActive(bool value)
        {
            active = value;
        }

        /// <summary>
        /// Unity runs Awake inside AddComponent on an active object; here it waits for the next
        /// Engine.Frame.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>Calls the named method, private or not, on each component that has it.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            // A missing receiver is skipped silently; Unity's default SendMessage logs an error
            // then.
            foreach (Component component in components.ToArray())
            {
                MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (method == null)
                {
                    continue;
                }
                Engine.Invoke(method, component, method.GetParameters().Length == 0 ? null : new[] { value });
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public Transform transform { get { return gameObject.transform; } }

        /// <summary>
        /// Any string is accepted; Unity throws on a tag not defined in the project.
        /// </summary>
        public string tag
        {
            get { return gameObject.tag; }
            set { gameObject.tag = value; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;

        /// <summary>
        /// Unity calls Awake during Instantiate for an active copy; resetting these flags leaves
        /// Awake and Start to the next Engine.Frame.
        /// </summary>
        internal override void Copied()
        {
            awoken = false;
            started = false;
        }
    }
}
