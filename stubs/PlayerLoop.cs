// Stand-in for the player loop that Unity runs: Awake, Start and Update of the behaviours that are
// active in the hierarchy, Invoke timers and coroutines on game time, destroys at the end of the
// frame, key presses and presses on objects. The Player program and the tests drive it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly HashSet<MonoBehaviour> awoken = new HashSet<MonoBehaviour>();
        static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        static readonly List<(float at, MonoBehaviour owner, Action action)> timers = new List<(float, MonoBehaviour, Action)>();
        static readonly List<(float at, GameObject target)> destroys = new List<(float, GameObject)>();
        static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

        /// <summary>Empties the scene and the services, as a new start of the game would find them.</summary>
        public static void Reset()
        {
            objects.Clear(); awoken.Clear(); started.Clear(); timers.Clear(); destroys.Clear();
            pressed.Clear(); keysDown.Clear();
            Time.time = 0;
            PlayerPrefs.Reload();
            Social.Active = null;
            Advertisements.Advertisement.Reset();
        }

        /// <summary>The key is seen by Input.GetKeyDown during the next frame only.</summary>
        public static void Press(KeyCode key) { pressed.Add(key); }

        /// <summary>A press on the object: OnMouseDown of each of its behaviours.</summary>
        public static void Click(GameObject target)
        {
            foreach (MonoBehaviour b in target.components.OfType<MonoBehaviour>().ToList())
                Call(b, "OnMouseDown");
        }

        public static void Run(float seconds)
        {
            for (float t = 0; t < seconds; t += Time.deltaTime) Frame();
        }

        public static void Frame()
        {
            Time.time += Time.deltaTime;
            keysDown.UnionWith(pressed);
            pressed.Clear();
            // Every Awake before any Start; then the objects those Awakes activated are awoken too.
            foreach (MonoBehaviour b in Behaviours()) Awake(b);
            foreach (MonoBehaviour b in Behaviours())
            {
                Awake(b);
                if (started.Add(b)) Call(b, "Start");
            }
            foreach (MonoBehaviour b in Behaviours().Where(started.Contains))
                if (b.gameObject.activeInHierarchy) Call(b, "Update");
            foreach (var timer in timers.Where(t => t.at <= Time.time).OrderBy(t => t.at).ToList())
            {
                timers.Remove(timer);
                if (!timer.owner.gameObject.destroyed) Guard(timer.action);
            }
            foreach (var d in destroys.Where(d => d.at <= Time.time).ToList())
            {
                destroys.Remove(d);
                Remove(d.target);
            }
            keysDown.Clear();
        }

        static List<MonoBehaviour> Behaviours()
        {
            return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
        }

        static void Awake(MonoBehaviour b)
        {
            if (awoken.Add(b)) Call(b, "Awake");
        }

        /// <summary>Calls the behaviour's own method of that name, public or not; an exception is logged, as Unity does.</summary>
        internal static void Call(MonoBehaviour b, string method)
        {
            for (Type t = b.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (m != null)
                {
                    Guard(() => m.Invoke(b, null));
                    return;
                }
            }
        }

        static void Guard(Action action)
        {
            try { action(); }
            catch (Exception e) { Debug.LogError(e is TargetInvocationException && e.InnerException != null ? e.InnerException : e); }
        }

        internal static void Schedule(MonoBehaviour owner, float delay, Action action)
        {
            timers.Add((Time.time + delay, owner, action));
        }

        internal static void Step(MonoBehaviour owner, IEnumerator routine)
        {
            if (!routine.MoveNext()) return;
            float wait = routine.Current is WaitForSeconds w ? w.seconds : 0f;
            Schedule(owner, wait, () => Step(owner, routine));
        }

        internal static void ScheduleDestroy(GameObject target, float delay)
        {
            if (delay <= 0) target.doomed = true;
            destroys.Add((Time.time + delay, target));
        }

        static void Remove(GameObject target)
        {
            if (target.destroyed) return;
            target.transform.SetParent(null);
            foreach (Transform t in Tree(target.transform))
            {
                t.gameObject.destroyed = true;
                objects.Remove(t.gameObject);
            }
        }

        static IEnumerable<Transform> Tree(Transform root)
        {
            return new[] { root }.Concat(root.children.SelectMany(Tree));
        }

        /// <summary>
        /// A deep copy of the object with its children and components; the copy's references to
        /// objects inside the original point to their copies.
        /// </summary>
        internal static GameObject Clone(GameObject original)
        {
            var map = new Dictionary<Object, Object>();
            GameObject copy = CopyTree(original, map);
            copy.name = original.name + "(Clone)";
            foreach (Component c in map.Values.OfType<Component>())
            {
                for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (f.GetValue(c) is Object o && map.TryGetValue(o, out Object mapped))
                            f.SetValue(c, mapped);
            }
            return copy;
        }

        static GameObject CopyTree(GameObject original, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(original.name) { tag = original.tag };
            copy.SetActive(original.activeSelf);
            map[original] = copy;
            map[original.transform] = copy.transform;
            var from = (RectTransform)original.transform;
            var to = (RectTransform)copy.transform;
            to.localPosition = from.localPosition;
            to.localScale = from.localScale;
            to.offsetMax = from.offsetMax;
            foreach (Component c in original.components.Where(c => !(c is Transform)))
            {
                Component cc = copy.Attach(c.Copy());
                cc.OnCloned();
                map[c] = cc;
            }
            foreach (Transform child in original.transform.children)
                CopyTree(child.gameObject, map).transform.SetParent(copy.transform);
            return copy;
        }
    }
}
