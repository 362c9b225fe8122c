// Stand-in for the Unity engine: objects, components, scripts and transforms.
// Written from what the scripts call; not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    public class Object
    {
        public string name;
        /// <summary>
        /// Only GameObjects can be copied here: passing a component throws InvalidCastException,
        /// whereas Unity clones the component's object and returns the copy's component.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object =>
            (T)(Object)Engine.Copy((GameObject)(Object)original, null, Quaternion.identity);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object =>
            (T)(Object)Engine.Copy((GameObject)(Object)original, position, rotation);
        public static void Destroy(Object obj) { if (obj != null) Engine.destroys.Add(obj); }
    }

    public sealed class GameObject : Object
    {
        /// <summary>
        /// Any string is accepted as a tag here; Unity throws when a tag is not defined in the
        /// project.
        /// </summary>
        public string tag = "Untagged";
        internal bool active = true, inScene = true, destroyed;
        internal readonly List<Component> components = new List<Component>();
        public Transform transform { get; }

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            // Every object gets a RectTransform here, whereas Unity gives a plain Transform to
            // objects that are not UI.
            transform = new RectTransform { gameObject = this };
            Engine.objects.Add(this);
        }

        public SceneManagement.Scene scene => new SceneManagement.Scene { name = Engine.sceneName, isLoaded = !Engine.unloading };
        public bool activeSelf => active;
        public bool activeInHierarchy => active && !destroyed &&
            (transform.parent == null ? inScene : transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (active == value) return;
            bool was = activeInHierarchy;
            active = value;
            if (was && !activeInHierarchy) Engine.Disable(this);
            else if (!was && activeInHierarchy) Engine.Enable(this);
        }

        public T GetComponent<T>()
        {
            foreach (var c in components) if (c is T t) return t;
            return default;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            if (c is MonoBehaviour m && !Engine.loading && activeInHierarchy) Engine.Wake(m);
            return c;
        }

        public void SendMessage(string methodName, object value)
        {
            foreach (var c in components.ToArray()) if (c is MonoBehaviour m) Engine.Call(m, methodName, value);
        }

        /// <summary>
        /// An undefined tag simply finds nothing here, while Unity throws for it.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) =>
            Engine.objects.Find(g => g.tag == tag && g.activeInHierarchy);
        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            Engine.objects.FindAll(g => g.tag == tag && g.activeInHierarchy).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field here: changing it calls no OnEnable or OnDisable, which Unity runs when a
        /// MonoBehaviour's enabled flag changes.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public Coroutine StartCoroutine(IEnumerator routine) => Engine.Begin(this, routine, null);
        public Coroutine StartCoroutine(string methodName) => StartCoroutine(methodName, null);
        public Coroutine StartCoroutine(string methodName, object value) =>
            Engine.Begin(this, (IEnumerator)Engine.Call(this, methodName, value), methodName);
        public void StopCoroutine(string methodName) =>
            Engine.routines.ForEach(r => { if (r.owner == this && r.name == methodName) r.done = true; });

        public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, 0);
        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            Engine.invokes.Add(new Engine.Invocation { owner = this, method = methodName, at = Time.time + time, repeat = repeatRate });
        public void CancelInvoke() => Engine.invokes.RemoveAll(i => i.owner == this);
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator body;
        internal string name;
        internal bool done, realtime;
        internal int frame;
        internal double until;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForSecondsRealtime : WaitForSeconds
    {
        public WaitForSecondsRealtime(float time) : base(time) { }
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);
        internal Transform parent;
        internal readonly List<Transform> children = new List<Transform>();

        internal Vector3 Point(Vector3 v)
        {
            var local = localPosition + localRotation * new Vector3(localScale.x * v.x, localScale.y * v.y, localScale.z * v.z);
            return parent == null ? local : parent.Point(local);
        }
        internal Vector3 InversePoint(Vector3 w)
        {
            var v = Quaternion.Inverse(localRotation) * ((parent == null ? w : parent.InversePoint(w)) - localPosition);
            return new Vector3(Div(v.x, localScale.x), Div(v.y, localScale.y), Div(v.z, localScale.z));
        }
        static float Div(float a, float b) => b == 0 ? 0 : a / b;

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.Point(localPosition);
            set => localPosition = parent == null ? value : parent.InversePoint(value);
        }
        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
        }
        public Vector3 localEulerAngles
        {
            get => localRotation.eulerAngles;
            set => localRotation = Quaternion.Euler(value);
        }

        public void SetParent(Transform newParent)
        {
            Vector3 p = position;
            Quaternion r = rotation;
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
            position = p;
            rotation = r;
        }

        public void Rotate(Vector3 eulers) => localRotation = localRotation * Quaternion.Euler(eulers);
        public void Rotate(float x, float y, float z) => Rotate(new Vector3(x, y, z));
        public void Translate(float x, float y, float z) => position += rotation * new Vector3(x, y, z);
        public void LookAt(Transform target) => LookAt(target.position);
        public void LookAt(Vector3 worldPosition)
        {
            Vector3 d = worldPosition - position;
            if (d.magnitude > 0) rotation = Quaternion.LookRotation(d);
        }
    }

    public sealed class RectTransform : Transform
    {
        public Vector2 anchoredPosition
        {
            get => localPosition;
            set => localPosition = new Vector3(value.x, value.y, localPosition.z);
        }
        public Vector3 anchoredPosition3D
        {
            get => localPosition;
            set => localPosition = value;
        }
    }
}
