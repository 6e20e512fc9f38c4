// Stand-in for Unity's engine (UnityEngine): scene objects, components and transforms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        /// <summary>Set once Destroy has been asked for and is due this frame: the object still stands until the frame ends.</summary>
        internal bool doomed;
        internal bool destroyed;

        public static T Instantiate<T>(T original) where T : Object
        {
            // Only a GameObject can be copied here: a component passed as original fails this
            // cast, where Unity would copy it together with its object.
            return (T)(Object)PlayerLoop.Clone((GameObject)(Object)original);
        }

        /// <summary>
        /// The rotation is ignored, where Unity applies it to the copy.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject copy = PlayerLoop.Clone((GameObject)(Object)original);
            copy.transform.position = position;
            return (T)(Object)copy;
        }

        /// <summary>
        /// Only a whole GameObject can be destroyed here: a component, which Unity removes on its
        /// own, fails the cast in the call below.
        /// </summary>
        public static void Destroy(Object obj, float t = 0f)
        {
            PlayerLoop.ScheduleDestroy((GameObject)obj, t);
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool active = true;
        public string tag = "Untagged";
        public Transform transform { get; }
        public GameObject gameObject => this;

        public GameObject(string name)
        {
            this.name = name;
            transform = Attach(new RectTransform());
            PlayerLoop.objects.Add(this);
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public void SetActive(bool value) { active = value; }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public T AddComponent<T>() where T : Component, new() => Attach(new T());

        internal T Attach<T>(T component) where T : Component
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        /// <summary>Finds only objects that are active in the hierarchy.</summary>
        public static GameObject FindGameObjectWithTag(string tag)
        {
            // A tag that is not defined gives null in this stub, unlike Unity, which throws.
            return PlayerLoop.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();

        /// <summary>Lets a copy made by Instantiate take its own mutable parts.</summary>
        internal virtual void OnCloned() { }
        internal Component Copy() => (Component)MemberwiseClone();
    }

    public class MonoBehaviour : Component
    {
        public void Invoke(string methodName, float time)
        {
            PlayerLoop.Schedule(this, time, () => PlayerLoop.Call(this, methodName));
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            PlayerLoop.Step(this, routine);
            return new Coroutine();
        }
    }

    public sealed class Coroutine { }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> children = new List<Transform>();
        public Transform parent { get; private set; }
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();

        /// <summary>
        /// World position. Under a UI.HorizontalLayoutGroup the children not being destroyed stand
        /// one unit apart from left to right, the first at the parent's own position.
        /// </summary>
        public Vector3 position
        {
            get
            {
                if (parent == null) return localPosition;
                if (parent.GetComponent<UI.HorizontalLayoutGroup>() != null)
                {
                    int slot = parent.children.TakeWhile(c => c != this).Count(c => !c.gameObject.doomed);
                    return parent.position + new Vector3(slot, 0, 0);
                }
                return parent.position + localPosition;
            }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        /// <summary>Keeps the world position, as Unity does.</summary>
        public void SetParent(Transform newParent)
        {
            Vector3 world = position;
            parent?.children.Remove(this);
            parent = newParent;
            parent?.children.Add(this);
            position = world;
        }

        public void Translate(Vector3 translation) { localPosition += translation; }
    }

    /// <summary>offsetMin is the local position; offsetMax keeps the size above it.</summary>
    public class RectTransform : Transform
    {
        Vector2 size;

        public Vector2 offsetMin
        {
            get => localPosition;
            set => localPosition = new Vector3(value.x, value.y, localPosition.z);
        }

        public Vector2 offsetMax
        {
            get => offsetMin + size;
            set => size = value - offsetMin;
        }
    }

    public class Sprite : Object { }

    public class AudioClip : Object { }

    /// <summary>No sound device here: clips are not played.</summary>
    public class AudioSource : Component
    {
        public bool mute;
        public void PlayOneShot(AudioClip clip) { }
    }

    /// <summary>No renderer here: animations are not played.</summary>
    public class Animator : Component
    {
        public void SetBool(string name, bool value) { }
    }

    public class Collider2D : Component { }

    public class BoxCollider2D : Collider2D
    {
        /// <summary>A little under one unit wide, so tiles laid one unit apart leave gaps.</summary>
        public Vector2 size = new Vector2(0.9f, 1f);
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
    }

    public static class Physics2D
    {
        /// <summary>The first active box collider that a vertical ray from origin crosses.</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
        {
            // Objects are tried in the order they were made, and the first match is returned
            // rather than the nearest hit along the ray as in Unity; of direction, only the sign
            // of its y is read.
            foreach (GameObject o in PlayerLoop.objects)
            {
                BoxCollider2D box = o.GetComponent<BoxCollider2D>();
                if (box == null || !o.activeInHierarchy || o.doomed) continue;
                Vector3 center = o.transform.position;
                bool crossesX = Math.Abs(center.x - origin.x) <= box.size.x / 2;
                bool ahead = direction.y > 0 ? center.y + box.size.y / 2 >= origin.y : center.y - box.size.y / 2 <= origin.y;
                if (crossesX && ahead) return new RaycastHit2D { collider = box };
            }
            return new RaycastHit2D();
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }

    [AttributeUsage(AttributeTargets.Field)]
    public class SpaceAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }
}
