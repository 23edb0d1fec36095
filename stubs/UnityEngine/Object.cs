// Stands in for Unity's Object, GameObject, Component, Transform and MonoBehaviour: a plain
// stand-in that lets the scripts run without the engine (see README.md), not Unity itself.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

#pragma warning disable CS0660, CS0661
namespace UnityEngine
{
    public enum HideFlags { None = 0, DontSave = 52 }

    public class SerializeField : Attribute { }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public class Object
    {
        internal bool destroyed;
        public string name;
        public HideFlags hideFlags;

        // As in Unity, a destroyed object equals null.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public static implicit operator bool(Object o) => o != null;

        public static void Destroy(Object obj, float t = 0) => Engine.Destroy(obj, t);

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = Engine.Clone(original);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return Engine.Wake(copy);
        }

        // The copy keeps the original's local position and rotation under the new parent.
        public static GameObject Instantiate(GameObject original, Transform parent)
        {
            var copy = Engine.Clone(original);
            copy.transform.SetParent(parent);
            return Engine.Wake(copy);
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        public readonly Transform transform;
        internal bool active = true, asset;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeSelf => active;

        public bool activeInHierarchy => active && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        // Prefabs are assets: neither they nor their children run.
        internal bool Live => activeInHierarchy && !Root.asset;

        GameObject Root => transform.parent is null ? this : transform.parent.gameObject.Root;

        public void SetActive(bool value)
        {
            active = value;
            if (value) Engine.Wake(this);
        }

        public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();

        // This object first, then its parents.
        public T GetComponentInParent<T>() where T : class => GetComponent<T>() ?? transform.parent?.gameObject.GetComponentInParent<T>();

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public static GameObject FindGameObjectWithTag(string tag) => Engine.Live().FirstOrDefault(g => g.tag == tag);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public string tag => gameObject.tag;

        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();

        public T GetComponentInParent<T>() where T : class => gameObject.GetComponentInParent<T>();

        internal virtual Component Copy() => (Component)MemberwiseClone();
    }

    public class Transform : Component
    {
        internal Vector3 localPosition;
        internal Quaternion localRotation = Quaternion.identity;
        Transform up;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 position
        {
            get => up is null ? localPosition : up.position + up.rotation * localPosition;
            set => localPosition = up is null ? value : Quaternion.Inverse(up.rotation) * (value - up.position);
        }

        public Quaternion rotation
        {
            get => up is null ? localRotation : up.rotation * localRotation;
            set => localRotation = up is null ? value : Quaternion.Inverse(up.rotation) * value;
        }

        // Setting the parent keeps the world position and rotation.
        public Transform parent
        {
            get => up;
            set
            {
                var p = position;
                var r = rotation;
                SetParent(value);
                position = p;
                rotation = r;
            }
        }

        internal void SetParent(Transform value)
        {
            up?.children.Remove(this);
            up = value;
            up?.children.Add(this);
        }

        public void Translate(Vector3 translation) => position += rotation * translation;

        public void LookAt(Transform target) => LookAt(target.position);

        public void LookAt(Vector3 worldPosition) => rotation = Quaternion.LookRotation(worldPosition - position);

        public void DetachChildren()
        {
            foreach (var child in children.ToArray()) child.parent = null;
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool awake, started;

        public void StartCoroutine(IEnumerator routine) => Engine.Run(this, routine);

        public void InvokeRepeating(string methodName, float time, float repeatRate) => StartCoroutine(Repeat(methodName, time, repeatRate));

        IEnumerator Repeat(string methodName, float time, float repeatRate)
        {
            yield return new WaitForSeconds(time);
            while (true)
            {
                Engine.Send(gameObject, methodName);
                yield return new WaitForSeconds(repeatRate);
            }
        }

        public static void print(object message) => Console.Error.WriteLine(message);

        internal override Component Copy()
        {
            var copy = (MonoBehaviour)base.Copy();
            copy.awake = copy.started = false;
            return copy;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    // Resumes in the next frame, after its physics step.
    public class WaitForFixedUpdate { }
}
