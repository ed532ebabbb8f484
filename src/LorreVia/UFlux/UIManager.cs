/*
 * Creates windows on demand from their registered UIAttribute, keeps each loaded window in a map
 * keyed by the enum's int value, and shows, messages or destroys them. Loading is idempotent and
 * leaves the window hidden under the UIRoot object. ShowWindow and SendMessage load first, so
 * callers need no separate load step.
 */
using System;
using System.Collections.Generic;
using LorreVia.Mgr;
using UnityEngine;

namespace LorreVia.UFlux
{
    /// <summary>
    /// 窗口manager：窗口挂在UIRoot下
    /// </summary>
    public class UIManager : ManagerBase<UIManager, UIAttribute>
    {
        private readonly Dictionary<int, AWindow> windowMap = new Dictionary<int, AWindow>();

        public AWindow GetWindow(Enum uiIndex)
        {
            windowMap.TryGetValue(Convert.ToInt32(uiIndex), out var window);
            return window;
        }

        public void LoadWindow(Enum uiIndex)
        {
            var index = Convert.ToInt32(uiIndex);
            if (windowMap.ContainsKey(index))
            {
                return;
            }
            var classData = GetClassData(index);
            if (classData == null)
            {
                BDebug.LogError("未注册窗口:" + uiIndex);
                return;
            }
            var attr = classData.Attribute as UIAttribute;
            // The window type needs a constructor that takes the prefab path string.
            var window = (AWindow)Activator.CreateInstance(classData.Type, new object[] { attr.ResourcePath });
            window.Load();
            window.Transform.SetParent(GameObject.Find("UIRoot").transform, false);
            window.Transform.gameObject.SetActive(false);
            windowMap[index] = window;
        }

        public void ShowWindow(Enum uiIndex, UIMsgData uiMsg = null, bool resetMask = true, UILayer layer = UILayer.Bottom, bool isAddToHistory = false)
        {
            LoadWindow(uiIndex);
            var window = GetWindow(uiIndex);
            if (window == null)
            {
                return;
            }
            // Moving to the last sibling draws this window above the others under UIRoot.
            window.Transform.SetAsLastSibling();
            window.Open(uiMsg);
        }

        public void SendMessage(Enum uiIndex, UIMsgData uiMsg)
        {
            LoadWindow(uiIndex);
            GetWindow(uiIndex)?.OnMessage(uiMsg);
        }

        public void UnLoadWindow(Enum uiIndex)
        {
            var window = GetWindow(uiIndex);
            if (window == null)
            {
                return;
            }
            // The entry is removed from the map first, so a later LoadWindow builds a fresh
            // instance; unloading a window that was never loaded returns early.
            windowMap.Remove(Convert.ToInt32(uiIndex));
            window.Close();
            window.Destroy();
        }
    }
}
