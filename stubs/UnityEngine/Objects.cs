// Stand-in for the Unity engine (not Unity itself): objects, components, transforms with parents
// and MonoBehaviour's coroutines. A destroyed object equals null and is false, as in Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum HideFlags { None, NotEditable, HideAndDontSave }

    public class Object
    {
        internal bool destroyed;

        public string name { get; set; }
        public HideFlags hideFlags { get; set; }

        /// <summary>
        /// Destroys at once, so the object equals null right after the call, and a GameObject's
        /// child objects stay in the scene; Unity waits until after the current Update loop and
        /// destroys children with their parent.
        /// </summary>
        public static void Destroy(Object obj)
        {
            obj.destroyed = true;
            if (obj is GameObject go)
            {
                Engine.objects.Remove(go);
                go.components.ForEach(c => c.destroyed = true);
            }
            else
            {
                ((Component)obj).gameObject.components.Remove((Component)obj);
            }
        }

        // Clones the original's GameObject with its components (fields copied) and runs the clone's
        // Awake at once.
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Component
        {
            GameObject source = original.gameObject;
            // The clone keeps the source's name, is always active and gets no child objects; Unity
            // adds "(Clone)" to the name, copies the active state and clones the whole hierarchy.
            var clone = new GameObject(source.name) { tag = source.tag, layer = source.layer };
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            foreach (Component component in source.components.Skip(1))
            {
                var copy = (Component)component.MemberwiseClone();
                copy.gameObject = clone;
                copy.awoken = copy.started = false;
                clone.components.Add(copy);
            }
            Engine.Awaken();
            return (T)clone.components[source.components.IndexOf(original)];
        }

        public static bool operator ==(Object a, Object b) => a is null || a.destroyed ? b is null || b.destroyed : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object obj) => obj != null;
        public override bool Equals(object other) => ReferenceEquals(this, other);
        public override int GetHashCode() => base.GetHashCode();
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public string tag = "Untagged";
        public int layer;

        public GameObject(string name)
        {
            this.name = name;
            components.Add(new Transform { gameObject = this });
            Engine.objects.Add(this);
        }

        public Transform transform => (Transform)components[0];
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        // First activation runs the Awake of the components that have not had theirs.
        public void SetActive(bool value)
        {
            // No OnEnable or OnDisable is called here, and setting Behaviour.enabled calls
            // neither; Unity calls them on each such change.
            activeSelf = value;
            Engine.Awaken();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            Engine.Awaken();
            return component;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
        public bool CompareTag(string tag) => this.tag == tag;
    }

    public class Component : Object
    {
        internal bool awoken, started;

        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
        public bool CompareTag(string tag) => gameObject.CompareTag(tag);

        public T GetComponentInParent<T>() where T : Component
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T found = t.GetComponent<T>();
                if (found != null) return found;
            }
            return null;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        // Runs the coroutine at once up to its first yield.
        public void StartCoroutine(IEnumerator routine) => StartRoutine(routine, null);

        public void StartCoroutine(string methodName) =>
            StartRoutine((IEnumerator)Engine.Call(this, methodName), methodName);

        public void StopCoroutine(string methodName) =>
            Engine.routines.Where(r => r.owner == this && r.name == methodName).ToList().ForEach(r => r.done = true);

        public void StopAllCoroutines() =>
            Engine.routines.Where(r => r.owner == this).ToList().ForEach(r => r.done = true);

        void StartRoutine(IEnumerator routine, string name)
        {
            var started = new Engine.Routine { owner = this, body = routine, name = name };
            Engine.routines.Add(started);
            started.Advance();
        }
    }

    public enum Space { World, Self }

    public class Transform : Component
    {
        public Transform parent { get; private set; }
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
            set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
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

        public Vector3 forward => rotation * Vector3.forward;
        public Vector3 up => rotation * Vector3.up;

        // Keeps the world position and rotation.
        public void SetParent(Transform newParent)
        {
            Vector3 oldPosition = position;
            Quaternion oldRotation = rotation;
            parent = newParent;
            position = oldPosition;
            rotation = oldRotation;
        }

        public void Translate(Vector3 translation) => position += rotation * translation;

        public void Rotate(Vector3 eulers, Space relativeTo = Space.Self)
        {
            if (relativeTo == Space.Self) localRotation *= Quaternion.Euler(eulers);
            else rotation = Quaternion.Euler(eulers) * rotation;
        }

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion turn = Quaternion.AngleAxis(angle, axis);
            position = point + turn * (position - point);
            rotation = turn * rotation;
        }

        public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position);
    }
}
