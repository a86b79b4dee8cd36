// Stand-in for the Unity engine (not part of the game): Object, GameObject, Component, Behaviour, MonoBehaviour, Transform, attributes, yield instructions.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        static int nextId;
        internal int instanceId = ++nextId;
        internal bool destroyed;
        string _name = "";

        public virtual string name { get => _name; set => _name = value ?? ""; }

        // Unity's rule: a reference to a destroyed object compares equal to null and tests false.
        static bool Same(Object a, Object b)
        {
            bool an = a is null, bn = b is null;
            if (an && bn) return true;
            if (bn) return a.destroyed;
            if (an) return b.destroyed;
            return ReferenceEquals(a, b);
        }
        public static implicit operator bool(Object exists) => !(exists is null) && !exists.destroyed;
        public static bool operator ==(Object x, Object y) => Same(x, y);
        public static bool operator !=(Object x, Object y) => !Same(x, y);
        public override bool Equals(object other) => other is Object o ? Same(this, o) : other == null && destroyed;
        public override int GetHashCode() => instanceId;
        public override string ToString() => name + " (" + GetType().FullName + ")";

        public static void Destroy(Object obj) => World.Destroy(obj, 0);
        public static void Destroy(Object obj, float t) => World.Destroy(obj, t);
        internal bool keptOnLoad;
        /// <summary>
        /// This stub flags any object, including components and child objects. Unity applies
        /// DontDestroyOnLoad only to root GameObjects or components on them, and warns otherwise.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) { if (!(target is null)) target.keptOnLoad = true; }

        public static T Instantiate<T>(T original, Transform parent) where T : Object => Instantiate(original, parent, false);
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object
        {
            if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
            if (original is GameObject go) return (T)(Object)World.CloneHierarchy(go, parent, worldPositionStays);
            if (original is Component c)
            {
                var clone = World.CloneHierarchy(c.gameObject, parent, worldPositionStays);
                int index = c.gameObject.components.IndexOf(c);
                return (T)(Object)clone.components[index];
            }
            // Other assets get a shallow MemberwiseClone, so their reference fields stay shared
            // with the original unless AfterClone replaces them. Unity's Instantiate gives an
            // independent copy.
            var copy = (Object)original.MemberwiseClone();
            copy.instanceId = ++nextId;
            copy.destroyed = false;
            copy.AfterClone();
            copy.name = original.name + "(Clone)";
            return (T)copy;
        }
        // Lets an asset copy stop sharing its mutable data with the original.
        internal virtual void AfterClone() { }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelf = true;
        readonly Transform _transform;

        public GameObject(string name) : this(name, true) { }

        // A prefab asset (inScene false) stays out of the scene until it is instantiated.
        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            _transform = new Transform { go = this };
            components.Add(_transform);
            if (inScene) World.Register(this);
        }

        public Transform transform => _transform;
        public bool activeInHierarchy
        {
            get
            {
                for (var t = _transform; t != null; t = t.parentT) if (!t.go.activeSelf) return false;
                return true;
            }
        }

        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            activeSelf = value;
            World.RefreshSubtree(this);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        internal Component AddComponent(Type type)
        {
            if (type == typeof(Transform)) return _transform;
            foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (req.type != null && GetComponent(req.type) == null) AddComponent(req.type);
            var c = (Component)Activator.CreateInstance(type, true);
            c.go = this;
            components.Add(c);
            if (c is ParticleSystem && GetComponent(typeof(ParticleSystemRenderer)) == null) AddComponent(typeof(ParticleSystemRenderer));
            if (c is MonoBehaviour mb) World.Added(mb);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (var c in components) if (c is T t) return t;
            return default;
        }
        internal Component GetComponent(Type type)
        {
            foreach (var c in components) if (type.IsInstanceOfType(c)) return c;
            return null;
        }
        internal void CollectInChildren<T>(List<T> into)
        {
            foreach (var c in components) if (c is T t) into.Add(t);
            foreach (var child in _transform.children) child.go.CollectInChildren(into);
        }

        public static GameObject Find(string name)
        {
            // This stub compares whole names only. Unity's GameObject.Find also treats a name
            // containing '/' as a path through the hierarchy.
            foreach (var o in World.objects) if (!o.destroyed && o.name == name && o.activeInHierarchy) return o;
            return null;
        }

        public static GameObject CreatePrimitive(PrimitiveType type)
        {
            var go = new GameObject(type.ToString());
            go.AddComponent<MeshFilter>().sharedMesh = Primitives.Get(type);
            go.AddComponent<MeshRenderer>().sharedMaterial = Material.Default;
            // This stub gives every primitive a plain Collider. Unity adds a BoxCollider,
            // SphereCollider, CapsuleCollider or MeshCollider to match the shape.
            go.AddComponent<Collider>();
            return go;
        }
    }

    public enum PrimitiveType { Sphere = 0, Capsule = 1, Cylinder = 2, Cube = 3, Plane = 4, Quad = 5 }

    public class Component : Object
    {
        internal GameObject go;
        public GameObject gameObject => go;
        public Transform transform => go?.transform;
        public override string name { get => go != null ? go.name : base.name; set { if (go != null) go.name = value; else base.name = value; } }
        public T GetComponent<T>() => go != null ? go.GetComponent<T>() : default;
        /// <summary>
        /// This stub also collects components from inactive children. Unity's parameterless
        /// GetComponentsInChildren skips components on inactive GameObjects.
        /// </summary>
        public T[] GetComponentsInChildren<T>()
        {
            var list = new List<T>();
            go?.CollectInChildren(list);
            return list.ToArray();
        }
    }

    public class Behaviour : Component
    {
        bool _enabled = true;
        public bool enabled
        {
            get => _enabled;
            set
            {
                if (_enabled == value) return;
                _enabled = value;
                if (this is MonoBehaviour mb) World.Refresh(mb);
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, onEnabled, started;
        public Coroutine StartCoroutine(IEnumerator routine) => World.StartCoroutine(this, routine);
    }

    public sealed class Transform : Component
    {
        internal Transform parentT;
        internal readonly List<Transform> children = new List<Transform>();
        Vector3 lp, ls = Vector3.one;
        Quaternion lr = Quaternion.identity;

        public Vector3 localPosition { get => lp; set => lp = value; }
        public Quaternion localRotation { get => lr; set => lr = value; }
        public Vector3 localScale { get => ls; set => ls = value; }

        public Vector3 TransformPoint(Vector3 position)
        {
            var p = lr * Vector3.Scale(ls, position) + lp;
            return parentT == null ? p : parentT.TransformPoint(p);
        }
        internal Vector3 InverseTransformPoint(Vector3 position)
        {
            var p = parentT == null ? position : parentT.InverseTransformPoint(position);
            p = Quaternion.Inverse(lr) * (p - lp);
            return new Vector3(Div(p.x, ls.x), Div(p.y, ls.y), Div(p.z, ls.z));
        }
        static float Div(float a, float b) => b == 0 ? 0 : a / b;

        public Vector3 position
        {
            get => parentT == null ? lp : parentT.TransformPoint(lp);
            set => lp = parentT == null ? value : parentT.InverseTransformPoint(value);
        }
        public Quaternion rotation
        {
            get => parentT == null ? lr : parentT.rotation * lr;
            set => lr = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value;
        }
        internal Vector3 lossyScale
        {
            get
            {
                var s = ls;
                for (var t = parentT; t != null; t = t.parentT) s = Vector3.Scale(s, t.ls);
                return s;
            }
        }
        public Vector3 right { get => rotation * Vector3.right; set => rotation = Quaternion.FromToRotation(Vector3.right, value); }
        public Vector3 up { get => rotation * Vector3.up; set => rotation = Quaternion.FromToRotation(Vector3.up, value); }
        public Vector3 forward { get => rotation * Vector3.forward; set => rotation = Quaternion.LookRotation(value); }

        public Matrix4x4 localToWorldMatrix
        {
            get
            {
                var m = Matrix4x4.TRS(lp, lr, ls);
                return parentT == null ? m : parentT.localToWorldMatrix * m;
            }
        }
        public Matrix4x4 worldToLocalMatrix => localToWorldMatrix.inverse;

        public void LookAt(Vector3 worldPosition)
        {
            var d = worldPosition - position;
            if (d.sqrMagnitude > 1e-12f) rotation = Quaternion.LookRotation(d, Vector3.up);
        }

        public void SetParent(Transform parent, bool worldPositionStays)
        {
            if (parent is null ? parentT == null : ReferenceEquals(parent, parentT)) return;
            for (var t = parent; t != null; t = t.parentT)
                if (ReferenceEquals(t, this)) { Debug.LogError("Cannot make a transform a child of itself or of its own descendants."); return; }
            Vector3 wp = position, ws = lossyScale;
            Quaternion wr = rotation;
            bool wasActive = go.activeInHierarchy;
            parentT?.children.Remove(this);
            parentT = parent;
            parent?.children.Add(this);
            if (worldPositionStays)
            {
                position = wp;
                rotation = wr;
                var ps = parent == null ? Vector3.one : parent.lossyScale;
                ls = new Vector3(Div(ws.x, ps.x), Div(ws.y, ps.y), Div(ws.z, ps.z));
            }
            if (wasActive != go.activeInHierarchy) World.RefreshSubtree(go);
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public sealed class RequireComponent : Attribute
    {
        internal readonly Type type;
        public RequireComponent(Type requiredComponent) { type = requiredComponent; }
    }

    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false)]
    public class RuntimeInitializeOnLoadMethodAttribute : Attribute { }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal bool done;
        internal Wait wait;
        internal float until;
        internal int yieldFrame;
        internal Coroutine waitFor;
        internal enum Wait { NextFrame, Seconds, EndOfFrame, Coroutine }
        internal Coroutine() { }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
        public WaitForEndOfFrame() { }
    }
}

namespace UnityEngine.Scripting
{
    [AttributeUsage(AttributeTargets.All, Inherited = false)]
    public class PreserveAttribute : Attribute
    {
        public PreserveAttribute() { }
    }
}

namespace UnityEngine.SceneManagement
{
    // Only here so that `using UnityEngine.SceneManagement;` compiles; the game uses nothing from it.
    public static class SceneManager { }
}
