// Stand-in for the Unity engine (UnityEngine): scene objects, components, transforms, the
// MonoBehaviour lifecycle and coroutines, driven by a host through EngineLoop.Step.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Unlike Unity, which overloads == so that a destroyed object equals null, this stub keeps
    /// reference equality, so a destroyed object stays non-null and is marked only by the destroyed
    /// field.
    /// </summary>
    public class Object
    {
        public string name { get; set; }

        internal bool destroyed;

        /// <summary>
        /// Unity clones any object, but this stub only rebuilds GameObjects that carry a Resources
        /// layout and throws NotSupportedException for anything else.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            if (original is GameObject go && go.layout != null)
            {
                var clone = Resources.Build(go.layout, false);
                clone.name = go.name + "(Clone)";
                return clone as T;
            }
            throw new NotSupportedException("only prefabs loaded from Resources can be instantiated");
        }

        /// <summary>
        /// Unity defers destruction to the end of the frame, calls OnDestroy and also destroys
        /// components; here a GameObject is detached and marked at once with no callback, and any
        /// other object is ignored.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject go)
            {
                go.transform.SetParent(null);
                EngineLoop.roots.Remove(go);
                foreach (var t in go.transform.SelfAndDescendants())
                {
                    t.gameObject.destroyed = true;
                }
            }
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal System.Text.Json.Nodes.JsonObject layout;
        private bool active = true;

        public Transform transform { get; private set; }

        public GameObject(string name) : this(name, false, false)
        {
        }

        /// <summary>With RectTransform among the types the object gets a RectTransform.</summary>
        public GameObject(string name, params Type[] components) : this(name, components.Contains(typeof(RectTransform)), false)
        {
            foreach (var type in components.Where(t => t != typeof(RectTransform)))
            {
                AddComponent(type);
            }
        }

        internal GameObject(string name, bool rect, bool asset)
        {
            this.name = name;
            transform = rect ? new RectTransform() : new Transform();
            transform.gameObject = this;
            components.Add(transform);
            isAsset = asset;
            if (!asset)
            {
                EngineLoop.roots.Add(this);
            }
        }

        internal readonly bool isAsset;

        public bool activeSelf => active;

        public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Unity calls OnEnable or OnDisable and stops the object's coroutines on deactivation,
        /// while this stub only stores the flag.
        /// </summary>
        public void SetActive(bool value)
        {
            active = value;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        /// <summary>
        /// Unity calls Awake only when the object is active in the hierarchy, but this stub calls
        /// it at once, even on an inactive object.
        /// </summary>
        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type, true);
            component.gameObject = this;
            components.Add(component);
            if (component is MonoBehaviour behaviour && !isAsset)
            {
                EngineLoop.Register(behaviour);
            }
            return component;
        }

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));

        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

        /// <summary>Finds an active object by name.</summary>
        public static GameObject Find(string name)
        {
            // Unlike Unity's GameObject.Find, a name containing '/' is not read as a path here,
            // and only exact names match.
            foreach (var root in EngineLoop.roots.ToList())
            {
                if (!root.activeInHierarchy)
                {
                    continue;
                }
                if (root.name == name)
                {
                    return root;
                }
                var found = root.transform.SelfAndDescendants().FirstOrDefault(t => t.name == name && t.gameObject.activeInHierarchy);
                if (found != null)
                {
                    return found.gameObject;
                }
            }
            return null;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public new string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public Component GetComponent(Type type) => gameObject.GetComponent(type);
    }

    public class Transform : Component, IEnumerable
    {
        private Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get; set; }

        public Transform parent => parentTransform;

        public void SetParent(Transform newParent) => SetParent(newParent, true);

        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            // worldPositionStays is ignored: when it is true, Unity shifts the local position to
            // keep the world position, while this stub leaves localPosition unchanged.
            parentTransform?.children.Remove(this);
            parentTransform = newParent;
            newParent?.children.Add(this);
            if (newParent == null)
            {
                if (!gameObject.isAsset && !gameObject.destroyed && !EngineLoop.roots.Contains(gameObject))
                {
                    EngineLoop.roots.Add(gameObject);
                }
            }
            else
            {
                EngineLoop.roots.Remove(gameObject);
            }
        }

        public void SetAsLastSibling()
        {
            if (parentTransform != null)
            {
                parentTransform.children.Remove(this);
                parentTransform.children.Add(this);
            }
        }

        /// <summary>Child by a path of names separated by '/'.</summary>
        public Transform Find(string path)
        {
            Transform current = this;
            foreach (var part in path.Split('/'))
            {
                current = current.children.FirstOrDefault(c => c.name == part);
                if (current == null)
                {
                    return null;
                }
            }
            return current;
        }

        internal IEnumerable<Transform> SelfAndDescendants()
        {
            yield return this;
            foreach (var child in children.ToList())
            {
                foreach (var t in child.SelfAndDescendants())
                {
                    yield return t;
                }
            }
        }

        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
    }

    /// <summary>
    /// Rectangle laid out inside its parent: the size is the parent's size times the anchor span
    /// plus sizeDelta; the offsets are the corners relative to the anchors.
    /// </summary>
    public class RectTransform : Transform
    {
        public Vector2 anchorMin { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 anchorMax { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 anchoredPosition { get; set; }
        public Vector2 sizeDelta { get; set; } = new Vector2(100, 100);
        public Vector2 pivot { get; set; } = new Vector2(0.5f, 0.5f);

        public Vector3 anchoredPosition3D
        {
            get => new Vector3(anchoredPosition.x, anchoredPosition.y, localPosition.z);
            set
            {
                anchoredPosition = new Vector2(value.x, value.y);
                localPosition = new Vector3(localPosition.x, localPosition.y, value.z);
            }
        }

        public Vector2 offsetMin
        {
            get => anchoredPosition - Vector2.Scale(sizeDelta, pivot);
            set
            {
                var offset = value - offsetMin;
                sizeDelta = sizeDelta - offset;
                anchoredPosition = anchoredPosition + Vector2.Scale(offset, Vector2.one - pivot);
            }
        }

        public Vector2 offsetMax
        {
            get => anchoredPosition + Vector2.Scale(sizeDelta, Vector2.one - pivot);
            set
            {
                var offset = value - offsetMax;
                sizeDelta = sizeDelta + offset;
                anchoredPosition = anchoredPosition + Vector2.Scale(offset, pivot);
            }
        }

        public Rect rect
        {
            get
            {
                var parentSize = parent is RectTransform p ? p.rect.size : Vector2.zero;
                var width = parentSize.x * (anchorMax.x - anchorMin.x) + sizeDelta.x;
                var height = parentSize.y * (anchorMax.y - anchorMin.y) + sizeDelta.y;
                return new Rect(-pivot.x * width, -pivot.y * height, width, height);
            }
        }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine) => EngineLoop.StartCoroutine(this, routine);

        public void StopCoroutine(Coroutine routine)
        {
            if (routine != null)
            {
                routine.stopped = true;
            }
        }
    }

    public class YieldInstruction
    {
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal Stack<IEnumerator> routines = new Stack<IEnumerator>();
        internal object waitingFor;
        internal float resumeTime;
        internal int resumeFrame;
        internal bool stopped;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class AsyncOperation : YieldInstruction
    {
        public virtual bool isDone { get; internal set; }
    }

    public static class Time
    {
        public static float deltaTime => EngineLoop.deltaTime;
    }

    /// <summary>
    /// The host's side of the engine: a host (the player or a test) calls Step once a frame; it
    /// starts new behaviours, calls their Update, and resumes coroutines whose wait has ended.
    /// </summary>
    public static class EngineLoop
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        private static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        private static readonly List<Coroutine> coroutines = new List<Coroutine>();

        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static int frameCount { get; private set; }

        internal static void Register(MonoBehaviour behaviour)
        {
            behaviours.Add(behaviour);
            Call(behaviour, "Awake");
        }

        /// <summary>
        /// Unity also calls FixedUpdate, LateUpdate, OnEnable, OnDisable and OnDestroy, but this
        /// loop calls only Start and Update, and Awake is called on registration.
        /// </summary>
        public static void Step(float delta)
        {
            deltaTime = delta;
            time += delta;
            frameCount++;
            foreach (var b in behaviours.ToList())
            {
                if (b.gameObject.destroyed || !b.enabled || !b.gameObject.activeInHierarchy)
                {
                    continue;
                }
                if (!b.started)
                {
                    b.started = true;
                    Call(b, "Start");
                }
                Call(b, "Update");
            }
            foreach (var c in coroutines.ToList())
            {
                if (c.stopped || c.owner.gameObject.destroyed)
                {
                    coroutines.Remove(c);
                }
                else if (IsReady(c))
                {
                    Advance(c);
                }
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var c = new Coroutine { owner = owner };
            c.routines.Push(routine);
            coroutines.Add(c);
            Advance(c);
            return c;
        }

        private static bool IsReady(Coroutine c)
        {
            switch (c.waitingFor)
            {
                case WaitForSeconds _:
                    return time >= c.resumeTime;
                case AsyncOperation op:
                    return op.isDone;
                default:
                    return frameCount >= c.resumeFrame;
            }
        }

        private static void Advance(Coroutine c)
        {
            while (c.routines.Count > 0 && !c.stopped)
            {
                bool moved;
                try
                {
                    moved = c.routines.Peek().MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    c.routines.Clear();
                    break;
                }
                if (!moved)
                {
                    c.routines.Pop();
                    continue;
                }
                var current = c.routines.Peek().Current;
                if (current is IEnumerator nested)
                {
                    c.routines.Push(nested);
                    continue;
                }
                c.waitingFor = current;
                c.resumeFrame = frameCount + 1;
                if (current is WaitForSeconds wait)
                {
                    c.resumeTime = time + wait.seconds;
                }
                return;
            }
            coroutines.Remove(c);
        }

        private static void Call(MonoBehaviour b, string method)
        {
            var m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            try
            {
                m?.Invoke(b, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
        }
    }

    public enum RuntimePlatform
    {
        WindowsEditor,
        IPhonePlayer,
        Android,
    }

    public static class Application
    {
        /// <summary>The stand-in runs as the Android player.</summary>
        public static RuntimePlatform platform => RuntimePlatform.Android;

        /// <summary>The build's version; a host may set it.</summary>
        public static string version { get; set; } = "1.0.0";

        /// <summary>True once Quit was called; the host then ends its loop.</summary>
        public static bool isQuitRequested { get; private set; }

        public static void Quit()
        {
            isQuitRequested = true;
        }
    }

    public static class GUIUtility
    {
        /// <summary>
        /// Unity reads and writes the system clipboard, while this stub keeps the text in memory
        /// only.
        /// </summary>
        public static string systemCopyBuffer { get; set; } = "";
    }

    public static class Debug
    {
        /// <summary>Every logged line, for a host that prints or inspects the log.</summary>
        public static event Action<string> lineLogged;

        public static void Log(object message) => Write(message?.ToString());

        public static void LogError(object message) => Write("[Error] " + message);

        public static void LogException(Exception exception) => Write("[Exception] " + exception);

        private static void Write(string line)
        {
            if (lineLogged != null)
            {
                lineLogged(line);
            }
            else
            {
                Console.WriteLine(line);
            }
        }
    }
}
