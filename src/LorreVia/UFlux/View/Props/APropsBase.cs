/*
 * Copies fields of a props object onto Unity UI components by reflection. Each public instance
 * field tagged ComponentValueBind names a node path, a component type and a property. Commit
 * resolves the node under a root and writes the field's value there, with special handling for
 * sprites, button callbacks and scroll lists.
 */
using System;
using System.Reflection;
using LorreVia.ResourceMgr;
using LorreVia.UFlux.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace LorreVia.UFlux.View.Props
{
    /// <summary>
    /// 状态基类；作为列表项时ComponentType是显示它的组件类型
    /// </summary>
    public class APropsBase
    {
        /// <summary>
        /// Read when the props are a list item: ScrollRectAdaptor instantiates this type for the
        /// item's cell.
        /// </summary>
        public Type ComponentType { get; set; }
    }

    /// <summary>
    /// 字段绑定到该路径下componentType组件的member
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class ComponentValueBindAttribute : Attribute
    {
        public string TransformPath { get; private set; }
        public Type ComponentType { get; private set; }
        public string FunctionName { get; private set; }

        public ComponentValueBindAttribute(string path, Type componentType, string functionName)
        {
            this.TransformPath = path;
            this.ComponentType = componentType;
            this.FunctionName = functionName;
        }
    }

    /// <summary>
    /// 把状态的绑定字段写到组件上
    /// </summary>
    internal static class PropsBinder
    {
        public static void Commit(Transform root, APropsBase props)
        {
            foreach (var field in props.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                var attr = field.GetCustomAttribute<ComponentValueBindAttribute>();
                if (attr == null)
                {
                    continue;
                }
                // An empty path binds to the root itself; a missing node or component is logged,
                // and only that field is skipped.
                var node = attr.TransformPath == "" ? root : root.Find(attr.TransformPath);
                var component = node?.GetComponent(attr.ComponentType);
                if (component == null)
                {
                    BDebug.LogError(props.GetType().Name + " 绑定组件不存在:" + attr.TransformPath + " " + attr.ComponentType.Name);
                    continue;
                }
                var value = field.GetValue(props);
                // A string or null on an Image is treated as a sprite resource path; null or empty
                // clears the sprite.
                if (component is Image && (value == null || value is string))
                {
                    var spritePath = value as string;
                    var sprite = string.IsNullOrEmpty(spritePath) ? null : BResources.Load<Sprite>(spritePath);
                    component.GetType().GetProperty(attr.FunctionName).SetValue(component, sprite);
                }
                else if (component is Button button)
                {
                    // Listeners are cleared on every commit so repeated commits don't stack
                    // callbacks; a null Action leaves the button with none.
                    button.onClick.RemoveAllListeners();
                    if (value is Action action)
                    {
                        button.onClick.AddListener(() => action());
                    }
                }
                else if (component is ScrollRectAdaptor adaptor)
                {
                    // FunctionName is ignored here. The field must hold a PropsList, and this
                    // assignment rebuilds the list's cells.
                    adaptor.ContentMap = (IPropsList)value;
                }
                else
                {
                    component.GetType().GetProperty(attr.FunctionName).SetValue(component, value);
                }
            }
        }
    }
}
