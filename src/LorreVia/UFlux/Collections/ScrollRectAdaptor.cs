/*
 * Keeps one instantiated component per list item under the scroll view's Viewport/Content node.
 * Assigning ContentMap reconciles the cells against the list at once: matching items are kept,
 * marked ones are re-committed, mismatches are rebuilt and extra cells are destroyed.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using LorreVia.ResourceMgr;
using LorreVia.UFlux.View.Props;
using UnityEngine;

namespace LorreVia.UFlux.Collections
{
    /// <summary>
    /// 滚动列表适配器：ContentMap的每一项在Viewport/Content下对应一个组件，与列表保持一致
    /// </summary>
    public class ScrollRectAdaptor : MonoBehaviour
    {
        /// <summary>
        /// Pairs each item with the component built for it, in list order; the item reference is
        /// what later refreshes compare.
        /// </summary>
        private readonly List<KeyValuePair<APropsBase, IComponent>> cellList = new List<KeyValuePair<APropsBase, IComponent>>();
        private IPropsList contentMap;

        internal IPropsList ContentMap
        {
            set
            {
                contentMap = value;
                Refresh();
            }
        }

        private void Refresh()
        {
            var content = transform.Find("Viewport/Content") ?? transform;
            for (var i = 0; i < contentMap.Count; i++)
            {
                var item = contentMap.Get(i);
                var changed = contentMap.TakeChanged(item);
                // Only the identical reference at the same index is reused. Example: cells [A,B,C]
                // and list [A,C]: A is kept, at index 1 B is destroyed and a new C cell is
                // inserted, then the trailing old C cell is trimmed below.
                if (i < cellList.Count && cellList[i].Key == item)
                {
                    if (changed)
                    {
                        cellList[i].Value.CommitProps();
                    }
                    continue;
                }
                if (i < cellList.Count)
                {
                    GameObject.Destroy(cellList[i].Value.Transform.gameObject);
                    cellList.RemoveAt(i);
                }
                cellList.Insert(i, new KeyValuePair<APropsBase, IComponent>(item, CreateComponent(item, content)));
            }
            while (cellList.Count > contentMap.Count)
            {
                GameObject.Destroy(cellList[cellList.Count - 1].Value.Transform.gameObject);
                cellList.RemoveAt(cellList.Count - 1);
            }
        }

        /// <summary>
        /// ComponentType must be set and carry a [Component] attribute. The prefab is parented
        /// without keeping its world position, and the component is attached, loaded, opened and
        /// committed in that order.
        /// </summary>
        private IComponent CreateComponent(APropsBase item, Transform content)
        {
            var attr = item.ComponentType.GetCustomAttribute<ComponentAttribute>();
            var go = GameObject.Instantiate(BResources.Load<GameObject>(attr.ResourcePath));
            go.transform.SetParent(content, false);
            var component = (IComponent)Activator.CreateInstance(item.ComponentType);
            component.Attach(go.transform, item);
            component.Load();
            component.Open();
            component.CommitProps();
            return component;
        }
    }
}
