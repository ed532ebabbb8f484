/*
 * Runs coroutines on one hidden host object created on first use, handing back an int id that
 * StopCoroutine uses to stop the coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 协程工具：不依赖窗口对象开启、关闭协程
/// </summary>
public static class IEnumeratorTool
{
    private class CoroutineHost : MonoBehaviour
    {
    }

    private static CoroutineHost host;
    private static int coroutineCount;
    private static readonly Dictionary<int, Coroutine> coroutineMap = new Dictionary<int, Coroutine>();

    public static int StartCoroutine(IEnumerator ie)
    {
        if (host == null)
        {
            host = new GameObject("IEnumeratorTool").AddComponent<CoroutineHost>();
        }
        // Ids start at 1 and only grow, so they are not reused.
        var id = ++coroutineCount;
        coroutineMap[id] = host.StartCoroutine(ie);
        return id;
    }

    public static void StopCoroutine(int id)
    {
        // An unknown or already stopped id does nothing.
        if (coroutineMap.TryGetValue(id, out var coroutine))
        {
            host.StopCoroutine(coroutine);
            coroutineMap.Remove(id);
        }
    }
}
