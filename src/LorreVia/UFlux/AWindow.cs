/*
 * A window is built from either a prefab path or an existing Transform. Load instantiates it, then
 * uses reflection to bind TransformPath fields, connect buttons and sliders to marked methods, and
 * index UIMessageListener methods by parameter type. OnMessage routes a message to its listener.
 * AWindow<T> adds a props object that CommitProps pushes to the components, and ATComponent
 * attaches list items to existing nodes and shared props.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using LorreVia.ResourceMgr;
using LorreVia.UFlux.View.Props;
using UnityEngine;
using UnityEngine.UI;

namespace LorreVia.UFlux
{
    /// <summary>
    /// 窗口基类：加载预制体，绑定TransformPath、ButtonOnclick、SliderOnChange，管理子窗口
    /// </summary>
    public class AWindow
    {
        private readonly string resourcePath;
        private readonly Dictionary<Type, AWindow> subWindowMap = new Dictionary<Type, AWindow>();
        /// <summary>
        /// Listener methods keyed by their first parameter type, filled by Bind.
        /// </summary>
        private readonly Dictionary<Type, MethodInfo> messageListenerMap = new Dictionary<Type, MethodInfo>();

        public Transform Transform { get; private set; }

        public AWindow Parent { get; private set; }

        public bool IsLoad { get; private set; }

        public bool IsOpen { get; private set; }

        public AWindow(string path)
        {
            this.resourcePath = path;
        }

        /// <summary>
        /// When a Transform is given, Load skips prefab loading and binds to this node.
        /// </summary>
        public AWindow(Transform transform)
        {
            this.Transform = transform;
        }

        internal void SetTransform(Transform transform)
        {
            this.Transform = transform;
        }

        /// <summary>
        /// 加载：实例化预制体（子窗口用已有节点），绑定后调用Init
        /// </summary>
        public void Load()
        {
            // Load is idempotent; a missing prefab leaves IsLoad false, so a later call tries
            // again.
            if (IsLoad)
            {
                return;
            }
            if (Transform == null)
            {
                var prefab = BResources.Load<GameObject>(resourcePath);
                if (prefab == null)
                {
                    BDebug.LogError("窗口资源不存在:" + resourcePath);
                    return;
                }
                Transform = GameObject.Instantiate(prefab).transform;
            }
            IsLoad = true;
            Bind();
            Init();
        }

        private void Bind()
        {
            // Using DeclaredOnly at each level picks up the private members of every class between
            // the concrete type and AWindow, which a single GetFields call on the concrete type
            // would miss.
            for (var type = GetType(); type != typeof(AWindow) && type != null; type = type.BaseType)
            {
                var flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
                foreach (var field in type.GetFields(flags))
                {
                    var attr = field.GetCustomAttribute<TransformPathAttribute>();
                    if (attr != null)
                    {
                        var node = FindNode(attr.Path);
                        // The field gets the component of its own type, or null when the node or
                        // component is missing.
                        field.SetValue(this, node == null ? null : node.GetComponent(field.FieldType));
                    }
                }
                foreach (var method in type.GetMethods(flags))
                {
                    var click = method.GetCustomAttribute<ButtonOnclickAttribute>();
                    if (click != null)
                    {
                        // Copied per iteration so each listener invokes its own method.
                        var m = method;
                        FindNode(click.Path)?.GetComponent<Button>()?.onClick.AddListener(() => m.Invoke(this, null));
                    }
                    var change = method.GetCustomAttribute<SliderOnChangeAttribute>();
                    if (change != null)
                    {
                        var m = method;
                        FindNode(change.Path)?.GetComponent<Slider>()?.onValueChanged.AddListener(v => m.Invoke(this, new object[] { v }));
                    }
                    if (method.GetCustomAttribute<UIMessageListenerAttribute>() != null)
                    {
                        // Bind scans derived classes first, so a base-class listener for the same
                        // parameter type replaces the derived one.
                        messageListenerMap[method.GetParameters()[0].ParameterType] = method;
                    }
                }
            }
        }

        private Transform FindNode(string path)
        {
            // An empty path means the window's root; otherwise Transform.Find takes
            // slash-separated child paths such as "confirmButton/Text".
            var node = path == "" ? Transform : Transform.Find(path);
            if (node == null)
            {
                BDebug.LogError(GetType().Name + " 节点不存在:" + path);
            }
            return node;
        }

        public virtual void Init()
        {
        }

        public virtual void Open(UIMsgData uiMsg = null)
        {
            IsOpen = true;
            Transform.gameObject.SetActive(true);
        }

        public virtual void Close()
        {
            IsOpen = false;
            Transform.gameObject.SetActive(false);
        }

        public virtual void Destroy()
        {
            IsOpen = false;
            GameObject.Destroy(Transform.gameObject);
        }

        /// <summary>
        /// 交给参数类型相符的UIMessageListener方法
        /// </summary>
        public void OnMessage(UIMsgData uiMsg)
        {
            // Walks from the message's own type up through its base types, so a listener for a
            // base message type catches derived messages that have no exact listener; unmatched
            // messages are ignored.
            for (var type = uiMsg.GetType(); type != null; type = type.BaseType)
            {
                if (messageListenerMap.TryGetValue(type, out var method))
                {
                    method.Invoke(this, new object[] { uiMsg });
                    return;
                }
            }
        }

        public void RegisterSubWindow(AWindow window)
        {
            window.Parent = this;
            // One sub window per type; registering another of the same type replaces it.
            subWindowMap[window.GetType()] = window;
        }

        public T GetSubWindow<T>() where T : AWindow
        {
            subWindowMap.TryGetValue(typeof(T), out var window);
            return window as T;
        }
    }

    /// <summary>
    /// 带状态的窗口：CommitProps把状态写到绑定的组件上
    /// </summary>
    public class AWindow<T> : AWindow where T : APropsBase, new()
    {
        public T Props { get; internal set; } = new T();

        public AWindow(string path) : base(path)
        {
        }

        public AWindow(Transform transform) : base(transform)
        {
        }

        public void CommitProps()
        {
            // Changes to Props stay invisible until this hands the Transform and Props to
            // PropsBinder.
            PropsBinder.Commit(Transform, Props);
        }
    }

    internal interface IComponent
    {
        Transform Transform { get; }

        void Attach(Transform transform, APropsBase props);

        void Load();

        void Open(UIMsgData uiMsg = null);

        void CommitProps();
    }

    /// <summary>
    /// 列表项组件：由ScrollRectAdaptor按props项创建
    /// </summary>
    public class ATComponent<T> : AWindow<T>, IComponent where T : APropsBase, new()
    {
        /// <summary>
        /// With no resource path, Load only skips prefab loading once Attach has set the Transform.
        /// </summary>
        public ATComponent() : base((string)null)
        {
        }

        void IComponent.Attach(Transform transform, APropsBase props)
        {
            SetTransform(transform);
            // The item's props object itself becomes Props, so both sides see the same instance.
            Props = (T)props;
        }
    }
}
