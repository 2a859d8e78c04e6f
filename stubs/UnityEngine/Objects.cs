// Stand-in for the Unity engine: objects, components and transforms, written from what the game's
// scripts and the start call. Parents translate their children only; there is no rotation.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; } = "";

        /// <summary>As in Unity, a component made with new, on no object, equals null.</summary>
        public static bool operator ==(Object a, Object b) => ReferenceEquals(Live(a), Live(b));
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => base.Equals(other);
        public override int GetHashCode() => base.GetHashCode();
        private static Object Live(Object obj) => obj is Component component && component.gameObject is null ? null : obj;

        /// <summary>Copies a prefab or scene object, with its components, into the loaded scene.</summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var source = original as GameObject ?? throw new ArgumentException("only a GameObject can be instantiated");
            var copy = new GameObject(source.name + "(Clone)");
            foreach (var component in source.components.Where(c => c is not Transform))
                copy.Attach(component.Copy());
            copy.transform.localScale = source.transform.localScale;
            copy.transform.position = position;
            copy.SetActive(source.activeSelf);
            return (T)(Object)copy;
        }

        /// <summary>Removes the object at the end of the frame; Find still sees it until then.</summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject gameObject) Engine.doomed.Add(gameObject);
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name) : this(name, true) { }

        private GameObject(string name, bool inScene)
        {
            this.name = name;
            transform = new Transform();
            Attach(transform);
            if (inScene) Engine.objects.Add(this);
        }

        /// <summary>An object kept outside every scene, to be copied by Instantiate.</summary>
        public static GameObject Prefab(string name) => new GameObject(name, false);

        public Transform transform { get; }
        public GameObject gameObject => this;
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value) => activeSelf = value;

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T();
            Attach(component);
            return component;
        }

        internal void Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
        }

        /// <summary>The first active object of the loaded scene with this name, or null.</summary>
        public static GameObject Find(string name) =>
            Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        internal Component Copy() => (Component)MemberwiseClone();
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class Coroutine { }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        /// <summary>Runs the routine to its first yield; the engine resumes it at each frame's end.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Engine.Resume(this, routine);
            return new Coroutine();
        }

        /// <summary>Calls the named method after time seconds, then every repeatRate seconds of game time.</summary>
        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            Engine.invokes.Add(new Engine.Invocation(this, methodName, Engine.time + time, repeatRate));

        public void CancelInvoke() => Engine.invokes.RemoveAll(i => i.owner == this);
    }

    public class Transform : Component
    {
        private Transform parentTransform;

        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

        public Vector3 position
        {
            get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
            set => localPosition = parentTransform == null ? value : value - parentTransform.position;
        }

        /// <summary>Setting the parent keeps the world position.</summary>
        public Transform parent
        {
            get => parentTransform;
            set
            {
                var world = position;
                parentTransform = value;
                position = world;
            }
        }

        internal bool Under(Transform ancestor) =>
            this == ancestor || (parentTransform != null && parentTransform.Under(ancestor));

        /// <summary>Whether a world point lies in the box its object fills, one unit of scale a side.</summary>
        internal bool Covers(Vector3 point) =>
            Math.Abs(point.x - position.x) <= Math.Abs(localScale.x) / 2 &&
            Math.Abs(point.y - position.y) <= Math.Abs(localScale.y) / 2;
    }
}
