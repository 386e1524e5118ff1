// Stand-in for UnityEngine.Object and UnityEngine.GameObject (the Unity engine cannot be had here).
// Only the members that the game's scripts call, plus what Host needs to run the scene.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // Unity's null rule: a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b) => Alive(a) ? ReferenceEquals(a, b) : !Alive(b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => Alive(o);
        static bool Alive(Object o) => o is not null && !o.destroyed;
        public override bool Equals(object other) => other is Object o ? this == o : other is null && !Alive(this);
        public override int GetHashCode() => base.GetHashCode();

        // Deferred to the end of the frame; a GameObject takes its children with it.
        public static void Destroy(Object obj)
        {
            if (obj is not null) Host.toDestroy.Add(obj);
        }

        // There is no scene loading here, so there is nothing to keep.
        public static void DontDestroyOnLoad(Object target) { }

        // Copies a GameObject with its children and components into the scene.
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) =>
            Host.Instantiate((GameObject)original, position, rotation);
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;
        internal readonly bool inScene;
        public Transform transform { get; }

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            this.inScene = inScene;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            if (inScene) Host.objects.Add(this);
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        public T AddComponent<T>() where T : Component, new()
        {
            foreach (RequireComponent r in typeof(T).GetCustomAttributes(typeof(RequireComponent), true))
                if (!components.Any(r.type.IsInstanceOfType)) Add((Component)Activator.CreateInstance(r.type));
            return (T)Add(new T());
        }

        Component Add(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            if (inScene && activeInHierarchy) Host.Awake(c);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public void SetActive(bool value)
        {
            bool before = activeInHierarchy;
            active = value;
            if (inScene && before != activeInHierarchy) Host.ActiveChanged(this);
        }

        public static GameObject FindWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();

        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            Host.objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();

        public void SendMessage(string methodName) => SendMessage(methodName, null);

        // Calls the method of that name, private ones too, on every MonoBehaviour of an active object.
        public void SendMessage(string methodName, object value)
        {
            if (!activeInHierarchy) return;
            foreach (var mb in components.OfType<MonoBehaviour>().ToList()) Host.Call(mb, methodName, value);
        }
    }
}
