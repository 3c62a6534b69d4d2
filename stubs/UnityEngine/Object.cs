// Stand-in for UnityEngine's object model: Object, GameObject, Component, Behaviour, MonoBehaviour, Transform.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        internal bool destroyed;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }

        public static bool operator ==(Object a, Object b)
        {
            bool aLive = a, bLive = b;
            if (!aLive || !bLive) return aLive == bLive;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public override string ToString() { return name; }

        internal Object CloneObject() { return (Object)MemberwiseClone(); }

        public static void Destroy(Object obj) { if (obj) Engine.Destroy(obj); }

        public static void DontDestroyOnLoad(Object obj)
        {
            GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
            if (go) go.kept = true;
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // Only a GameObject can be cloned, so a Component throws an InvalidCastException at
            // the cast, while Unity clones the component's GameObject and returns the matching
            // component.
            return Engine.Clone((GameObject)original, position, rotation);
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true, kept, isPrefab;
        public int layer;
        /// <summary>
        /// Any string is accepted as a tag in this stub, while Unity throws when the tag is not
        /// defined in the tag manager.
        /// </summary>
        public string tag = "Untagged";
        public Transform transform { get; internal set; }

        public GameObject(string name)
        {
            this.name = name;
            Attach(new Transform());
            Engine.Register(this);
        }

        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && !destroyed && (ReferenceEquals(transform.parent, null) || transform.parent.gameObject.activeInHierarchy); } }

        internal void Attach(Component c)
        {
            c.gameObject = this;
            if (c is Transform t) { if (transform != null) components.Remove(transform); transform = t; components.Insert(0, t); }
            else components.Add(c);
        }

        public void SetActive(bool value)
        {
            if (active == value) return;
            active = value;
            if (value) Engine.Wake(this);
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (!c.destroyed && c is T t) return t;
            return default(T);
        }

        public T[] GetComponents<T>()
        {
            List<T> found = new List<T>();
            foreach (Component c in components)
                if (!c.destroyed && c is T t) found.Add(t);
            return found.ToArray();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            Attach(c);
            c.Added();
            Engine.Added(c);
            return c;
        }

        public static GameObject Find(string name) { return Engine.Find(name); }

        public void SendMessage(string methodName) { Engine.Send(this, methodName, null, false); }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        internal virtual void Added() { }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// enabled is a plain field in this stub, so setting it runs no OnEnable or OnDisable as it
        /// does in Unity.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }

        public Coroutine StartCoroutine(string methodName, object value)
        {
            object routine = Engine.Invoke(this, methodName, new[] { value });
            return Engine.StartCoroutine(this, routine as IEnumerator);
        }

        public static void print(object message) { Debug.Log(message); }
    }

    public class Transform : Component
    {
        Vector3 localPos;
        Quaternion localRot = Quaternion.identity;
        Transform parentTransform;
        public Vector3 localScale = Vector3.one;

        public Transform parent { get { return parentTransform; } }

        public void SetParent(Transform p, bool worldPositionStays)
        {
            Vector3 pos = position;
            Quaternion rot = rotation;
            parentTransform = p;
            // World scale is not kept because localScale stays as it was, while Unity also adjusts
            // scale so the object keeps its world scale.
            if (worldPositionStays) { position = pos; rotation = rot; }
        }

        public Vector3 localPosition { get { return localPos; } set { localPos = value; } }
        public Quaternion localRotation { get { return localRot; } set { localRot = value; } }
        public Vector3 localEulerAngles { get { return localRot.eulerAngles; } set { localRot = Quaternion.Euler(value); } }

        public Vector3 position
        {
            get { return ReferenceEquals(parentTransform, null) ? localPos : parentTransform.TransformPoint(localPos); }
            set { localPos = ReferenceEquals(parentTransform, null) ? value : parentTransform.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return ReferenceEquals(parentTransform, null) ? localRot : parentTransform.rotation * localRot; }
            set { localRot = ReferenceEquals(parentTransform, null) ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
        }

        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
        public Vector3 forward { get { return rotation * Vector3.forward; } }

        public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }

        public Vector3 TransformPoint(Vector3 p)
        {
            Vector3 local = localPos + localRot * Vector3.Scale(localScale, p);
            return ReferenceEquals(parentTransform, null) ? local : parentTransform.TransformPoint(local);
        }

        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 local = ReferenceEquals(parentTransform, null) ? p : parentTransform.InverseTransformPoint(p);
            Vector3 v = Quaternion.Inverse(localRot) * (local - localPos);
            return new Vector3(v.x / localScale.x, v.y / localScale.y, v.z / localScale.z);
        }

        public void LookAt(Vector3 worldPosition)
        {
            Vector3 d = worldPosition - position;
            if (d != Vector3.zero) rotation = Quaternion.LookRotation(d);
        }

        public bool IsChildOf(Transform t)
        {
            for (Transform p = this; !ReferenceEquals(p, null); p = p.parentTransform)
                if (ReferenceEquals(p, t)) return true;
            return false;
        }
    }

    public class RectTransform : Transform
    {
    }
}
