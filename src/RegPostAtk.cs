/*
 * Registers one pre-attack entry from event input into one of three parallel groups on
 * EventManager. The inputs are read as condition, effect, description and group number. A group
 * number other than 1, 2 or 3 registers nothing.
 */
using System.Collections.Generic;
using LorreVia.Mgr;
using System;
using UnityEngine;
using LorreVia;

namespace DistortionMission
{
    /// <summary>
    /// 预发生 正常情况下应该会发生的事件
    /// preAtkConRod1 存放着前置Para1的效果发生条件类
    /// preAtkEftRod1 存放着前置Para1的效果类 可以发生多个效果  preAtkEftRod1[0]Para1的效果类【Para1可以触发多个效果  Effect1 Effect2 Effect3.....Effect5】
    /// preAtkDycRod1 存放着描述Para1的信息 可以用多个信息  Para1的描述类【Para1可以触发多个效果  Effect Description1 Description2 Description3.....Description5】
    /// Para2【preAtkConRod2、preAtkEftRod2、preAtkDycRod2】 Para3【preAtkConRod3、preAtkEftRod3、preAtkDycRod3】
    /// </summary>
    [EventEffectAttribute((int)EventEffectEnum.RegPostAtk, "")]
    public class RegPostAtk : IEventEffect
    {
        /// <summary>
        /// Needs at least four inputs, or the indexer throws. Each registration adds one item to
        /// each of its group's three lists, so the same index ties a condition to its effect and
        /// description.
        /// </summary>
        public void executeEffect(List<string> outputArgs, List<string> inputArgs)
        {
            string regCondition = inputArgs[0];
            string preAtkEffect = inputArgs[1];
            string preAtkDyc = inputArgs[2];
            string rodNumber = inputArgs[3];

            // CompareTo returning 0 means the text is exactly "1". Values such as " 1" or "01"
            // match no group.
            if (rodNumber.CompareTo("1") == 0)
            {
                EventManager.Inst.preAtkConRod1.Add(regCondition);
                // Effect and description are each wrapped in a new one-element list.
                EventManager.Inst.preAtkEftRod1.Add(new List<string> { preAtkEffect });
                EventManager.Inst.preAtkDycRod1.Add(new List<string> { preAtkDyc });
            }
            else if (rodNumber.CompareTo("2") == 0)
            {
                EventManager.Inst.preAtkConRod2.Add(regCondition);
                EventManager.Inst.preAtkEftRod2.Add(new List<string> { preAtkEffect });
                EventManager.Inst.preAtkDycRod2.Add(new List<string> { preAtkDyc });
            }
            else if (rodNumber.CompareTo("3") == 0)
            {
                EventManager.Inst.preAtkConRod3.Add(regCondition);
                EventManager.Inst.preAtkEftRod3.Add(new List<string> { preAtkEffect });
                EventManager.Inst.preAtkDycRod3.Add(new List<string> { preAtkDyc });
            }
        }
    }
}
