/*
 * Stores the player's language and two volume settings as strings, each starting as the literal
 * text "null" until it is set. A generic value system reads and writes them by exact property
 * name. The commit, insert and fetch overrides run the base behaviour before passing this object
 * to HallApiModel, whose gameSettingFetch later fills the fields from the server reply.
 */
namespace DistortionMission
{
    using LorreVia.ILRuntimeAdapter.Value;
    using LorreVia.Mgr;
    using System;
    using System.Collections.Generic;


    [ValueData(valueDataId: ValueDataEnum.GameSetting, assignMethodEnum: AssignMethodEnum.internetAssign)]
    public class GameSetting : BasicValueData
    {
        ///<summary>
        ///设置语言
        ///</summary>
        public string curLan { get; set; } = "null";
        ///<summary>
        ///音乐音量，-80-20
        ///</summary>
        public string bgmVolume { get; set; } = "null";
        ///<summary>
        ///音效音量，-80-20
        ///</summary>
        public string effectVolume { get; set; } = "null";



        public GameSetting()
        {
           
        }


        /// <summary>
        /// The language comes back as pureString and both volumes as numberString. An unknown name
        /// gives a null value tagged numberString.
        /// </summary>
        public override ValueDataResult getValue(string propertyName)
        {
            if (propertyName.Equals("curLan"))
            {
                return new ValueDataResult(curLan, null, ValueDataResultTypeEnum.pureString);
            }
            else if (propertyName.Equals("bgmVolume"))
            {
                return new ValueDataResult(bgmVolume, null, ValueDataResultTypeEnum.numberString);
            }
            else if (propertyName.Equals("effectVolume"))
            {
                return new ValueDataResult(effectVolume, null, ValueDataResultTypeEnum.numberString);
            }
            else
            {
                return new ValueDataResult(null, null, ValueDataResultTypeEnum.numberString);
            }
        }
        /// <summary>
        /// Names are matched case-sensitively and unknown names are ignored. The text is stored
        /// exactly as given.
        /// </summary>
        public override void setValue(string propertyName, string newValue)
        {
            if (propertyName.Equals("curLan"))
            {
                curLan = newValue;
            }
            else if (propertyName.Equals("bgmVolume"))
            {
                bgmVolume = newValue;
            }
            else if (propertyName.Equals("effectVolume"))
            {
                effectVolume = newValue;
            }


        }

        public override void setValue(string propertyName, List<string> newValue)
        {

        }

        public override void commitChange()
        {
            base.commitChange();

            // gameSettingCommit serializes the whole object, with all three strings, into the
            // request's data field.
            ManagerBase<ApiModelManager, ApiAttribute>.Inst.getApiInst<HallApiModel>((int)LogicApiInstEnum.HallApiModel).gameSettingCommit(this);
        }

        public override void getFetched()
        {
            base.getFetched();
            // Only starts the request, and the fields are overwritten later when the reply
            // arrives.
            ManagerBase<ApiModelManager, ApiAttribute>.Inst.getApiInst<HallApiModel>((int)LogicApiInstEnum.HallApiModel).gameSettingFetch();
        }
        public override void commitInsert()
        {
            base.commitInsert();
            ManagerBase<ApiModelManager, ApiAttribute>.Inst.getApiInst<HallApiModel>((int)LogicApiInstEnum.HallApiModel).gameSettingInsert(this);
        }

        public override void setValue(int propertyIndex, string newValue)
        {

        }
    }
}
