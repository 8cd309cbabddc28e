// Stand-in for the Unity engine (UnityEngine): Object, GameObject, Component, Behaviour, MonoBehaviour and
// Transform as a plain object tree, written from how src/ calls them. Not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string objectName = "";
        internal bool destroyed;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        // A destroyed object tests false and compares equal to null, as in Unity.
        public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
        public static bool operator ==(Object a, Object b)
        {
            bool aLive = a, bLive = b;
            if (!aLive || !bLive) return !aLive && !bLive;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return o is Object other ? this == other : (o == null && !this); }
        public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }

        public static T Instantiate<T>(T original) where T : Object
        {
            if (original is GameObject go) return (T)(Object)Cloner.CloneTree(go, out _);
            if (original is Component c)
            {
                Cloner.CloneTree(c.gameObject, out var map);
                return (T)map[c];
            }
            var copy = (Object)original.MemberwiseClone();
            copy.name = original.name + "(Clone)";
            return (T)copy;
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            T copy = Instantiate(original);
            Transform t = copy is GameObject g ? g.transform : (copy as Component)?.transform;
            if (t != null) { t.position = position; t.rotation = rotation; }
            return copy;
        }

        // As in Unity, the object goes at the end of the frame, so the code that destroys it still reads it.
        public static void Destroy(Object obj) { Frames.Later(() => DestroyNow(obj)); }

        static void DestroyNow(Object obj)
        {
            if (!obj) return;
            // A Transform falls through to being marked destroyed here, while Unity refuses to
            // destroy a Transform, logs an error and keeps it.
            if (obj is GameObject go) go.DestroyTree();
            else if (obj is Component c && !(c is Transform)) c.gameObject.RemoveComponent(c);
            else obj.destroyed = true;
        }

        public static void Destroy(Object obj, float t) { Frames.Schedule(t, () => DestroyNow(obj)); }

        /// <summary>
        /// Does nothing here, while Unity keeps the object alive when a new scene loads.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) { }

        public override string ToString() { return name; }
    }

    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        bool active = true;
        public string tag { get; set; } = "Untagged";
        public Transform transform { get; private set; }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }
        internal bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        internal void SetActiveSilently(bool value) { active = value; }

        public GameObject(string name)
        {
            this.name = name;
            // Every object gets a RectTransform here, while Unity gives a plain Transform to
            // objects made this way.
            transform = new RectTransform();
            transform.gameObject = this;
            components.Add(transform);
            all.Add(this);
        }

        public T AddComponent<T>() where T : Component
        {
            var c = (T)Activator.CreateInstance(typeof(T), true);
            Cloner.SetSerializedDefaults(c, 0);
            Attach(c);
            if (activeInHierarchy) Frames.Wake(c);
            return c;
        }

        internal void Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
        }

        public T GetComponent<T>()
        {
            foreach (var c in components)
                if (!c.destroyed && c is T t) return t;
            return default(T);
        }

        public T GetComponentInParent<T>()
        {
            // Looks at inactive objects too, while Unity by default skips components on inactive
            // objects.
            for (Transform t = transform; t != null; t = t.parent)
            {
                T found = t.gameObject.GetComponent<T>();
                if (found != null) return found;
            }
            return default(T);
        }

        public void SetActive(bool value)
        {
            if (value == active) return;
            var before = Subtree().Select(g => g.activeInHierarchy).ToList();
            active = value;
            Frames.ActiveChanged(Subtree().ToList(), before);
        }

        internal IEnumerable<GameObject> Subtree()
        {
            yield return this;
            foreach (var child in transform.children.ToList())
                foreach (var g in child.gameObject.Subtree()) yield return g;
        }

        internal void RemoveComponent(Component c)
        {
            // Only OnDestroy is sent here, while Unity first sends OnDisable to an enabled
            // behaviour on an active object.
            if (c is MonoBehaviour mb && mb.awoken) Frames.Call(mb, "OnDestroy");
            c.destroyed = true;
            components.Remove(c);
        }

        internal void DestroyTree()
        {
            foreach (var g in Subtree().ToList())
            {
                // As in RemoveComponent, OnDisable is not sent before OnDestroy, unlike Unity.
                foreach (var c in g.components.ToList()) if (c is MonoBehaviour mb && mb.awoken) Frames.Call(mb, "OnDestroy");
                foreach (var c in g.components) c.destroyed = true;
                g.destroyed = true;
                all.Remove(g);
            }
            if (transform.parent != null) transform.parent.children.Remove(transform);
        }

        public static GameObject Find(string name)
        {
            if (name == null) return null;
            if (name.Contains("/"))
            {
                string[] path = name.TrimStart('/').Split(new[] { '/' }, 2);
                foreach (var root in all.Where(g => g.transform.parent == null && g.name == path[0]))
                {
                    Transform t = root.transform.Find(path[1]);
                    if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
                }
                return null;
            }
            return all.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }

        /// <summary>
        /// A tag that is not defined gives null here, and an empty array from
        /// FindGameObjectsWithTag, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindWithTag(string tag) { return all.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy); }
        public static GameObject FindGameObjectWithTag(string tag) { return FindWithTag(tag); }
        public static GameObject[] FindGameObjectsWithTag(string tag) { return all.Where(g => g.tag == tag && g.activeInHierarchy).ToArray(); }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
        internal bool isEnabled = true;
        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (value == isEnabled) return;
                isEnabled = value;
                if (this is MonoBehaviour mb && mb.awoken && gameObject.activeInHierarchy) Frames.Call(mb, value ? "OnEnable" : "OnDisable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        /// <summary>
        /// A method name that is not found is skipped silently here, while Unity logs an error.
        /// </summary>
        public void Invoke(string methodName, float time) { Frames.Schedule(time, () => { if (this) Frames.Call(this, methodName); }); }

        public static void print(object message) { Debug.Log(message); }
    }

    public class Transform : Component, IEnumerable
    {
        internal Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);
        /// <summary>
        /// Rotation is one value per transform: a parent's rotation does not turn its children,
        /// while in Unity it does.
        /// </summary>
        public Quaternion rotation { get; set; } = Quaternion.identity;

        public Vector3 position
        {
            // Adds the parent's position only, ignoring the parent's rotation and scale, which
            // Unity applies to the local position.
            get { return parentTransform != null ? parentTransform.position + localPosition : localPosition; }
            set { localPosition = parentTransform != null ? value - parentTransform.position : value; }
        }

        public Transform parent { get { return parentTransform; } }

        public void SetParent(Transform newParent)
        {
            var before = gameObject.Subtree().Select(g => g.activeInHierarchy).ToList();
            Vector3 world = position;
            if (parentTransform != null) parentTransform.children.Remove(this);
            parentTransform = newParent;
            if (newParent != null) newParent.children.Add(this);
            position = world;
            Frames.ActiveChanged(gameObject.Subtree().ToList(), before);
        }

        public void SetAsFirstSibling()
        {
            if (parentTransform == null) return;
            parentTransform.children.Remove(this);
            parentTransform.children.Insert(0, this);
        }

        public Transform Find(string path)
        {
            Transform t = this;
            foreach (string part in path.Split('/'))
            {
                t = t.children.FirstOrDefault(c => c.name == part);
                if (t == null) return null;
            }
            return t;
        }

        public Transform FindChild(string path) { return Find(path); }

        public void Rotate(Vector3 axis, float angle) { rotation = rotation * Quaternion.AngleAxis(angle, axis); }

        public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchorMin { get; set; }
        public Vector2 anchorMax { get; set; }
        /// <summary>
        /// anchoredPosition is a separate value that neither moves position nor follows it, while
        /// in Unity it is tied to the local position.
        /// </summary>
        public Vector2 anchoredPosition { get; set; }
        public Vector3 anchoredPosition3D { get; set; }
        public Vector2 pivot { get; set; }
        public Vector2 sizeDelta { get; set; }
    }

    // Unity's serialization as far as the stand-in needs it: the defaults that AddComponent gives public fields,
    // and the copy that Instantiate makes of a tree, with references into the tree pointed at the copies.
    static class Cloner
    {
        static bool Serialized(FieldInfo f)
        {
            // Only public fields count here, while Unity also serializes private fields marked
            // with SerializeField.
            return !f.IsStatic && !f.IsInitOnly && !f.IsNotSerialized && !typeof(Delegate).IsAssignableFrom(f.FieldType)
                && f.IsPublic;
        }

        static IEnumerable<FieldInfo> Fields(Type type, bool all)
        {
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (all ? !f.IsInitOnly : Serialized(f)) yield return f;
        }

        static bool IsSerializableClass(Type t)
        {
            return t.IsClass && t != typeof(string) && !typeof(Object).IsAssignableFrom(t) && t.IsSerializable
                && !typeof(IEnumerable).IsAssignableFrom(t) && t.GetConstructor(Type.EmptyTypes) != null;
        }

        /// <summary>
        /// Nests default objects at most five levels deep, while Unity's serializer goes ten levels
        /// down.
        /// </summary>
        internal static void SetSerializedDefaults(object target, int depth)
        {
            foreach (var f in Fields(target.GetType(), false))
            {
                if (f.GetValue(target) != null) continue;
                Type t = f.FieldType;
                if (t == typeof(string)) f.SetValue(target, "");
                else if (t.IsArray) f.SetValue(target, Array.CreateInstance(t.GetElementType(), 0));
                else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(target, Activator.CreateInstance(t));
                else if (depth < 5 && IsSerializableClass(t))
                {
                    object inner = Activator.CreateInstance(t);
                    SetSerializedDefaults(inner, depth + 1);
                    f.SetValue(target, inner);
                }
            }
        }

        internal static GameObject CloneTree(GameObject original, out Dictionary<object, object> map)
        {
            map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            var pairs = new List<(Component from, Component to)>();
            GameObject root = CopyObjects(original, null, map, pairs);
            root.name = original.name + "(Clone)";
            foreach (var (from, to) in pairs)
            {
                bool engineType = from.GetType().Assembly == typeof(Object).Assembly;
                foreach (var f in Fields(from.GetType(), engineType))
                    if (f.DeclaringType != typeof(Transform) || f.Name.Contains("k__BackingField"))
                        f.SetValue(to, Copy(f.GetValue(from), map, 0));
                if (from is Behaviour b) ((Behaviour)to).isEnabled = b.isEnabled;
            }
            Frames.ActiveChanged(root.Subtree().ToList(), root.Subtree().Select(g => false).ToList());
            return root;
        }

        static GameObject CopyObjects(GameObject original, Transform parent, Dictionary<object, object> map, List<(Component, Component)> pairs)
        {
            var copy = new GameObject(original.name) { tag = original.tag };
            copy.SetActiveSilently(original.activeSelf);
            map[original] = copy;
            map[original.transform] = copy.transform;
            pairs.Add((original.transform, copy.transform));
            if (parent != null) { copy.transform.parentTransform = parent; parent.children.Add(copy.transform); }
            foreach (var c in original.components)
            {
                if (c is Transform || c.destroyed) continue;
                var cc = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.Attach(cc);
                map[c] = cc;
                pairs.Add((c, cc));
            }
            foreach (var child in original.transform.children) CopyObjects(child.gameObject, copy.transform, map, pairs);
            return copy;
        }

        static object Copy(object value, Dictionary<object, object> map, int depth)
        {
            if (value == null) return null;
            if (value is Object o) return map.TryGetValue(o, out var mapped) ? mapped : o;
            Type t = value.GetType();
            if (value is Array a)
            {
                Array copy = Array.CreateInstance(t.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) copy.SetValue(Copy(a.GetValue(i), map, depth), i);
                return copy;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var list = (IList)Activator.CreateInstance(t);
                foreach (var item in (IList)value) list.Add(Copy(item, map, depth));
                return list;
            }
            if (depth < 5 && IsSerializableClass(t))
            {
                object copy = Activator.CreateInstance(t);
                foreach (var f in Fields(t, false)) f.SetValue(copy, Copy(f.GetValue(value), map, depth + 1));
                return copy;
            }
            return value;
        }
    }
}
