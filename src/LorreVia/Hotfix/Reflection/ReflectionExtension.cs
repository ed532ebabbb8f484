/*
 * Returns the first attribute declared directly on a member (inherited ones are skipped) that can
 * be cast to T, or null if none matches. When several match, the first in GetCustomAttributes
 * order wins.
 */
using System.Reflection;
using ILRuntime.CLR.TypeSystem;

namespace LorreVia.Hotfix.Reflection
{
    /// <summary>
    /// ILRuntime拓展方法
    /// </summary>
    public static class ReflectionExtension
    {
        public static T GetAttributeInILRuntime<T>(this MemberInfo memberInfo) where T : System.Attribute
        {
            var atts = memberInfo.GetCustomAttributes(false);
            foreach (var att in atts)
            {
                var t = att as T;
                if (t != null)
                {
                    return t;
                }
            }

            return null;
        }
    }
}
