/*
 * Holds account and session values as string properties and exposes them to the name-based value
 * system. getValue and the string setValue map each exact, case-sensitive name to its property.
 * The integer and list setValue overloads do nothing. The commit and fetch overrides first run the
 * BasicValueData behaviour, then pass this object, or a fetch request, to the HallApiModel
 * instance from ApiModelManager.
 */
using System.Collections.Generic;
using LorreVia.Mgr;
using LorreVia;
using System;
using Object = System.Object;

namespace DistortionMission
{
    [ValueDataAttribute(ValueDataEnum.UserInfo, AssignMethodEnum.internetAssign, "")]
    public class UserInfo : BasicValueData
    {
        //多重身份登录
        public string userId { get; set; }
        public string qqID { get; set; }
        public string wechatID { get; set; }
        public string nickname { get; set; }
        public string passward { get; set; }
        public string signState { get; set; }	//是否已登陆
        public string sessionid { get; set; }
        public string headPortraitUrl { get; set; }
        public string svrNum { get; set; }
        public string isRealAuth { get; set; }
        public string accountProcess { get; set; }
       

        /// <summary>
        /// Every property starts null until it is set or filled elsewhere.
        /// </summary>
        public UserInfo()
        {

        }


        //获取属性
        public override ValueDataResult getValue(string propertyName)
        {
            // A known name returns its value as singleResult with no list. The type tag is fixed
            // per name here, not taken from the value.
            if (propertyName.Equals("userId"))
            {
                return new ValueDataResult(userId, null,ValueDataResultTypeEnum.pureString);
            }
            else if (propertyName.Equals("qqID"))
            {
                return new ValueDataResult(qqID, null,ValueDataResultTypeEnum.numberString);
            }
            else if (propertyName.Equals("wechatID"))
            {
                return new ValueDataResult(wechatID, null,ValueDataResultTypeEnum.numberString);
            }
            else if (propertyName.Equals("nickname"))
            {
                return new ValueDataResult(nickname, null, ValueDataResultTypeEnum.numberString);
            }
            else if (propertyName.Equals("passward"))
            {
                return new ValueDataResult(passward, null,ValueDataResultTypeEnum.numberString);
            }
            else if (propertyName.Equals("signState"))
            {
                return new ValueDataResult(signState, null,ValueDataResultTypeEnum.pureString);
            }
            else if (propertyName.Equals("sessionid"))
            {
                return new ValueDataResult(sessionid, null,ValueDataResultTypeEnum.pureString);
            }
            else if (propertyName.Equals("headPortraitUrl"))
            {
                return new ValueDataResult(headPortraitUrl, null,ValueDataResultTypeEnum.pureString);
            }
            else if (propertyName.Equals("svrNum"))
            {
                return new ValueDataResult(svrNum, null,ValueDataResultTypeEnum.pureString);
            }
            else if (propertyName.Equals("isRealAuth"))
            {
                return new ValueDataResult(isRealAuth, null, ValueDataResultTypeEnum.pureString);
            }
            else if (propertyName.Equals("accountProcess"))
            {
                return new ValueDataResult(accountProcess, null,ValueDataResultTypeEnum.pureString);
            }



            else
            {
                // An unknown name returns a null value tagged numberString instead of throwing, so
                // a caller that parses it as a number fails at the parse.
                return new ValueDataResult(null, null, ValueDataResultTypeEnum.numberString);
            }
        }

        //设置属性
        public override void setValue(string propertyName, string newValue)
        {
            // Unknown names are ignored, and newValue is stored without conversion or checks.
            if (propertyName.Equals("userId"))
            {
                userId = newValue;
                
            }
            else if (propertyName.Equals("qqID"))
            {
                qqID = newValue;
            }
            else if (propertyName.Equals("wechatID"))
            {
                wechatID = newValue;
            }
            else if (propertyName.Equals("nickname"))
            {
                nickname = newValue;
            }
            else if (propertyName.Equals("passward"))
            {
               passward = newValue;
            }
            else if (propertyName.Equals("signState"))
            {
                signState = newValue;
            }
            else if (propertyName.Equals("sessionid"))
            {
                sessionid = newValue;
            }
            else if (propertyName.Equals("headPortraitUrl"))
            {
                headPortraitUrl = newValue;
            }
            else if (propertyName.Equals("svrNum"))
            {
                svrNum = newValue;
            }
            else if (propertyName.Equals("isRealAuth"))
            {
                isRealAuth = newValue;
            }
            else if (propertyName.Equals("accountProcess"))
            {
                accountProcess = newValue;
            }
        }

        //设置属性
        public override void setValue(int propertyIndex, string newValue)
        {
        }

        /// <summary>
        /// List writes are dropped. getValue never supplies a list, so list commands aimed at this
        /// container get a null list.
        /// </summary>
        public override void setValue(string propertyName, List<string> newValue)
        {
        }

        /// <summary>
        /// Base behaviour runs first, then this instance is given to the hall API model's insert
        /// call.
        /// </summary>
        public override void commitInsert()
        {
            base.commitInsert();
            ApiModelManager.Inst.getApiInst<HallApiModel>((int)LogicApiInstEnum.HallApiModel).userInfoInsert(this);

        }
        /// <summary>
        /// Base behaviour runs first, then this instance is given to the hall API model's commit
        /// call.
        /// </summary>
        public override void commitChange()
        {
          BDebug.Log("aaa  commitChange");
            base.commitChange();
            ApiModelManager.Inst.getApiInst<HallApiModel>((int)LogicApiInstEnum.HallApiModel).userInfoCommit(this);
        }
        /// <summary>
        /// Base behaviour runs first, then the fetch call is made with no arguments.
        /// </summary>
        public override void getFetched()
        {
            base.getFetched();
            ApiModelManager.Inst.getApiInst<HallApiModel>((int)LogicApiInstEnum.HallApiModel).userInfoFetch();
        }
    }
}
