/*
 * Screen views are registered by int tag with ScreenViewAttribute. The main layer creates each
 * view once on first navigation and caches it by name. It keeps at most one current view, exiting
 * the old one before initializing the new one and forwarding per-frame updates to it.
 */
using System;
using System.Collections.Generic;
using LorreVia.Mgr;

namespace LorreVia.ScreenView
{
    /// <summary>
    /// 屏幕视图
    /// </summary>
    public interface IScreenView
    {
        int Name { get; set; }

        bool IsLoad { get; }

        void BeginInit();

        void BeginExit();

        void Update(float delta);

        void FixedUpdate(float delta);
    }

    /// <summary>
    /// 屏幕视图manager
    /// </summary>
    public class ScreenViewManager : ManagerBase<ScreenViewManager, ScreenViewAttribute>
    {
        public ScreenViewLayer MainLayer { get; } = new ScreenViewLayer();
    }

    /// <summary>
    /// 屏幕视图层：同一时间只有一个屏幕视图
    /// </summary>
    public class ScreenViewLayer
    {
        private readonly Dictionary<int, IScreenView> screenViewMap = new Dictionary<int, IScreenView>();

        public IScreenView Current { get; private set; }

        public void BeginNavTo(Enum name)
        {
            // Converts the enum to its int value, so enum members must match the registered int
            // tags.
            BeginNavTo(Convert.ToInt32(name));
        }

        /// <summary>
        /// 退出当前屏幕视图，初始化目标屏幕视图
        /// </summary>
        public void BeginNavTo(int name)
        {
            var classData = ScreenViewManager.Inst.GetClassData(name);
            // An unregistered name is logged and leaves the current view unchanged.
            if (classData == null)
            {
                BDebug.LogError("未注册屏幕视图:" + name);
                return;
            }
            if (!screenViewMap.TryGetValue(name, out var screenView))
            {
                screenView = (IScreenView)Activator.CreateInstance(classData.Type);
                screenView.Name = name;
                screenViewMap[name] = screenView;
            }
            // Navigating to the current name exits and re-initializes the same cached instance.
            Current?.BeginExit();
            Current = screenView;
            screenView.BeginInit();
        }

        public void Update(float delta)
        {
            Current?.Update(delta);
        }
    }
}
