/*
 * Declares the attributes the UI layer reads by reflection: window registration with an id and a
 * prefab path, list-cell prefab paths, and bindings of fields or methods to nodes by transform
 * path. UIManager passes a window's ResourcePath to its constructor, and ScrollRectAdaptor loads a
 * cell's prefab from ComponentAttribute.ResourcePath.
 */
using System;
using LorreVia.Mgr;

namespace LorreVia.UFlux
{
    /// <summary>
    /// 窗口特性：窗口id和预制体路径
    /// </summary>
    public class UIAttribute : ManagerAttribute
    {
        public string ResourcePath { get; private set; }

        /// <summary>
        /// intTag goes to the manager base; UIManager converts the Enum passed to its methods to
        /// int and matches it against this id.
        /// </summary>
        public UIAttribute(int intTag, string compPath) : base(intTag)
        {
            this.ResourcePath = compPath;
        }
    }

    /// <summary>
    /// 组件特性：组件的预制体路径
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ComponentAttribute : Attribute
    {
        public string ResourcePath { get; private set; }

        public ComponentAttribute(string path, bool isAutoLoad = false)
        {
            this.ResourcePath = path;
        }
    }

    /// <summary>
    /// 字段绑定到该路径下节点的同类型组件
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class TransformPathAttribute : Attribute
    {
        public string Path { get; private set; }

        public TransformPathAttribute(string path)
        {
            this.Path = path;
        }
    }

    /// <summary>
    /// 方法绑定到该路径下按钮的点击
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class ButtonOnclickAttribute : Attribute
    {
        public string Path { get; private set; }

        public ButtonOnclickAttribute(string path, bool isAutoBind = true)
        {
            this.Path = path;
        }
    }

    /// <summary>
    /// 方法绑定到该路径下滑动条的变化
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class SliderOnChangeAttribute : Attribute
    {
        public string Path { get; private set; }

        public SliderOnChangeAttribute(string path, bool isAutoBind = true)
        {
            this.Path = path;
        }
    }

    /// <summary>
    /// 方法接收参数类型的消息
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class UIMessageListenerAttribute : Attribute
    {
    }

    /// <summary>
    /// 窗口消息
    /// </summary>
    public class UIMsgData
    {
    }

    /// <summary>
    /// 窗口层级
    /// </summary>
    public enum UILayer
    {
        /// <summary>
        /// The only layer, and the default for ShowWindow.
        /// </summary>
        Bottom,
    }
}
