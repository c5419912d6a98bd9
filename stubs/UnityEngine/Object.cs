// Stand-in for the Unity engine: objects, components, scripts and transforms, with just the
// members that the game's scripts, the start program and the tests call. Not Unity itself.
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

        /// <summary>
        /// Copies the whole hierarchy; references that point inside it are pointed at the copy's
        /// counterparts. The copy is placed and joins the running scene.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copies = new Dictionary<Object, Object>();
            GameObject copy = Copy(original, null, copies);
            foreach (MonoBehaviour script in copies.Values.OfType<MonoBehaviour>())
            {
                Remap(script, copies);
            }
            copy.name = original.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Engine.Join(copy);
            Engine.EnableTree(copy);
            return copy;
        }

        static GameObject Copy(GameObject source, Transform parent, Dictionary<Object, Object> copies)
        {
            var copy = new GameObject(source.name, (Transform)Activator.CreateInstance(source.transform.GetType()));
            copy.tag = source.tag;
            copy.active = source.active;
            copies[source] = copy;
            copies[source.transform] = copy.transform;
            copy.transform.CopyFrom(source.transform);
            copy.transform.SetParent(parent);
            foreach (Component component in source.components.Skip(1))
            {
                // MemberwiseClone copies every field, unserialized private ones included. Unity
                // builds the copy from serialized fields only, so its other fields start at their
                // initial values.
                Component clone = component.Clone();
                clone.gameObject = copy;
                copy.components.Add(clone);
                copies[component] = clone;
            }
            foreach (Transform child in source.transform.children)
            {
                Copy(child.gameObject, copy.transform, copies);
            }
            return copy;
        }

        static void Remap(MonoBehaviour script, Dictionary<Object, Object> copies)
        {
            for (Type type = script.GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = field.GetValue(script);
                    if (value is Array array)
                    {
                        var clone = (Array)array.Clone();
                        for (int i = 0; i < clone.Length; i++)
                        {
                            if (clone.GetValue(i) is Object item && copies.TryGetValue(item, out Object copy))
                            {
                                clone.SetValue(copy, i);
                            }
                        }
                        field.SetValue(script, clone);
                    }
                    else if (value is Object reference && copies.TryGetValue(reference, out Object copy))
                    {
                        field.SetValue(script, copy);
                    }
                }
            }
        }

        /// <summary>Removes the object and its children at the end of the frame.</summary>
        public static void Destroy(Object obj)
        {
            // Only GameObjects are queued here, and a component passed in is left in place. Unity
            // removes just that component.
            if (obj is GameObject gameObject)
            {
                Engine.destroying.Add(gameObject);
            }
        }

        /// <summary>
        /// The target is cast, so passing a component throws here. Unity keeps the component's
        /// whole GameObject.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).keep = true;
        }

        public static T FindObjectOfType<T>(bool includeInactive = false) where T : Object
        {
            return FindObjectsOfType<T>(includeInactive).FirstOrDefault();
        }

        public static T[] FindObjectsOfType<T>(bool includeInactive = false) where T : Object
        {
            // Searches components only, so asking for GameObject gives an empty array. Unity
            // returns the objects themselves.
            return Engine.objects.Where(o => includeInactive || o.activeInHierarchy).SelectMany(o => o.components).OfType<T>().ToArray();
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true, keep, inScene;
        public string tag = "Untagged";

        /// <summary>The new object joins the running scene.</summary>
        public GameObject(string name) : this(name, new Transform())
        {
            Engine.Join(this);
        }

        internal GameObject(string name, Transform transform)
        {
            this.name = name;
            transform.gameObject = this;
            components.Add(transform);
        }

        public Transform transform => (Transform)components[0];
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>UI components turn the object's transform into a RectTransform, as in Unity.</summary>
        public T AddComponent<T>() where T : Component, new()
        {
            if ((typeof(T) == typeof(RectTransform) || typeof(T).Namespace == "UnityEngine.UI") && !(transform is RectTransform))
            {
                Transform old = transform;
                var rect = new RectTransform { gameObject = this };
                rect.CopyFrom(old);
                rect.SetParent(old.parent);
                old.SetParent(null);
                foreach (Transform child in old.children.ToList())
                {
                    child.SetParent(rect);
                }
                components[0] = rect;
            }
            if (transform is T rectTransform)
            {
                return rectTransform;
            }
            var component = new T { gameObject = this };
            components.Add(component);
            if (component is MonoBehaviour script)
            {
                Engine.Enable(script);
            }
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>Activating runs OnEnable on the scripts that become active.</summary>
        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            active = value;
            // Only activation is handled. Deactivating runs no OnDisable here, while Unity calls
            // it on the scripts that go inactive.
            if (!was && activeInHierarchy)
            {
                Engine.EnableTree(this);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        internal Component Clone()
        {
            var clone = (Component)MemberwiseClone();
            if (clone is MonoBehaviour script)
            {
                script.started = false;
            }
            return clone;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    /// <summary>
    /// A script. Made with new instead of AddComponent, it has no object and no lifecycle.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal bool started;

        public void StartCoroutine(IEnumerator routine)
        {
            Engine.StartCoroutine(this, routine);
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }

        /// <summary>Calls the script's method of that name, private ones included, if it has one.</summary>
        internal void Send(string method, params object[] args)
        {
            var key = (GetType(), method);
            if (!methods.TryGetValue(key, out MethodInfo found))
            {
                methods[key] = found = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            }
            found?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
        }
    }

    /// <summary>
    /// Position is the parent's position plus localPosition; the z angle turns right and Translate.
    /// </summary>
    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;
        Vector3 euler;
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Transform parent { get => parentTransform; set => SetParent(value); }

        public void SetParent(Transform parent)
        {
            parentTransform?.children.Remove(this);
            parentTransform = parent;
            parent?.children.Add(this);
        }

        internal void CopyFrom(Transform other)
        {
            localPosition = other.localPosition;
            localScale = other.localScale;
            euler = other.euler;
        }

        public Vector3 position
        {
            // The parent's rotation and scale are ignored, unlike Unity, where they turn and scale
            // the local offset.
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        public Vector3 eulerAngles
        {
            get => euler;
            // Only z is wrapped into 0 to 360, and x and y are kept as given. Unity reads all
            // three angles back normalized.
            set => euler = new Vector3(value.x, value.y, (value.z % 360 + 360) % 360);
        }

        public Quaternion rotation { get => new Quaternion { euler = euler }; set => eulerAngles = value.euler; }

        public Vector3 right => Turn(new Vector3(1, 0, 0));

        public void Rotate(Vector3 eulers)
        {
            eulerAngles = euler + eulers;
        }

        public void Translate(Vector3 translation)
        {
            position = position + Turn(translation);
        }

        Vector3 Turn(Vector3 v)
        {
            double angle = euler.z * Math.PI / 180;
            float cos = (float)Math.Cos(angle), sin = (float)Math.Sin(angle);
            return new Vector3(v.x * cos - v.y * sin, v.x * sin + v.y * cos, v.z);
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition
        {
            get => localPosition;
            // Treated as the local position, with no anchors or pivot. In Unity it is measured
            // from the anchor reference point.
            set => localPosition = new Vector3(value.x, value.y, localPosition.z);
        }
    }
}
