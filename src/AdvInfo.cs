/*
 * Holds three string fields for an advertisement-related record and lets a generic value system
 * reach them by property name. getValue and setValue match exact, case-sensitive names.
 * commitInsert, commitChange and getFetched each run the base behaviour first and then pass the
 * work to the registered HallApiModel, which posts this object to the server or fetches it and
 * writes the reply back through setValue.
 */
namespace DistortionMission
{
    using LorreVia.ILRuntimeAdapter.Value;
    using LorreVia.Mgr;
    using System;
    using System.Collections.Generic;

    [ValueData(valueDataId: ValueDataEnum.AdvInfo, assignMethodEnum: AssignMethodEnum.internetAssign)]
    public class AdvInfo : BasicValueData
    {
     
        public string purify { get; set; }
        public string recoverySpeed { get; set; }
        public string lastCheckTime { get; set; }



        public AdvInfo()
        {

        }

        /// <summary>
        /// All three known names come back as pureString. Any other name yields a null value tagged
        /// numberString rather than an error.
        /// </summary>
        public override ValueDataResult getValue(string propertyName)
        {
            if (propertyName.Equals("purify"))
            {
                return new ValueDataResult(purify, null, ValueDataResultTypeEnum.pureString);
            }
            else if (propertyName.Equals("recoverySpeed"))
            {
                return new ValueDataResult(recoverySpeed, null, ValueDataResultTypeEnum.pureString);
            }
            else if (propertyName.Equals("lastCheckTime"))
            {
                return new ValueDataResult(lastCheckTime, null, ValueDataResultTypeEnum.pureString);
            }
             else
            {
                return new ValueDataResult(null, null, ValueDataResultTypeEnum.numberString);
            }
        }
        /// <summary>
        /// Unknown names are ignored without error, so a misspelt name leaves every field
        /// unchanged.
        /// </summary>
        public override void setValue(string propertyName, string newValue)
        {
            if (propertyName.Equals("purify"))
            {
                purify = newValue;
            }
            else if (propertyName.Equals("recoverySpeed"))
            {
                recoverySpeed = newValue;
            }
            else if (propertyName.Equals("lastCheckTime"))
            {
                lastCheckTime = newValue;
            }

        }

        public override void setValue(string propertyName, List<string> newValue)
        {
            if (propertyName.Equals("purify"))
            {
               
            }
            else if (propertyName.Equals("propObject"))
            {
             
            }
            else if (propertyName.Equals("lastCheckTime"))
            {
               
            }
        }

        public override void commitInsert()
        {
            base.commitInsert();
            // HallApiModel.advInfoInsert serializes this whole object into the request's data
            // field.
            ManagerBase<ApiModelManager, ApiAttribute>.Inst.getApiInst<HallApiModel>((int)LogicApiInstEnum.HallApiModel).advInfoInsert(this);
        }

        public override void commitChange()
        {
            base.commitChange();

            ManagerBase<ApiModelManager, ApiAttribute>.Inst.getApiInst<HallApiModel>((int)LogicApiInstEnum.HallApiModel).advInfoCommit(this);
        }
        public override void getFetched()
        {
            base.getFetched();
            // The fetch runs asynchronously, so the fields change only when the server replies and
            // advInfoFetch calls setValue, not before this method returns.
            ManagerBase<ApiModelManager, ApiAttribute>.Inst.getApiInst<HallApiModel>((int)LogicApiInstEnum.HallApiModel).advInfoFetch();
        }
    }
}
