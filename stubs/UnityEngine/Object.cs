// Plain stand-in for Unity's object model (Object, GameObject, components, Transform), not Unity
// itself: just the members that the game's scripts call, so that they run outside the engine.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
    public enum HideFlags { None, HideAndDontSave }

    public class Object {
        internal bool destroyed;

        public string name { get; set; }
        public HideFlags hideFlags { get; set; }

        static bool IsNull(Object o) {
            return (object)o == null || o.destroyed;
        }

        // As in Unity, a destroyed object equals null and counts as false.
        public static bool operator ==(Object a, Object b) {
            return IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) {
            return !(a == b);
        }

        public static implicit operator bool(Object o) {
            return !IsNull(o);
        }

        public override bool Equals(object other) {
            return base.Equals(other);
        }

        public override int GetHashCode() {
            return base.GetHashCode();
        }

        /// <summary>
        /// Destruction happens at once here, with OnDisable and OnDestroy sent inside this call;
        /// Unity defers it to the end of the current frame.
        /// </summary>
        public static void Destroy(Object obj) {
            if (obj) {
                obj.OnDestroyed();
            }
        }

        public static void DestroyImmediate(Object obj) {
            Destroy(obj);
        }

        /// <summary>
        /// Does nothing in this stub, unlike Unity, which keeps the object alive across scene
        /// loads.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) {
        }

        internal virtual void OnDestroyed() {
            destroyed = true;
        }
    }

    public class Component : Object {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }

        public T GetComponent<T>() {
            return gameObject.GetComponent<T>();
        }

        internal override void OnDestroyed() {
            base.OnDestroyed();
            gameObject.components.Remove(this);
        }
    }

    public class Behaviour : Component {
        bool isEnabled = true;

        public bool enabled {
            get { return isEnabled; }
            // Only disabling sends a message here; Unity also sends OnEnable when a behaviour is
            // enabled.
            set {
                if (isEnabled && !value && this is MonoBehaviour b && b.awoken) {
                    EngineLoop.Send(b, "OnDisable");
                }
                isEnabled = value;
            }
        }
    }

    public class MonoBehaviour : Behaviour {
        internal bool awoken;
        internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine) {
            return EngineLoop.Start(this, routine);
        }

        public void StopCoroutine(IEnumerator routine) {
            EngineLoop.Stop(this, routine);
        }

        public void StopAllCoroutines() {
            EngineLoop.Stop(this, null);
        }

        internal override void OnDestroyed() {
            if (awoken && enabled && gameObject.activeInHierarchy) {
                EngineLoop.Send(this, "OnDisable");
            }
            if (awoken) {
                EngineLoop.Send(this, "OnDestroy");
            }
            base.OnDestroyed();
            StopAllCoroutines();
        }
    }

    public class GameObject : Object {
        internal readonly List<Component> components = new List<Component>();

        public string tag = "Untagged";
        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;

        public bool activeInHierarchy {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public GameObject(string name) {
            this.name = name;
            transform = AddComponent<Transform>();
            EngineLoop.objects.Add(this);
        }

        /// <summary>
        /// Only prints in this stub; Unity also sends OnEnable or OnDisable to the behaviours of
        /// the object and its children.
        /// </summary>
        public void SetActive(bool value) {
            if (value != activeSelf) {
                Console.WriteLine((value ? "shown: " : "hidden: ") + name);
            }
            activeSelf = value;
        }

        public T GetComponent<T>() {
            foreach (Component c in components) {
                if (c is T found) {
                    return found;
                }
            }
            return default(T);
        }

        /// <summary>
        /// Calls no Awake or OnEnable here, unlike Unity, which calls them at once on an active
        /// object.
        /// </summary>
        public T AddComponent<T>() where T : Component, new() {
            T c = new T();
            c.gameObject = this;
            c.name = name;
            components.Add(c);
            return c;
        }

        public void SendMessage(string methodName) {
            foreach (Component c in components.ToArray()) {
                EngineLoop.Send(c as MonoBehaviour, methodName);
            }
        }

        public static GameObject FindGameObjectWithTag(string tag) {
            return EngineLoop.objects.Find(o => o.tag == tag && o.activeInHierarchy);
        }

        public static GameObject FindWithTag(string tag) {
            return FindGameObjectWithTag(tag);
        }

        internal override void OnDestroyed() {
            base.OnDestroyed();
            EngineLoop.objects.Remove(this);
            foreach (Transform child in transform.children.ToArray()) {
                Destroy(child.gameObject);
            }
            foreach (Component c in components.ToArray()) {
                Destroy(c);
            }
        }
    }

    public class Transform : Component {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Vector3 localPosition;
        public Vector3 localEulerAngles;

        public Transform parent { get { return parentTransform; } }

        public int childCount { get { return children.Count; } }

        /// <summary>
        /// Only the parents' offsets add up here; Unity also applies their rotation and scale.
        /// </summary>
        public Vector3 position {
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }

        public void SetParent(Transform newParent) {
            if (parentTransform != null) {
                parentTransform.children.Remove(this);
            }
            parentTransform = newParent;
            if (newParent != null) {
                newParent.children.Add(this);
            }
        }

        public Transform GetChild(int index) {
            return children[index];
        }

        public void Rotate(float xAngle, float yAngle, float zAngle) {
            localEulerAngles = localEulerAngles + new Vector3(xAngle, yAngle, zAngle);
        }
    }
}
