// Stand-in for the Unity engine (not Unity itself): objects, components and behaviours, with only
// the members the game's scripts call and Unity's semantics for them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        // As in Unity, a destroyed object compares equal to null and converts to false.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static implicit operator bool(Object o) { return o != null; }

        public override bool Equals(object o) { return o is Object other ? this == other : o == null && destroyed; }

        public override int GetHashCode() { return base.GetHashCode(); }

        internal Object Copy() { return (Object)MemberwiseClone(); }

        public static T Instantiate<T>(T original) where T : Object
        {
            // Only a GameObject can be cloned here: a component gives null to Clone, which then
            // throws, whereas Unity clones the component's whole object and returns the matching
            // component.
            return (T)(Object)Clone(original as GameObject, null);
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = Clone(original as GameObject, null);
            // The rotation argument is ignored, unlike Unity, which sets it on the copy.
            copy.transform.position = position;
            return copy;
        }

        static GameObject Clone(GameObject original, Transform parent)
        {
            GameObject copy = new GameObject(original.name) { tag = original.tag };
            copy.active = original.active;
            copy.components.Clear();
            foreach (Component c in original.components)
            {
                // MemberwiseClone is shallow, so a cloned script's fields still point at the
                // original's objects, while Unity redirects references inside the copied hierarchy
                // to their copies.
                Component clone = (Component)c.Copy();
                clone.gameObject = copy;
                if (clone is Transform t)
                {
                    t.children = new List<Transform>();
                    t.parent = null;
                }
                if (clone is MonoBehaviour b) b.started = false;
                copy.components.Add(clone);
            }
            if (parent != null) copy.transform.SetParent(parent);
            foreach (Transform child in original.transform.children) Clone(child.gameObject, copy.transform);
            return copy;
        }

        public static void Destroy(Object obj)
        {
            // A GameObject is removed at once, so Find stops seeing it in the same frame; Unity
            // destroys at the end of the frame.
            if (obj is GameObject go && !go.destroyed)
            {
                go.transform.SetParent(null);
                go.Remove();
            }
            else if (obj != null) obj.destroyed = true;
        }

        /// <summary>
        /// A component passed here throws on the cast, while Unity keeps the component's object.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) { ((GameObject)target).kept = true; }

        /// <summary>Every component of that type on an object active in the hierarchy.</summary>
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToArray();
        }
    }

    public sealed class GameObject : Object
    {
        internal static List<GameObject> all = new List<GameObject>();
        internal List<Component> components = new List<Component>();
        internal bool active = true, kept;

        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<RectTransform>();
            all.Add(this);
        }

        // Every object's transform is a RectTransform, as on UI objects.
        public RectTransform transform { get { return (RectTransform)components[0]; } }

        public GameObject gameObject { get { return this; } }

        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get { return !destroyed && active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value) { active = value; }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

        /// <summary>Self first, then the children depth first, on active objects only.</summary>
        public T GetComponentInChildren<T>()
        {
            if (!activeInHierarchy) return default(T);
            T found = GetComponent<T>();
            foreach (Transform child in transform.children)
            {
                if (found != null) break;
                found = child.gameObject.GetComponentInChildren<T>();
            }
            return found;
        }

        public void SendMessage(string methodName)
        {
            bool received = false;
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
                received |= Player.Call(b, methodName);
            if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        /// <summary>An active object by name; a name with '/' is matched against the end of the parent chain.</summary>
        public static GameObject Find(string name)
        {
            string[] path = name.Split('/');
            return all.FirstOrDefault(g => g.activeInHierarchy && Matches(g.transform, path, path.Length - 1));
        }

        static bool Matches(Transform t, string[] path, int i)
        {
            if (i < 0) return true;
            return t != null && t.name == path[i] && Matches(t.parent, path, i - 1);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return all.Where(g => g.activeInHierarchy && g.tag == tag).ToArray();
        }

        internal void Remove()
        {
            foreach (Transform child in transform.children.ToList()) child.gameObject.Remove();
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>())
                if (b.started) Player.Call(b, "OnDestroy");
            destroyed = true;
            components.ForEach(c => c.destroyed = true);
            all.Remove(this);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public RectTransform transform { get { return gameObject.transform; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
    }

    public class Transform : Component
    {
        internal List<Transform> children = new List<Transform>();

        public Vector3 position, localPosition, localScale = Vector3.one;

        public Transform parent { get; internal set; }

        public Transform GetChild(int index) { return children[index]; }

        public void SetParent(Transform newParent)
        {
            // Positions are left as they were, and position and localPosition are separate fields,
            // while Unity keeps the world position by default and derives one from the other.
            if (parent != null) parent.children.Remove(this);
            parent = newParent;
            if (newParent != null) newParent.children.Add(this);
        }

        /// <summary>There is no renderer here: a rotation changes nothing the scripts read.</summary>
        public void Rotate(Vector3 axis, float angle) { }
    }

    public class RectTransform : Transform
    {
        public Vector2 pivot, sizeDelta;
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        internal bool isActiveAndEnabled { get { return !destroyed && enabled && gameObject.activeInHierarchy; } }

        public Coroutine StartCoroutine(IEnumerator routine) { return Player.StartCoroutine(this, routine); }

        public Coroutine StartCoroutine(string methodName)
        {
            return StartCoroutine((IEnumerator)Player.Method(this, methodName).Invoke(this, null));
        }

        public void Invoke(string methodName, float time) { Player.Invoke(this, methodName, time); }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal float until;
        internal int afterFrame;
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public RequireComponent(Type requiredComponent) { }
    }

    public class Sprite : Object { }

    public class Font : Object { }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        /// <summary>There is no sound device: prints the clip it plays.</summary>
        public void Play() { Console.WriteLine("sound: " + (clip == null ? "none" : clip.name)); }
    }
}
