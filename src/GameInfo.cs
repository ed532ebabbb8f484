/*
 * Holds one player's game stats and lists as strings and serves them through the name-keyed
 * getValue and setValue of BasicValueData. Reads compare the requested name against each property
 * in turn. List reads return a copy, while list writes store the caller's own list. The commit and
 * fetch overrides run the base behaviour first and then pass this object, or a fetch request, to
 * the HallApiModel instance.
 */
using System.Collections.Generic;
using LorreVia.Mgr;
using LorreVia;

namespace DistortionMission
{
    /// <summary>
    /// Registered as the GameInfo value data with AssignMethodEnum.internetAssign.
    /// </summary>
    [ValueData(ValueDataEnum.GameInfo, AssignMethodEnum.internetAssign)]
    public class GameInfo : BasicValueData
    {
        #region data
        public string strHp { get; set; }
        public string sanHp { get; set; }
        public string strAtk { get; set; }
        public string strDen { get; set; }
        public string sanAtk { get; set; }
        public string sanDen { get; set; }
        public string relFrgValue { get; set; }
        public string role { get; set; }
        public string rainbow { get; set; }
        public string faction { get; set; }
        public string totalCleMonsNum { get; set; }
        /// <summary>
        /// The list properties start as empty lists, so reading them before any write returns empty
        /// copies rather than failing.
        /// </summary>
        public List<string> props { get; set; } = new List<string>();//属性列表
        public List<string> skills { get; set; } = new List<string>();//技能，容量为技能数量
        public List<string> scoreItemId { get; set; } = new List<string>();//分数排名
        public List<string> storyScore { get; set; } = new List<string>();//剧情正确率
    #endregion
        /// <summary>
        /// Names are matched case-sensitively with Equals. Numeric stats come back as numberString,
        /// while labels such as role and rainbow come back as pureString; list properties fill the
        /// second slot instead of the first.
        /// </summary>
        public override ValueDataResult getValue(string propertyName)
        {
            if (propertyName.Equals("strHp"))
            {
                return new ValueDataResult(strHp, null, ValueDataResultTypeEnum.numberString);
            }
            if (propertyName.Equals("sanHp"))
            {
                return new ValueDataResult(sanHp, null, ValueDataResultTypeEnum.numberString);
            }
            if (propertyName.Equals("strAtk"))
            {
                return new ValueDataResult(strAtk, null, ValueDataResultTypeEnum.numberString);
            }
            if (propertyName.Equals("strDen"))
            {
                return new ValueDataResult(strDen, null, ValueDataResultTypeEnum.numberString);
            }
            if (propertyName.Equals("sanAtk"))
            {
                return new ValueDataResult(sanAtk, null, ValueDataResultTypeEnum.numberString);
            }
            if (propertyName.Equals("sanDen"))
            {
                return new ValueDataResult(sanDen, null, ValueDataResultTypeEnum.numberString);
            }
            if (propertyName.Equals("relFrgValue"))
            {
                return new ValueDataResult(relFrgValue, null, ValueDataResultTypeEnum.numberString);
            }//调查与狂信关系,PC默认收集6个，每0.2x1.0的稳定性增益
            if (propertyName.Equals("role"))
            {
                return new ValueDataResult(role, null, ValueDataResultTypeEnum.pureString);
            }//1调查员，-1邪神
            if (propertyName.Equals("rainbow"))
            {
                return new ValueDataResult(rainbow, null, ValueDataResultTypeEnum.pureString);
            }//0白  1红  2绿  3蓝
            if (propertyName.Equals("faction"))
            {
                return new ValueDataResult(faction, null, ValueDataResultTypeEnum.pureString);
            }//玩家（0）选择所属派系，如姆戈拉，值代表派系编号
            if (propertyName.Equals("totalCleMonsNum"))
            {
                return new ValueDataResult(totalCleMonsNum, null, ValueDataResultTypeEnum.pureString);
            }//默认3
            if (propertyName.Equals("props"))
            {
                // A new list is built on each read, so a caller that changes the returned list
                // does not change props.
                return new ValueDataResult(null, new List<string>(props), ValueDataResultTypeEnum.numberString);
            }
            if (propertyName.Equals("skills"))
            {
                BDebug.Log("gameinfo getvalue skills     "+skills.Count);
                return new ValueDataResult(null, new List<string>(skills), ValueDataResultTypeEnum.pureString);
            }
            if (propertyName.Equals("scoreItemId"))
            {
                return new ValueDataResult(null, new List<string>(scoreItemId), ValueDataResultTypeEnum.pureString);
            }//低到高，攻守，人类SIN,调查员HP,狂信者HP,PC增益020
            if (propertyName.Equals("storyScore"))
            {
                return new ValueDataResult(null,new List<string>(storyScore) , ValueDataResultTypeEnum.pureString);
            }//1初探,2初阵,3稳步,4崭露,5声威,6大成
            // Any unknown name falls through to a result with both value slots null.
            return new ValueDataResult(null, null, ValueDataResultTypeEnum.numberString);
        }
        /// <summary>
        /// Each if is tested in turn with no else. A name that matches none is ignored without
        /// error, and the list properties cannot be set through this overload.
        /// </summary>
        public override void setValue(string propertyName, string newValue)
        {
            if (propertyName.Equals("strHp"))
            {
                strHp = newValue;
            }
            if (propertyName.Equals("sanHp"))
            {
                sanHp = newValue;
            }
            if (propertyName.Equals("strAtk"))
            {
                strAtk = newValue;
            }
            if (propertyName.Equals("strDen"))
            {
                strDen = newValue;
            }
            if (propertyName.Equals("sanAtk"))
            {
                sanAtk = newValue;
            }
            if (propertyName.Equals("sanDen"))
            {
                sanDen = newValue;
            }
            if (propertyName.Equals("relFrgValue"))
            {
                relFrgValue = newValue;
            }//调查与狂信关系,PC默认收集6个，每0.2x1.0的稳定性增益
            if (propertyName.Equals("role"))
            {
                role = newValue;
            }//1调查员，-1邪神
            if (propertyName.Equals("rainbow"))
            {
                rainbow = newValue;
            }//0白  1红  2绿  3蓝
            if (propertyName.Equals("faction"))
            {
                faction = newValue;
            }//玩家（0）选择所属派系，如姆戈拉，值代表派系编号
            if (propertyName.Equals("totalCleMonsNum"))
            {
                totalCleMonsNum = newValue;
            }//默认3
        }
        /// <summary>
        /// Index-based writes are accepted and discarded.
        /// </summary>
        public override void setValue(int propertyIndex, string newValue)
        {
           
        }
        /// <summary>
        /// Stores the passed list itself, not a copy, so later changes the caller makes to it show
        /// up here. For props and skills, a null newValue throws NullReferenceException at Count in
        /// the log call; storyScore and scoreItemId would simply store null.
        /// </summary>
        public override void setValue(string propertyName, List<string> newValue)
        {
           
            if (propertyName.Equals("props"))
            {
                BDebug.Log("setValueprops   "+newValue.Count);
                props = newValue;
                BDebug.Log("setValueprops2   " + props.Count);
            }
            if (propertyName.Equals("skills"))
            {
                BDebug.Log("gameinfo setValue  "+newValue.Count);
                skills = newValue;
            }
            if (propertyName.Equals("storyScore"))
            {
                storyScore = newValue;
            }
            if (propertyName.Equals("scoreItemId"))
            {
                scoreItemId = newValue;
            }//低到高，攻守，人类SIN,调查员HP,狂信者HP,PC增益020
        }
        /// <summary>
        /// The base behaviour runs first, then the whole object goes to the hall API's insert call.
        /// </summary>
        public override void commitInsert()
        {
            base.commitInsert();
            ManagerBase<ApiModelManager, ApiAttribute>.Inst.getApiInst<HallApiModel>((int)LogicApiInstEnum.HallApiModel).gameInfoInsert(this);
        }
        /// <summary>
        /// The base behaviour runs first, then the whole object goes to the hall API's commit call.
        /// </summary>
        public override void commitChange()
        {
            base.commitChange();
            ManagerBase<ApiModelManager, ApiAttribute>.Inst.getApiInst<HallApiModel>((int)LogicApiInstEnum.HallApiModel).gameInfoCommit(this);
        }
        /// <summary>
        /// Unlike the commits, the fetch call passes no data; the base behaviour runs first.
        /// </summary>
        public override void getFetched()
        {
            base.getFetched();
            ManagerBase<ApiModelManager, ApiAttribute>.Inst.getApiInst<HallApiModel>((int)LogicApiInstEnum.HallApiModel).gameInfoFetch();
        }
    }
}
