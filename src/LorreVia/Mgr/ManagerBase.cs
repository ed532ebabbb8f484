/*
 * Defines the manager contract and a generic, lazily created singleton base. The base records
 * types carrying the manager's attribute, keyed by string tag or, when that is null, by int tag,
 * for lookup through GetClassData.
 */
using System;
using System.Collections.Generic;
using LorreVia.Hotfix.Reflection;

namespace LorreVia.Mgr
{
    /// <summary>
    /// manager接口
    /// </summary>
    public interface IMgr
    {
        void CheckType(Type type);

        void Init();
    }

    /// <summary>
    /// manager基类：单例，登记带有TAttr特性的类（按int tag和string tag）
    /// </summary>
    public class ManagerBase<T, TAttr> : IMgr where T : IMgr, new() where TAttr : ManagerAttribute
    {
        private static T inst;

        public static T Inst
        {
            get
            {
                // The first read of Inst creates the instance with the parameterless constructor.
                if (inst == null)
                {
                    inst = new T();
                }
                return inst;
            }
        }

        private readonly Dictionary<int, ClassData> intClassDataMap = new Dictionary<int, ClassData>();
        private readonly Dictionary<string, ClassData> stringClassDataMap = new Dictionary<string, ClassData>();

        /// <summary>
        /// 检查类型，带有TAttr特性的登记下来
        /// </summary>
        public virtual void CheckType(Type type)
        {
            var attr = type.GetAttributeInILRuntime<TAttr>();
            if (attr == null)
            {
                return;
            }
            var classData = new ClassData() { Attribute = attr, Type = type };
            // A non-null string tag wins and the int tag is then not stored; a later type with the
            // same tag replaces the earlier one.
            if (attr.Tag != null)
            {
                stringClassDataMap[attr.Tag] = classData;
            }
            else
            {
                intClassDataMap[attr.IntTag] = classData;
            }
        }

        public virtual void Init()
        {
        }

        public ClassData GetClassData(int tag)
        {
            // Returns null for an unregistered tag instead of throwing.
            intClassDataMap.TryGetValue(tag, out var classData);
            return classData;
        }

        public ClassData GetClassData(string tag)
        {
            stringClassDataMap.TryGetValue(tag, out var classData);
            return classData;
        }
    }
}
