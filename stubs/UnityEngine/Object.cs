// Stand-in for the Unity engine's objects: Object, GameObject, Component, Transform, Behaviour and
// MonoBehaviour, with coroutines and the inspector attributes the scripts carry.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>
    /// Models a scene of objects: each new GameObject registers itself in SceneManager.objects and
    /// owns a component list whose first entry is its Transform. Instantiate copies a hierarchy
    /// recursively and wakes the copy only if it is active.
    /// </summary>
    public class Object
    {
        string _name;
        public virtual string name { get => _name; set => _name = value; }

        public static T FindObjectOfType<T>() where T : Object =>
            SceneManager.objects.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<T>()).FirstOrDefault(c => c != null);

        /// <summary>A copy of the object, its components and children, named "name(Clone)".</summary>
        public static GameObject Instantiate(GameObject original)
        {
            GameObject copy = Copy(original, null);
            copy.name = original.name + "(Clone)";
            if (copy.activeInHierarchy) SceneManager.Wake(copy);
            return copy;
        }

        static GameObject Copy(GameObject original, Transform parent)
        {
            var copy = new GameObject(original.name) { tag = original.tag, layer = original.layer, active = original.active };
            copy.transform.SetParent(parent, false);
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localRotation = original.transform.localRotation;
            foreach (Component c in original.components.Where(c => !(c is Transform)))
                copy.components.Add(c.CopyTo(copy));
            foreach (Transform child in original.transform.children.ToList())
                Copy(child.gameObject, copy.transform);
            return copy;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        internal bool active = true;
        internal readonly List<Component> components = new List<Component>();
        public Transform transform { get; }

        /// <summary>A new object in the open scene; a RectTransform among the types makes it a UI object.</summary>
        public GameObject(string name, params Type[] types)
        {
            this.name = name;
            transform = types.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
            transform.gameObject = this;
            components.Add(transform);
            SceneManager.objects.Add(this);
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>Turning an object on during play sends Awake (first time only) and OnEnable.</summary>
        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            active = value;
            if (!was && activeInHierarchy && SceneManager.playing) SceneManager.Wake(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            // This only adds the component. Unity calls Awake and OnEnable at once when the object
            // is active; this stub calls neither.
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        /// <summary>
        /// This includes components on inactive children. Unity's parameterless form skips inactive
        /// objects.
        /// </summary>
        public T[] GetComponentsInChildren<T>() =>
            components.OfType<T>().Concat(transform.children.SelectMany(t => t.gameObject.GetComponentsInChildren<T>())).ToArray();

        public bool CompareTag(string t) => tag == t;

        public static GameObject Find(string name) => SceneManager.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public bool CompareTag(string t) => gameObject.CompareTag(t);
        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal Component CopyTo(GameObject owner)
        {
            // This is a shallow copy: references into the original hierarchy, and shared lists,
            // still point at the originals. Unity's Instantiate remaps such references to the
            // clone and copies serialized data.
            var c = (Component)MemberwiseClone();
            c.gameObject = owner;
            if (c is MonoBehaviour m) m.awoken = m.started = false;
            return c;
        }
    }

    public enum Space { World, Self }

    public class Transform : Component
    {
        Transform _parent;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;

        public Transform parent => _parent;

        public void SetParent(Transform p, bool worldPositionStays)
        {
            Vector3 pos = position;
            Quaternion rot = rotation;
            _parent?.children.Remove(this);
            _parent = p;
            p?.children.Add(this);
            if (worldPositionStays) { position = pos; rotation = rot; }
        }

        public Vector3 position
        {
            get => _parent == null ? localPosition : _parent.position + _parent.rotation * localPosition;
            set => localPosition = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * (value - _parent.position);
        }

        public Quaternion rotation
        {
            get => _parent == null ? localRotation : _parent.rotation * localRotation;
            set => localRotation = (_parent == null ? value : Quaternion.Inverse(_parent.rotation) * value).Normalized();
        }

        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 forward => rotation * Vector3.forward;

        public void Rotate(Vector3 eulers, Space relativeTo)
        {
            if (relativeTo == Space.Self) localRotation = (localRotation * Quaternion.Euler(eulers)).Normalized();
            else rotation = Quaternion.Euler(eulers) * rotation;
        }

        public void Translate(Vector3 translation) => position += rotation * translation;
    }

    /// <summary>The anchored position is the local x and y.</summary>
    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition
        {
            get => new Vector2(localPosition.x, localPosition.y);
            set => localPosition = new Vector3(value.x, value.y, localPosition.z);
        }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// Here this is a plain field. In Unity, changing enabled calls OnEnable or OnDisable.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var c = new Coroutine { owner = this, routine = routine };
            SceneManager.Step(c);
            return c;
        }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal float until;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class Header : Attribute
    {
        public Header(string header) { }
    }
}
