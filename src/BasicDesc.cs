/*
 * Base description generator that points curDescQueue at one of DescGenManager's two shared
 * queues, so subclasses can enqueue into it.
 */
using System.Collections.Generic;
using LorreVia.Mgr;

namespace DistortionMission
{
    public class BasicDesc : IDescGen
    {
        public Queue<DescEntity> curDescQueue;
        /// <summary>
        /// 获取一个用于展示的描述
        /// </summary>
        /// <param name="descId">描述的id</param>
        /// <param name="whichQueue">需要输入到哪一个描述处理队列中，0默认输入到动态描述队列中，1统计描述输入到统计描述队列中</param>
        public virtual void getDescGen(int descId , int whichQueue = 0)
        {
            // Only 0 and 1 are handled; any other whichQueue leaves curDescQueue as it was.
            switch (whichQueue)
            {
                case 0:
                    this.curDescQueue = DescGenManager.Inst.eventPreDescList;
                    break;
                case 1:
                    curDescQueue = DescGenManager.Inst.eventInnerDescList;
                    break;
            }
        }
    }
}
