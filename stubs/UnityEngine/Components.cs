// Stand-in for Unity's components: Component, Behaviour, MonoBehaviour, Transform, Rigidbody2D,
// the 2D colliders, SpriteRenderer, AudioSource, Animator, TextMesh and Camera (the Unity engine
// cannot be had here). Only the members that the game's scripts call.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        internal bool awake;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public void SendMessage(string methodName, object value) => gameObject.SendMessage(methodName, value);

        // A copy for Instantiate; components holding collections copy them too.
        internal virtual Component Clone()
        {
            var copy = (Component)MemberwiseClone();
            copy.awake = false;
            return copy;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        // Calls the method of that name after the given scaled seconds.
        public void Invoke(string methodName, float time) => Host.invokes.Add((this, methodName, Time.time + time));

        internal override Component Clone()
        {
            var copy = (MonoBehaviour)base.Clone();
            copy.started = false;
            return copy;
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        internal readonly Type type;
        public RequireComponent(Type requiredComponent) { type = requiredComponent; }
    }

    // Positions only: a child keeps its offset from its parent and moves with it.
    public class Transform : Component
    {
        internal Vector3 local;
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Quaternion rotation = Quaternion.identity;

        public Vector3 position
        {
            get => parentTransform is null ? local : parentTransform.position + local;
            set => local = parentTransform is null ? value : value - parentTransform.position;
        }

        // Setting the parent keeps the world position.
        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 world = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                parentTransform?.children.Add(this);
                position = world;
            }
        }

        public void Rotate(float xAngle, float yAngle, float zAngle) => rotation = rotation * Quaternion.Euler(0, 0, zAngle);

        // Moves along the object's own axes, as Unity's Space.Self.
        public void Translate(Vector3 translation) => position = position + rotation * translation;
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    // Every 2D collider is a box of size, scaled by the object's localScale and centred on it.
    public class Collider2D : Behaviour
    {
        public Vector2 size = new Vector2(1, 1);
    }

    public class BoxCollider2D : Collider2D { }

    public class PolygonCollider2D : Collider2D { }

    public class SpriteRenderer : Component
    {
        public Color color = Color.white;
        public bool flipX;
        public bool flipY;
        public bool enabled = true;
    }

    public class AudioClip : Object
    {
        public float length;
    }

    // No sound comes out: it keeps the playing and paused state that the scripts set.
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool playOnAwake;
        bool playing;
        bool paused;

        public bool isPlaying => playing;
        public void Play() { playing = true; paused = false; }
        public void Pause() { paused = playing || paused; playing = false; }
        public void UnPause() { playing = playing || paused; paused = false; }
    }

    public class Animator : Behaviour
    {
        Dictionary<string, int> integers = new Dictionary<string, int>();

        public void SetInteger(string name, int value) => integers[name] = value;
        public int GetInteger(string name) => integers.TryGetValue(name, out int value) ? value : 0;

        internal override Component Clone()
        {
            var copy = (Animator)base.Clone();
            copy.integers = new Dictionary<string, int>(integers);
            return copy;
        }
    }

    public class TextMesh : Component
    {
        public string text;
        public Color color = Color.white;
    }

    // An orthographic camera: orthographicSize is half the view's height.
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        public float aspect = 16f / 9f;

        // The active camera tagged "MainCamera".
        public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera")
            .Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c is not null && c.enabled);

        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            Vector3 p = transform.position;
            return new Vector3(p.x + (position.x - 0.5f) * 2 * orthographicSize * aspect,
                p.y + (position.y - 0.5f) * 2 * orthographicSize, p.z + position.z);
        }
    }
}
