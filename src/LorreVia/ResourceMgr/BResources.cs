/*
 * Wraps Resources.Load, returning the asset at a path under Resources or null when none exists.
 */
namespace LorreVia.ResourceMgr
{
    /// <summary>
    /// 资源加载
    /// </summary>
    public static class BResources
    {
        public static T Load<T>(string path) where T : UnityEngine.Object
        {
            return UnityEngine.Resources.Load<T>(path);
        }
    }
}
