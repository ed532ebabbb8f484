/*
 * Resolves one exchange of attacks between the O side and the E side, all through the shared
 * StoryInfo value store. It zeroes this call's Var deltas, runs the queued pre-attack effects,
 * computes strength or sanity damage in each direction from attack, defence and a resistance
 * table, then runs the queued post-attack effects. Finally it adds every delta into the stored
 * stats, may jump to the clear-end event, and copies the results back into the PreCal keys. The
 * damage reads those PreCal keys, so this last copy is what keeps the next call in step.
 */
using System;
using System.Collections.Generic;
using LorreVia;
using LorreVia.Mgr;

namespace DistortionMission
{
    /// <summary>
    /// Registered under EventEffectEnum.AtkToBoth. inputArgs[0] is the O side's hit class and
    /// inputArgs[1] is the E side's, each compared below against the strings "0" and "1".
    /// </summary>
    [EventEffect((int)EventEffectEnum.AtkToBoth, "受击方类型，防御方类型")]
    public class AtkToBoth : IEventEffect
    {
        /// <summary>
        /// StoryInfo store, fetched on the first call and reused on every later call; every read
        /// and write in this effect goes through it.
        /// </summary>
        IValueData storyInfo;
        /// <summary>
        /// outputArgs is never touched. inputArgs must hold at least two items, or the indexing
        /// below throws ArgumentOutOfRangeException.
        /// </summary>
        public void executeEffect(List<string> outputArgs, List<string> inputArgs)
        {
            string oHitCls = inputArgs[0];
            string eHitCls = inputArgs[1];
            if (storyInfo == null)
            {
                storyInfo = ManagerBase<ValueManager, ValueDataAttribute>.Inst.getValueDataField(ValueDataEnum.StoryInfo);
            }
            // Var keys hold this attack's deltas. Type and battle state start as copies of the
            // current values and numeric keys start at "0", so a key that no effect touches
            // changes nothing when the deltas are applied at the end.
            storyInfo.setValue("OTypeVar", storyInfo.getValue("OType").singleResult);
            storyInfo.setValue("OBatStaVar", storyInfo.getValue("OBatSta").singleResult);
            storyInfo.setValue("OStrHpUpLmtVar", "0");
            storyInfo.setValue("OSanHpUpLmtVar", "0");
            storyInfo.setValue("OStrHpVarCal", "0");
            storyInfo.setValue("OSanHpVarCal", "0");
            storyInfo.setValue("OStrHpVar", "0");
            storyInfo.setValue("OSanHpVar", "0");
            storyInfo.setValue("OStrAtkVar", "0");
            storyInfo.setValue("OStrDenVar", "0");
            storyInfo.setValue("OSanAtkVar", "0");
            storyInfo.setValue("OSanDenVar", "0");

            // E side mirror of the O reset, with the same rule: copy type and battle state, zero
            // every numeric delta.
            storyInfo.setValue("ETypeVar", storyInfo.getValue("EType").singleResult);
            storyInfo.setValue("EBatStaVar", storyInfo.getValue("EBatSta").singleResult);
            storyInfo.setValue("EStrHpUpLmtVar", "0");
            storyInfo.setValue("ESanHpUpLmtVar", "0");
            storyInfo.setValue("EStrHpVarCal", "0");
            storyInfo.setValue("ESanHpVarCal", "0");
            storyInfo.setValue("EStrHpVar", "0");
            storyInfo.setValue("ESanHpVar", "0");
            storyInfo.setValue("EStrAtkVar", "0");
            storyInfo.setValue("EStrDenVar", "0");
            storyInfo.setValue("ESanAtkVar", "0");
            storyInfo.setValue("ESanDenVar", "0");
            // Clear-progress deltas start at zero. Only the branch where O hits E writes them, so
            // E's hits on O never move clear progress.
            storyInfo.setValue("CleStrProVarCal", "0");
            storyInfo.setValue("CleSanProVarCal", "0");
            storyInfo.setValue("CleStrProVar", "0");
            storyInfo.setValue("CleSanProVar", "0");
            

            //攻击命中类型，显示在属性上
            storyInfo.setValue("OHitCls", oHitCls);
            storyInfo.setValue("EHitCls", eHitCls);

            //闪现所有有加成的效果
            List<string> oConditionPreCal = new List<string>();
            // Index i of the condition, effect and description lists all describe the same queued
            // entry.
            List<List<string>> eEffectPreCal = new List<List<string>>();
            List<List<string>> oDescPreCal = new List<List<string>>();
            // Each queue has three slots. All three are merged for this call and then shifted down
            // one. An entry put in slot 3 therefore runs on this call and the next two, an entry
            // in slot 2 runs on two calls, and an entry in slot 1 runs once.
            oConditionPreCal.AddRange(ManagerBase<EventManager, EventEffectAttribute>.Inst.preAtkConRod1);
            oConditionPreCal.AddRange(ManagerBase<EventManager, EventEffectAttribute>.Inst.preAtkConRod2);
            oConditionPreCal.AddRange(ManagerBase<EventManager, EventEffectAttribute>.Inst.preAtkConRod3);
            // These assignments move references, not copies: slots 1 and 2 become the very lists
            // that were slots 2 and 3, and slot 3 gets a fresh empty list for new entries.
            ManagerBase<EventManager, EventEffectAttribute>.Inst.preAtkConRod1 = ManagerBase<EventManager, EventEffectAttribute>.Inst.preAtkConRod2;
            ManagerBase<EventManager, EventEffectAttribute>.Inst.preAtkConRod2 = ManagerBase<EventManager, EventEffectAttribute>.Inst.preAtkConRod3;
            ManagerBase<EventManager, EventEffectAttribute>.Inst.preAtkConRod3 = new List<string>();

            // Effects rotate in step with conditions, so a slot's entries keep their indices after
            // the shift.
            eEffectPreCal.AddRange(ManagerBase<EventManager, EventEffectAttribute>.Inst.preAtkEftRod1);
            eEffectPreCal.AddRange(ManagerBase<EventManager, EventEffectAttribute>.Inst.preAtkEftRod2);
            eEffectPreCal.AddRange(ManagerBase<EventManager, EventEffectAttribute>.Inst.preAtkEftRod3);
            ManagerBase<EventManager, EventEffectAttribute>.Inst.preAtkEftRod1 = ManagerBase<EventManager, EventEffectAttribute>.Inst.preAtkEftRod2;
            ManagerBase<EventManager, EventEffectAttribute>.Inst.preAtkEftRod2 = ManagerBase<EventManager, EventEffectAttribute>.Inst.preAtkEftRod3;
            ManagerBase<EventManager, EventEffectAttribute>.Inst.preAtkEftRod3 = new List<List<string>>();

            oDescPreCal.AddRange(ManagerBase<EventManager, EventEffectAttribute>.Inst.preAtkDycRod1);
            oDescPreCal.AddRange(ManagerBase<EventManager, EventEffectAttribute>.Inst.preAtkDycRod2);
            oDescPreCal.AddRange(ManagerBase<EventManager, EventEffectAttribute>.Inst.preAtkDycRod3);
            ManagerBase<EventManager, EventEffectAttribute>.Inst.preAtkDycRod1 = ManagerBase<EventManager, EventEffectAttribute>.Inst.preAtkDycRod2;
            ManagerBase<EventManager, EventEffectAttribute>.Inst.preAtkDycRod2 = ManagerBase<EventManager, EventEffectAttribute>.Inst.preAtkDycRod3;
            ManagerBase<EventManager, EventEffectAttribute>.Inst.preAtkDycRod3 = new List<List<string>>();


            // Entries run in merged order, slot 1 first. If a slot's condition, effect and
            // description lists differ in length, the effect or description lookup throws
            // ArgumentOutOfRangeException or pairs the wrong entries.
            for (int i = 0; i < oConditionPreCal.Count; i++)
            {
                if (StringToLogic.getConResult(oConditionPreCal[i]))
                {
                    // Pre-attack effects run before the damage step, so they can change the PreCal
                    // attack, defence, type and cap values read below. Any write they make to the
                    // HP or clear-progress Var of the chosen hit class is overwritten by that
                    // branch, not added to.
                    StringToOperation.executeEffectStringList(eEffectPreCal[i]);
                    for (int j=0, count = oDescPreCal[i].Count;j< count; j++)
                    {
                        // Descriptions that are empty or contain only spaces are skipped; only the
                        // rest are queued for display.
                        if(oDescPreCal[i][j].Replace(" ", "").CompareTo("") != 0)
                        {
                            ManagerBase<EventManager, EventEffectAttribute>.Inst.addWillShowDynDesc(oDescPreCal[i][j]);
                        }
                    }
                }

            }

            string oTypePreCal = storyInfo.getValue("OTypePreCal").singleResult;
            string eTypePreCal = storyInfo.getValue("ETypePreCal").singleResult;
            // int.Parse throws FormatException unless both PreCal types are integer strings. The
            // two numbers index the resistance table: first the attacker, then the defender.
            int attyNumO = int.Parse(oTypePreCal);
            int attyNumE = int.Parse(eTypePreCal);
            BDebug.Log("AtkToBoth   " + attyNumO + " "+attyNumE);
            // Hit class "0" deals strength damage and "1" deals sanity damage. Any other value
            // deals no damage to E and leaves E's HP deltas at zero.
            if (oHitCls == "0")
            {
                float resistance = ManagerBase<JsonRelatedManager, JsonRelatedAttribute>.Inst.atrResTbl[attyNumO][attyNumE];
                float oStrAtkPreCal = float.Parse(storyInfo.getValue("OStrAtkPreCal").singleResult);
                float eStrDenPreCal = float.Parse(storyInfo.getValue("EStrDenPreCal").singleResult);
                float eStrHpUpLmtPreCal = float.Parse(storyInfo.getValue("EStrHpUpLmtPreCal").singleResult);
                // Damage = atk × resistance × atk / (atk + den). Example: attack 10, defence 10
                // and resistance 1.5 give 10 × 1.5 × 10 / 20 = 7.5; with defence 0 the damage is
                // the full 15. If attack and defence are both 0, the float result is NaN.
                float eStrHpVarCalAbs = oStrAtkPreCal * resistance * oStrAtkPreCal / (oStrAtkPreCal + eStrDenPreCal);
                // Damage as a percentage of E's strength HP cap. Example: 7.5 damage against a cap
                // of 50 gives 15. A cap of 0 makes the float division give infinity or NaN.
                float eStrHcVarCalPer = eStrHpVarCalAbs / eStrHpUpLmtPreCal * 100f;
                // Written as a negative value so that the final addition lowers HP. The Cal key
                // and the applied key both get it, while clear progress gets the positive
                // percentage.
                storyInfo.setValue("EStrHpVarCal", (-eStrHpVarCalAbs).ToString());
                storyInfo.setValue("EStrHpVar", (-eStrHpVarCalAbs).ToString());
                storyInfo.setValue("CleStrProVarCal", eStrHcVarCalPer.ToString());
                storyInfo.setValue("CleStrProVar", eStrHcVarCalPer.ToString());
                BDebug.Log("oHitCls0   oStrAtkPreCal"+ oStrAtkPreCal+ "    eStrDenPreCal   "+ eStrDenPreCal + "  eStrHpUpLmtPreCal   " + eStrHpUpLmtPreCal + "  eStrHpVarCalAbs   " + eStrHpVarCalAbs);
            }
            else if(oHitCls == "1")
            {
                // Same formula on the sanity stats, using the same resistance entry, [O type][E
                // type].
                float resistance = ManagerBase<JsonRelatedManager, JsonRelatedAttribute>.Inst.atrResTbl[attyNumO][attyNumE];
                float oSanAtkPreCal = float.Parse(storyInfo.getValue("OSanAtkPreCal").singleResult);
                float eSanDenPreCal = float.Parse(storyInfo.getValue("ESanDenPreCal").singleResult);
                float eSanHpUpLmtPreCal = float.Parse(storyInfo.getValue("ESanHpUpLmtPreCal").singleResult);
                float eSanHpVarCalAbs = oSanAtkPreCal * resistance * oSanAtkPreCal / (oSanAtkPreCal + eSanDenPreCal);
                float eSanHcVarCalPer = eSanHpVarCalAbs / eSanHpUpLmtPreCal * 100f;
                storyInfo.setValue("ESanHpVarCal", (-eSanHpVarCalAbs).ToString());
                storyInfo.setValue("ESanHpVar", (-eSanHpVarCalAbs).ToString());
                storyInfo.setValue("CleSanProVarCal", eSanHcVarCalPer.ToString());
                storyInfo.setValue("CleSanProVar", eSanHcVarCalPer.ToString());
                BDebug.Log("oHitCls1   oSanAtkPreCal" + oSanAtkPreCal + "    eSanDenPreCal   " + eSanDenPreCal + "  eSanHpUpLmtPreCal   " + eSanHpUpLmtPreCal + "  eSanHpVarCalAbs   " + eSanHpVarCalAbs);
            }

            // When E hits O, the table is read the other way round, [E type][O type], so the two
            // directions may differ. Only O's HP delta is written here, not clear progress.
            if (eHitCls == "0")
            {
                float resistance = ManagerBase<JsonRelatedManager, JsonRelatedAttribute>.Inst.atrResTbl[attyNumE][attyNumO];
                float eStrAtkPreCal = float.Parse(storyInfo.getValue("EStrAtkPreCal").singleResult);
                float oStrDenPreCal = float.Parse(storyInfo.getValue("OStrDenPreCal").singleResult);
                // Negated inside the expression, so despite its name this variable already holds
                // the negative delta.
                float oStrHpVarCalAbs =-(eStrAtkPreCal * resistance * eStrAtkPreCal / (eStrAtkPreCal + oStrDenPreCal));
                storyInfo.setValue("OStrHpVarCal", oStrHpVarCalAbs.ToString());
                storyInfo.setValue("OStrHpVar", oStrHpVarCalAbs.ToString());
                BDebug.Log("eHitCls0   eStrAtkPreCal" + eStrAtkPreCal + "    oStrDenPreCal   " + oStrDenPreCal + "  oStrHpVarCal   " + oStrHpVarCalAbs);
            }
            else if (eHitCls == "1")
            {
                float resistance = ManagerBase<JsonRelatedManager, JsonRelatedAttribute>.Inst.atrResTbl[attyNumE][attyNumO];
                float eSanAtkPreCal = float.Parse(storyInfo.getValue("ESanAtkPreCal").singleResult);
                float oSanDenPreCal = float.Parse(storyInfo.getValue("OSanDenPreCal").singleResult);
                float oSanHpVarCalAbs = -(eSanAtkPreCal * resistance * eSanAtkPreCal / (eSanAtkPreCal + oSanDenPreCal));
                storyInfo.setValue("OSanHpVarCal", oSanHpVarCalAbs.ToString());
                storyInfo.setValue("OSanHpVar", oSanHpVarCalAbs.ToString());
                BDebug.Log("eHitCls1   eSanAtkPreCal" + eSanAtkPreCal + "    oSanDenPreCal   " + oSanDenPreCal + "  oSanHpVarCal   " + oSanHpVarCalAbs);
            }

            //闪现所有有加成的效果
            List<string> oConditionPostCal = new List<string>();
            List<List<string>> eEffectPostCal = new List<List<string>>();
            List<List<string>> oDescPostCal = new List<List<string>>();
            // Post-attack queues rotate in the same three-slot way. They run after the damage is
            // set, so their effects can still adjust the HP and clear-progress Var values just
            // computed.
            oConditionPostCal.AddRange(ManagerBase<EventManager, EventEffectAttribute>.Inst.postAtkConRod1);
            oConditionPostCal.AddRange(ManagerBase<EventManager, EventEffectAttribute>.Inst.postAtkConRod2);
            oConditionPostCal.AddRange(ManagerBase<EventManager, EventEffectAttribute>.Inst.postAtkConRod3);
            ManagerBase<EventManager, EventEffectAttribute>.Inst.postAtkConRod1 = ManagerBase<EventManager, EventEffectAttribute>.Inst.postAtkConRod2;
            ManagerBase<EventManager, EventEffectAttribute>.Inst.postAtkConRod2 = ManagerBase<EventManager, EventEffectAttribute>.Inst.postAtkConRod3;
            ManagerBase<EventManager, EventEffectAttribute>.Inst.postAtkConRod3 = new List<string>();

            eEffectPostCal.AddRange(ManagerBase<EventManager, EventEffectAttribute>.Inst.postAtkEftRod1);
            eEffectPostCal.AddRange(ManagerBase<EventManager, EventEffectAttribute>.Inst.postAtkEftRod2);
            eEffectPostCal.AddRange(ManagerBase<EventManager, EventEffectAttribute>.Inst.postAtkEftRod3);
            ManagerBase<EventManager, EventEffectAttribute>.Inst.postAtkEftRod1 = ManagerBase<EventManager, EventEffectAttribute>.Inst.postAtkEftRod2;
            ManagerBase<EventManager, EventEffectAttribute>.Inst.postAtkEftRod2 = ManagerBase<EventManager, EventEffectAttribute>.Inst.postAtkEftRod3;
            ManagerBase<EventManager, EventEffectAttribute>.Inst.postAtkEftRod3 = new List<List<string>>();

            oDescPostCal.AddRange(ManagerBase<EventManager, EventEffectAttribute>.Inst.postAtkDycRod1);
            oDescPostCal.AddRange(ManagerBase<EventManager, EventEffectAttribute>.Inst.postAtkDycRod2);
            oDescPostCal.AddRange(ManagerBase<EventManager, EventEffectAttribute>.Inst.postAtkDycRod3);
            ManagerBase<EventManager, EventEffectAttribute>.Inst.postAtkDycRod1 = ManagerBase<EventManager, EventEffectAttribute>.Inst.postAtkDycRod2;
            ManagerBase<EventManager, EventEffectAttribute>.Inst.postAtkDycRod2 = ManagerBase<EventManager, EventEffectAttribute>.Inst.postAtkDycRod3;
            ManagerBase<EventManager, EventEffectAttribute>.Inst.postAtkDycRod3 = new List<List<string>>();
            // Same index-aligned loop as the pre-attack pass, with the same rule of skipping blank
            // descriptions.
            for (int i = 0; i < oConditionPostCal.Count; i++)
            {
                if (StringToLogic.getConResult(oConditionPostCal[i]))
                {
                    StringToOperation.executeEffectStringList(eEffectPostCal[i]);
                    for (int j = 0, count = oDescPostCal[i].Count; j < count; j++)
                    {
                        if (oDescPostCal[i][j].Replace(" ", "").CompareTo("") != 0)
                        {
                            ManagerBase<EventManager, EventEffectAttribute>.Inst.addWillShowDynDesc(oDescPostCal[i][j]);
                        }
                    }
                }

            }

            // Type and battle state are replaced by their Var values, and every numeric stat gets
            // its Var delta added. Example: OStrHp "40" plus OStrHpVar "-7.5" stores "32.5".
            storyInfo.setValue("OType", storyInfo.getValue("OTypeVar").singleResult);
            storyInfo.setValue("OBatSta", storyInfo.getValue("OBatStaVar").singleResult);
            storyInfo.setValue("OStrHpUpLmt", (float.Parse(storyInfo.getValue("OStrHpUpLmt").singleResult) + float.Parse(storyInfo.getValue("OStrHpUpLmtVar").singleResult)).ToString());
            storyInfo.setValue("OSanHpUpLmt", (float.Parse(storyInfo.getValue("OSanHpUpLmt").singleResult) + float.Parse(storyInfo.getValue("OSanHpUpLmtVar").singleResult)).ToString());
            storyInfo.setValue("OStrHp", (float.Parse(storyInfo.getValue("OStrHp").singleResult) + float.Parse(storyInfo.getValue("OStrHpVar").singleResult)).ToString());
            storyInfo.setValue("OSanHp", (float.Parse(storyInfo.getValue("OSanHp").singleResult) + float.Parse(storyInfo.getValue("OSanHpVar").singleResult)).ToString());
            storyInfo.setValue("OStrAtk", (float.Parse(storyInfo.getValue("OStrAtk").singleResult) + float.Parse(storyInfo.getValue("OStrAtkVar").singleResult)).ToString());
            storyInfo.setValue("OStrDen", (float.Parse(storyInfo.getValue("OStrDen").singleResult) + float.Parse(storyInfo.getValue("OStrDenVar").singleResult)).ToString());
            storyInfo.setValue("OSanAtk", (float.Parse(storyInfo.getValue("OSanAtk").singleResult) + float.Parse(storyInfo.getValue("OSanAtkVar").singleResult)).ToString());
            storyInfo.setValue("OSanDen", (float.Parse(storyInfo.getValue("OSanDen").singleResult) + float.Parse(storyInfo.getValue("OSanDenVar").singleResult)).ToString());

            // E side is applied the same way, from its own Var keys.
            storyInfo.setValue("EType", storyInfo.getValue("ETypeVar").singleResult);
            storyInfo.setValue("EBatSta", storyInfo.getValue("EBatStaVar").singleResult);
            storyInfo.setValue("EStrHpUpLmt", (float.Parse(storyInfo.getValue("EStrHpUpLmt").singleResult) + float.Parse(storyInfo.getValue("EStrHpUpLmtVar").singleResult)).ToString());
            storyInfo.setValue("ESanHpUpLmt", (float.Parse(storyInfo.getValue("ESanHpUpLmt").singleResult) + float.Parse(storyInfo.getValue("ESanHpUpLmtVar").singleResult)).ToString());
            storyInfo.setValue("EStrHp", (float.Parse(storyInfo.getValue("EStrHp").singleResult) + float.Parse(storyInfo.getValue("EStrHpVar").singleResult)).ToString());
            storyInfo.setValue("ESanHp", (float.Parse(storyInfo.getValue("ESanHp").singleResult) + float.Parse(storyInfo.getValue("ESanHpVar").singleResult)).ToString());
            storyInfo.setValue("EStrAtk", (float.Parse(storyInfo.getValue("EStrAtk").singleResult) + float.Parse(storyInfo.getValue("EStrAtkVar").singleResult)).ToString());
            storyInfo.setValue("EStrDen", (float.Parse(storyInfo.getValue("EStrDen").singleResult) + float.Parse(storyInfo.getValue("EStrDenVar").singleResult)).ToString());
            storyInfo.setValue("ESanAtk", (float.Parse(storyInfo.getValue("ESanAtk").singleResult) + float.Parse(storyInfo.getValue("ESanAtkVar").singleResult)).ToString());
            storyInfo.setValue("ESanDen", (float.Parse(storyInfo.getValue("ESanDen").singleResult) + float.Parse(storyInfo.getValue("ESanDenVar").singleResult)).ToString());
            // Clear progress accumulates across calls. Example: a stored 92 plus 15 from this
            // attack gives 107.
            float cleStrPro = float.Parse(storyInfo.getValue("CleStrPro").singleResult) + float.Parse(storyInfo.getValue("CleStrProVar").singleResult) ;
            float cleSanPro = float.Parse(storyInfo.getValue("CleSanPro").singleResult) + float.Parse(storyInfo.getValue("CleSanProVar").singleResult);
            storyInfo.setValue("CleStrPro", cleStrPro.ToString());
            storyInfo.setValue("CleSanPro", cleSanPro.ToString());
            // Either total reaching 100 triggers the end check. The stored total is not capped at
            // 100.
            if(cleStrPro>=100|| cleSanPro >= 100)
            {
                // The string "-1" means no end event is set, and no jump happens.
                if(ManagerBase<EventManager, EventEffectAttribute>.Inst.cleEndEvtId.CompareTo("-1") != 0)
                {
                    ManagerBase<EventManager, EventEffectAttribute>.Inst.gotoSpfEvtWithOutCurEvt(ManagerBase<EventManager, EventEffectAttribute>.Inst.cleEndEvtId);
                }
                
            }
                

            //重新运算结果
            storyInfo.setValue("OBatStaPreCal", storyInfo.getValue("OBatSta").singleResult);
            storyInfo.setValue("OTypePreCal", storyInfo.getValue("OType").singleResult);
            storyInfo.setValue("OStrHpUpLmtPreCal", storyInfo.getValue("OStrHpUpLmt").singleResult);
            storyInfo.setValue("OSanHpUpLmtPreCal", storyInfo.getValue("OSanHpUpLmt").singleResult);
            storyInfo.setValue("OStrHpPreCal", storyInfo.getValue("OStrHp").singleResult);
            storyInfo.setValue("OSanHpPreCal", storyInfo.getValue("OSanHp").singleResult);
            storyInfo.setValue("OStrAtkPreCal", storyInfo.getValue("OStrAtk").singleResult);
            storyInfo.setValue("OStrDenPreCal", storyInfo.getValue("OStrDen").singleResult);
            storyInfo.setValue("OSanAtkPreCal", storyInfo.getValue("OSanAtk").singleResult);
            storyInfo.setValue("OSanDenPreCal", storyInfo.getValue("OSanDen").singleResult);

            storyInfo.setValue("EBatStaPreCal", storyInfo.getValue("EBatSta").singleResult);
            storyInfo.setValue("ETypePreCal", storyInfo.getValue("EType").singleResult);
            storyInfo.setValue("EStrHpUpLmtPreCal", storyInfo.getValue("EStrHpUpLmt").singleResult);
            storyInfo.setValue("ESanHpUpLmtPreCal", storyInfo.getValue("ESanHpUpLmt").singleResult);
            storyInfo.setValue("EStrHpPreCal", storyInfo.getValue("EStrHp").singleResult);
            storyInfo.setValue("ESanHpPreCal", storyInfo.getValue("ESanHp").singleResult);
            storyInfo.setValue("EStrAtkPreCal", storyInfo.getValue("EStrAtk").singleResult);
            storyInfo.setValue("EStrDenPreCal", storyInfo.getValue("EStrDen").singleResult);
            storyInfo.setValue("ESanAtkPreCal", storyInfo.getValue("ESanAtk").singleResult);
            storyInfo.setValue("ESanDenPreCal", storyInfo.getValue("ESanDen").singleResult);
            
        }

    }
}
