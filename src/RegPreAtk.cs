/*
 * An event effect that adds a pre-attack entry to EventManager. The value of inputArgs[3] selects
 * the Rod1, Rod2 or Rod3 set, and the priority, effect and description go into that set's three
 * parallel lists.
 */
using System;
using System.Collections.Generic;
using LorreVia.Mgr;

namespace DistortionMission
{

    [EventEffectAttribute((int)EventEffectEnum.RegPreAtk, "")]
    public class RegPreAtk :IEventEffect
    {
        /**
         *注册队员阶段攻击事件队员
         *@param inputArgs[0] 优先级
         *@param inputArgs[1] 效果
         *@param inputArgs[2] 描述
         *@param inputArgs[3] 调查队次 
         */
        public void executeEffect(List<string> outputArgs, List<string> inputArgs)
        {
            string priority = inputArgs[0];
            string eff = inputArgs[1];
            string des = inputArgs[2];
            string evtName = inputArgs[3];

            // Any value other than "1", "2" or "3" adds nothing.
            if(evtName.CompareTo("1")==0){
                EventManager.Inst.preAtkConRod1.Add(priority);
                // The effect and the description are each wrapped in a one-element list, so the
                // same index in the Con, Eft and Dyc lists refers to one registration.
                EventManager.Inst.preAtkEftRod1.Add(new List<string>{eff});
                EventManager.Inst.preAtkDycRod1.Add(new List<string>{des});
            }
            else if(evtName.CompareTo("2")==0){
                EventManager.Inst.preAtkConRod2.Add(priority);
                EventManager.Inst.preAtkEftRod2.Add(new List<string>{eff});
                EventManager.Inst.preAtkDycRod2.Add(new List<string>{des});
            }
            else if(evtName.CompareTo("3")==0){
                EventManager.Inst.preAtkConRod3.Add(priority);
                EventManager.Inst.preAtkEftRod3.Add(new List<string>{eff});
                EventManager.Inst.preAtkDycRod3.Add(new List<string>{des});
            }
        }
    }
}
