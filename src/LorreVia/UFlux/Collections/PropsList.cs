/*
 * Holds the ordered items a ScrollRectAdaptor renders, plus a set of items marked as changed. The
 * adaptor reads items by index through IPropsList and consumes each change mark with TakeChanged,
 * so one mark causes at most one re-commit of that item's cell.
 */
using System.Collections.Generic;
using LorreVia.UFlux.View.Props;

namespace LorreVia.UFlux.Collections
{
    internal interface IPropsList
    {
        int Count { get; }

        APropsBase Get(int index);

        bool TakeChanged(APropsBase item);
    }

    /// <summary>
    /// 列表状态：ScrollRectAdaptor按它创建、刷新组件
    /// </summary>
    public class PropsList<T> : IPropsList where T : APropsBase
    {
        private readonly List<T> list = new List<T>();
        private readonly HashSet<APropsBase> changedSet = new HashSet<APropsBase>();

        public int Count => list.Count;

        public void Add(T item)
        {
            list.Add(item);
        }

        public void Clear()
        {
            list.Clear();
            changedSet.Clear();
        }

        /// <summary>
        /// 标记数据已改，下次提交时刷新其组件
        /// </summary>
        public void SetChangedData(T item)
        {
            changedSet.Add(item);
        }

        APropsBase IPropsList.Get(int index) => list[index];

        /// <summary>
        /// Remove doubles as the test: it returns true only if the item was marked, and it clears
        /// the mark at the same time.
        /// </summary>
        bool IPropsList.TakeChanged(APropsBase item) => changedSet.Remove(item);
    }
}
