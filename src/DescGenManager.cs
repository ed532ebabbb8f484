/*
 * Singleton manager for classes tagged with DescGenAttribute, exposing two public first-in,
 * first-out queues of DescEntity items, each starting empty.
 */
using System.Collections.Generic;
using LorreVia.Mgr;

namespace DistortionMission
{
    /// <summary>
    /// 描述实体
    /// </summary>
    public class DescEntity
    {
    }

    /// <summary>
    /// 描述manager：0为动态描述队列，1为统计描述队列
    /// </summary>
    public class DescGenManager : ManagerBase<DescGenManager, DescGenAttribute>
    {
        public Queue<DescEntity> eventPreDescList = new Queue<DescEntity>();
        public Queue<DescEntity> eventInnerDescList = new Queue<DescEntity>();
    }
}
