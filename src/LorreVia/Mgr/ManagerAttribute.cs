/*
 * Marks a class with either an int or a string tag, and ClassData pairs such an attribute with the
 * Type it was found on.
 */
using System;
using LorreVia.ScreenView;
using ILRuntime.Runtime.Stack;
using UnityEngine;

namespace LorreVia.Mgr
{
    /// <summary>
    /// manager特性
    /// </summary>
    public class ManagerAttribute : Attribute
    {
        /// <summary>
        /// 类型
        /// </summary>
        public string Tag { get; private set; }
        /// <summary>
        /// int类型tag
        /// </summary>
        public int IntTag { get; private set; } = -1;

        /// <summary>
        /// Tag stays null when this constructor is used.
        /// </summary>
        public ManagerAttribute(int intTag)
        {
            this.IntTag = intTag;
        }

        /// <summary>
        /// IntTag keeps its default of -1 here, so -1 means the attribute carries a string tag.
        /// </summary>
        public ManagerAttribute(string tag)
        {
            this.Tag = tag;
        }
    }


    /// <summary>
    /// 获取类型的数据结构
    /// </summary>
    public class ClassData
    {
        public ManagerAttribute Attribute;
        public Type Type;
    }
}
