/*
 * Boots the game once from Unity's Start. It fixes number formatting and finds every manager
 * singleton by reflection. Each manager is then shown every type so it can register tagged
 * classes, all managers are initialized, and the game navigates to screen view 0 and drives the
 * current view each frame.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using LorreVia.Mgr;
using LorreVia.ScreenView;
using UnityEngine;

namespace LorreVia.GameStarter
{
    /// <summary>
    /// 启动组件，挂在场景的BDFrame上：登记所有manager的类型，初始化，进入屏幕视图0，每帧驱动屏幕视图
    /// </summary>
    public class GameStarter : MonoBehaviour
    {
        private void Start()
        {
            // 配置、效果与服务器的数字都以"."为小数点：数字的读写不随设备区域，区域本身不变
            var culture = (CultureInfo)CultureInfo.CurrentCulture.Clone();
            culture.NumberFormat = CultureInfo.InvariantCulture.NumberFormat;
            CultureInfo.CurrentCulture = CultureInfo.DefaultThreadCurrentCulture = culture;
            var frameAssembly = typeof(GameStarter).Assembly;
            // Only assemblies that are the frame itself or reference it are scanned, so types
            // tagged in game code are found.
            var types = AppDomain.CurrentDomain.GetAssemblies()
                .Where(a => a == frameAssembly || a.GetReferencedAssemblies().Any(n => n.Name == frameAssembly.GetName().Name))
                .SelectMany(a => a.GetTypes())
                .ToList();
            var managers = new List<IMgr>();
            foreach (var type in types)
            {
                if (type.IsAbstract || type.IsGenericTypeDefinition || !typeof(IMgr).IsAssignableFrom(type))
                {
                    continue;
                }
                // FlattenHierarchy finds the static Inst declared on ManagerBase, and reading it
                // creates the singleton. Types without such a property are skipped.
                var inst = type.GetProperty("Inst", BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy);
                if (inst != null)
                {
                    managers.Add((IMgr)inst.GetValue(null));
                }
            }
            // Every manager sees every type before any Init runs, so Init can rely on complete
            // registrations.
            foreach (var type in types)
            {
                foreach (var manager in managers)
                {
                    manager.CheckType(type);
                }
            }
            foreach (var manager in managers)
            {
                manager.Init();
            }
            ScreenViewManager.Inst.MainLayer.BeginNavTo(0);
        }

        private void Update()
        {
            ScreenViewManager.Inst.MainLayer.Update(Time.deltaTime);
        }
    }
}
