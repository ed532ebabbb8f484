/*
 * Runs account sign-in against the game server and seeds the local user state. login builds a
 * request for the current runtime from the caller's platform user JSON and posts it to user/login.
 * A "null" reply hands the payload to registerSettle; any other reply is stored by loginSettle,
 * and the main layer then navigates to the Hall screen. registerSettle builds a unified user
 * record, inserts it through hall/userInfoInsert, logs in again and writes default game, setting
 * and advertising values. Results arrive in BasicPromise callbacks, and every failure callback
 * here ends in ExceptionSettle.requestFail, which shows a dialog.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using LorreVia.Mgr;
using LorreVia.UFlux;
using LorreVia.UIWidget;
using LorreVia.ScreenView;
using LitJson;
using UnityEngine;

namespace DistortionMission
{
    [ApiAttribute(0, "Prefabs/Window/Login/UILoginWindow")]
    public class LoginApiMode
    {

        public LoginApiMode(string url)
        {
        }

        /// <summary>
        /// Sends id and pass as query parameters of a GET to role/login. The success callback reads
        /// the data field of the JSON reply as a string, logs it and assigns it to flag.
        /// </summary>
        public string isRegistered(string id,string pass)
        {
            string flag = null;
            BasicPromise.Get(PathTools.SvrPath+"role/login?id="+id+"&pass="+pass
                , (response =>
                {

                    JsonData jsonObject = JsonMapper.ToObject<JsonData>(response);
                    flag= jsonObject["data"].ToString();
                    Debug.Log(flag);
                }), exception => { ExceptionSettle.requestFail(exception); });
            return flag;
        }

        //没有对应平台账号时
        public string register(JsonData userInfo,int platformType)
        {
            string flag = null;


            // The request body carries platformId, nickname and headportraiturl copied from
            // userInfo, plus a type string; a missing key in userInfo makes the JsonData indexer
            // throw.
            JsonData platformUserInfo =new JsonData();
            platformUserInfo["platformId"] = userInfo["platformId"].ToString();
            platformUserInfo["nickname"] = userInfo["nickname"].ToString();
            platformUserInfo["headportraiturl"] = userInfo["headportraiturl"].ToString();
            // platformType 0 maps to "qq"; every other value maps to "wechat".
            platformUserInfo["type"] = platformType == 0 ? "qq" : "wechat";

             
            string api = "user/register";

           BasicPromise.Post(PathTools.SvrPath+api,
                JsonMapper.ToJson(platformUserInfo), (response =>
                {
                    // The reply is decrypted with AESUtils before use. A decrypted literal "null"
                    // makes the callback log and return without setting flag.
                    string str = AESUtils.Decrypt(response);

                    if (str.CompareTo("null")==0)
                    {
                        Debug.Log("login no   ");
                        return;

                    }
                    JsonData userinfo = JsonMapper.ToObject<JsonData>(str);

                    // On success flag takes the qqid field of the decrypted user JSON, whichever
                    // type was requested.
                    flag = userinfo["qqid"].ToString();

                    Debug.Log("login   " + flag);
                }), exception => { ExceptionSettle.requestFail(exception); });

            return flag;
        }

        public void IpRegionInfo()
        {
        }
        //platformType :0(qq)  1(wechat)
        public string login(JsonData userInfo, int platformType)
        {
            // No callback in login assigns flag, so login returns "null". The outcome reaches the
            // player through navigation, dialogs and the stored user data.
            string flag = "null";
            //platformId
            JsonData rInfo=new JsonData();
            // Where platformId comes from depends on the runtime. On iPhone, type 0 reads
            // credential.openid and other types read openid; Android and the Windows editor read
            // userID. svrNum is "1" on iPhone and "0" on the other two. On any other runtime
            // neither key is set, and only type is sent.
            if (Application.platform == RuntimePlatform.IPhonePlayer)
            { 
                rInfo["platformId"] = platformType==0 ? userInfo["credential"]["openid"].ToString() : userInfo["openid"].ToString();
                rInfo["svrNum"] = "1";
            }
            else if (Application.platform == RuntimePlatform.Android)
            {
                rInfo["platformId"] = userInfo["userID"].ToString();
                rInfo["svrNum"] = "0";
            }
            else if (Application.platform == RuntimePlatform.WindowsEditor)
            {
                rInfo["platformId"] = userInfo["userID"].ToString(); 
                rInfo["svrNum"] = "0";
            }
            rInfo["type"] = platformType==0 ? "qq" : "wechat";

            string api = "user/login";
            BDebug.Log("login检测   "+JsonMapper.ToJson(rInfo));
            BasicPromise.Post(PathTools.SvrPath+api, JsonMapper.ToJson(rInfo),
            (response => {
                  
                // A literal "null" body sends the same platform payload to registerSettle. The
                // callback then shows a dialog asking the player to log in again, and returns
                // before the Hall navigation.
                if (response.CompareTo("null")==0)
                {    
                    BDebug.Log("登录失败注册1    "+flag);

                    // Any non-zero type is passed on as 1, so registerSettle sees the same
                    // qq/wechat split as the type string built above.
                    if (platformType==0)
                    {
                        registerSettle(userInfo, 0);
                    }
                    else
                    {
                        registerSettle(userInfo, 1);  
                    }
                    
                    UIManager.Inst.SendMessage(WindowEnum.GeneralDialogWindow,new GeneralWindowMessage("注册成功，请重新登陆"));
                    BDebug.Log("登录失败注册2   "+flag);
                            return;
                }
                Debug.Log("登陆成功   "+response);
                // Any other body is parsed as the user JSON. loginSettle stores it first, and only
                // then does the main layer navigate to the Hall screen.
                JsonData userinfo = JsonMapper.ToObject(response);
                Debug.Log("登陆成功2   "+ userinfo);
                 
                loginSettle(userinfo); 
                ScreenViewManager.Inst.MainLayer.BeginNavTo(ScreenViewEnum.Hall);

            }), 
                exception =>
            {
                BDebug.Log("login5   "+exception);
                ExceptionSettle.requestFail(exception);
            });

            return flag;
        }
        
        private void loginSettle(JsonData userinfo)
        {
            // Copies the server's user fields into the UserInfo store, mapping server keys such as
            // userid, qqid and nickName onto client keys such as userId, qqID and nickname. A key
            // missing from the reply makes the indexer throw.
            IValueData userInfo=ValueManager.Inst.getValueDataField(ValueDataEnum.UserInfo);
            userInfo.setValue("userId",userinfo["userid"].ToString());
            userInfo.setValue("qqID",userinfo["qqid"].ToString());
            userInfo.setValue("wechatID",userinfo["wechatid"].ToString());
            userInfo.setValue("nickname",userinfo["nickName"].ToString());
            userInfo.setValue("passward",userinfo["passward"].ToString());
            userInfo.setValue("sessionid",userinfo["sessionid"].ToString());
            userInfo.setValue("headPortraitUrl",userinfo["headportraiturl"].ToString());
            userInfo.setValue("svrNum",userinfo["svrNum"].ToString());
            userInfo.setValue("isRealAuth",userinfo["isRealAuth"].ToString());
            userInfo.setValue("accountProcess",userinfo["accountProcess"].ToString());
            
            IValueData gameInfo=ValueManager.Inst.getValueDataField(ValueDataEnum.GameInfo);
            IValueData gameSetting=ValueManager.Inst.getValueDataField(ValueDataEnum.GameSetting);
            IValueData advInfo=ValueManager.Inst.getValueDataField(ValueDataEnum.AdvInfo);
            IValueData friendInfo=ValueManager.Inst.getValueDataField(ValueDataEnum.FriendInfo);
            // getFetched runs on the game info, game setting, advertising and friend stores only
            // after all the user fields above have been set.
            gameInfo.getFetched();
            gameSetting.getFetched();
            advInfo.getFetched();
            friendInfo.getFetched();
            
            //国服
            if (RegionInfo.CurrentRegion.Name=="CN" && userInfo.getValue("isRealAuth").singleResult.CompareTo("false")==0)
            {
                 
                // The real-name window opens only when the current region name is "CN" and
                // isRealAuth compares equal to "false". Any other stored string skips it.
                UIManager.Inst.ShowWindow(WindowEnum.RealNameAuthWindow);
                 
            }
            // An accountProcess below 1 (a new record is seeded with "0") opens the guide window,
            // then stores "1" and commits, so later logins skip the guide. int.Parse throws if the
            // stored value is not an integer.
            if (int.Parse(userInfo.getValue("accountProcess").singleResult)<1)
            {
                UIManager.Inst.ShowWindow(WindowEnum.GuideWindow);
                userInfo.setValue("accountProcess","1");
                userInfo.commitChange();
            }
        }

        /// <summary>
        /// Normalises the platform payload into the client's user record. Type 0 fills qqID and
        /// blanks wechatID, and other types do the reverse. Source keys depend on the runtime:
        /// iPhone type 0 reads credential.openid, nickname and figureurl; iPhone other types read
        /// openid, nickname and headimgurl; Android and the editor read userID, userName and
        /// userIcon.
        /// </summary>
        private JsonData getUnionUserInfoByMulPlatform(JsonData platformUserInfo, int platformType)
        {
            JsonData unionUserInfo=new JsonData();
            
            // userId, passward and sessionid start empty; registerSettle later overwrites them in
            // the UserInfo store from the login reply.
            unionUserInfo["userId"] = "";
            //qq
            if (platformType==0)
            {
                if (Application.platform == RuntimePlatform.IPhonePlayer)
                {
                    unionUserInfo["qqID"] = platformUserInfo["credential"]["openid"].ToString();
                    unionUserInfo["wechatID"] = "";
                    unionUserInfo["nickname"] = platformUserInfo["nickname"].ToString();
                    unionUserInfo["headPortraitUrl"] = platformUserInfo["figureurl"].ToString();
                }
                else if (Application.platform == RuntimePlatform.Android)
                {
                    unionUserInfo["qqID"] = platformUserInfo["userID"].ToString();
                    unionUserInfo["wechatID"] = "";
                    unionUserInfo["nickname"] = platformUserInfo["userName"].ToString();
                    unionUserInfo["headPortraitUrl"] = platformUserInfo["userIcon"].ToString();
                }
                else if (Application.platform == RuntimePlatform.WindowsEditor)
                {
                    unionUserInfo["qqID"] = platformUserInfo["userID"].ToString();
                    unionUserInfo["wechatID"] = "";
                    unionUserInfo["nickname"] = platformUserInfo["userName"].ToString();
                    unionUserInfo["headPortraitUrl"] = platformUserInfo["userIcon"].ToString();
                }
            
            }
            //wechat
            else
            {
                if (Application.platform == RuntimePlatform.IPhonePlayer )
                {
                    unionUserInfo["qqID"] ="";
                    unionUserInfo["wechatID"] = platformUserInfo["openid"].ToString();
                    unionUserInfo["nickname"] = platformUserInfo["nickname"].ToString();
                    unionUserInfo["headPortraitUrl"] = platformUserInfo["headimgurl"].ToString();
                }
                else if (Application.platform == RuntimePlatform.Android)
                {
                    unionUserInfo["qqID"] = "";
                    unionUserInfo["wechatID"] = platformUserInfo["userID"].ToString();
                    unionUserInfo["nickname"] = platformUserInfo["userName"].ToString();
                    unionUserInfo["headPortraitUrl"] = platformUserInfo["userIcon"].ToString();
                }
                else if (Application.platform == RuntimePlatform.WindowsEditor)
                {
                    unionUserInfo["qqID"] = "";
                    unionUserInfo["wechatID"] = platformUserInfo["userID"].ToString();
                    unionUserInfo["nickname"] = platformUserInfo["userName"].ToString();
                    unionUserInfo["headPortraitUrl"] = platformUserInfo["userIcon"].ToString();
                }
            }
            unionUserInfo["passward"] = "";
            unionUserInfo["signState"] = "WLogin";
            unionUserInfo["sessionid"] = "";
            // Only iPhone, Android and the Windows editor set svrNum and the id and name keys. On
            // any other runtime these keys stay absent from the record.
            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                unionUserInfo["svrNum"] = "1";
            }
            else if (Application.platform == RuntimePlatform.Android)
            {
                unionUserInfo["svrNum"] = "0";
            }
            else if (Application.platform == RuntimePlatform.WindowsEditor)
            {
                unionUserInfo["svrNum"] = "0";
            }
           
            // A "CN" region starts the account with isRealAuth "false", the value loginSettle
            // checks before showing the real-name window; other regions start with "true".
            if (RegionInfo.CurrentRegion.Name=="CN")
            { 
                unionUserInfo["isRealAuth"] = "false";
            }
            else
            {
                unionUserInfo["isRealAuth"] = "true";
            }
            // An accountProcess of "0" is the value that loginSettle's below-1 check treats as not
            // yet guided.
            unionUserInfo["accountProcess"] = "0";
            
            return unionUserInfo;
        }
        
        private void registerSettle(JsonData platformUserInfo, int platformType)
        {
            // Registration runs as two chained posts. The user/login post is issued only inside
            // the success callback of the insert, so the login reply is parsed only after the
            // insert has answered.
            JsonData unionUserInfo=getUnionUserInfoByMulPlatform(platformUserInfo, platformType);
            
            BDebug.Log("userInfo commitInsert1");
            JsonData userInsertRequest=new JsonData();
            // The record is serialised twice: data holds the record as a JSON string, and the
            // outer object is serialised again to form the request body.
            userInsertRequest["data"]= JsonMapper.ToJson(unionUserInfo);
            string userInsertApi = "hall/userInfoInsert";  
            BDebug.Log("userInfoInsert2   "+JsonMapper.ToJson(unionUserInfo)); 
            BasicPromise.Post(PathTools.SvrPath+userInsertApi, JsonMapper.ToJson(userInsertRequest),
                (userInsertResponse => {
                    // A "multiLogin" reply stops the chain before any login request and hands off
                    // to ExceptionSettle.multiLogin.
                    if (userInsertResponse.CompareTo("multiLogin")==0)
                    {
                        Debug.Log("multiLogin   ");
                        ExceptionSettle.multiLogin();
                        return;
                    }

                    Debug.Log("login   ");
                    JsonData login=new JsonData();
                    // The platform id is read back from qqID or wechatID using the same type
                    // mapping. svrNum is copied over as the existing JsonData node rather than as
                    // a string.
                    login["platformId"] = platformType==0 ? unionUserInfo["qqID"].ToString() : unionUserInfo["wechatID"].ToString();
                    login["type"] = platformType==0 ? "qq" : "wechat";
                    login["svrNum"] = unionUserInfo["svrNum"];

                    string api = "user/login";

                    BDebug.Log("注册   "+JsonMapper.ToJson(login));
                    BasicPromise.Post( PathTools.SvrPath+api, JsonMapper.ToJson(login)
                        , (loginResponse => {
                            BDebug.Log("login1   "+loginResponse);
                            // A "null" login reply only logs and returns, so none of the user,
                            // game, setting or advertising values below are written.
                            if (loginResponse.CompareTo("null")==0)
                            {
                                BDebug.Log("出问题了");
                                return;

                            }
                            Debug.Log("login2   "+loginResponse);
                            IValueData userInfo=ValueManager.Inst.getValueDataField(ValueDataEnum.UserInfo);
                            JsonData loginUserInfo = JsonMapper.ToObject(loginResponse);
                            userInfo.setValue("userId", loginUserInfo["userid"].ToString());
                            userInfo.setValue("qqID", loginUserInfo["qqid"].ToString());
                            userInfo.setValue("wechatID", loginUserInfo["wechatid"].ToString());
                            userInfo.setValue("nickname", loginUserInfo["nickName"].ToString());
                            userInfo.setValue("passward", loginUserInfo["passward"].ToString());
                            // Unlike loginSettle, this path also copies signstate into the store
                            // as signState.
                            userInfo.setValue("signState", loginUserInfo["signstate"].ToString());
                            userInfo.setValue("sessionid", loginUserInfo["sessionid"].ToString());
                            userInfo.setValue("headPortraitUrl", loginUserInfo["headportraiturl"].ToString());
                            userInfo.setValue("svrNum", loginUserInfo["svrNum"].ToString());
                            userInfo.setValue("isRealAuth", loginUserInfo["isRealAuth"].ToString());
                            userInfo.setValue("accountProcess", loginUserInfo["accountProcess"].ToString());
                            
                            BDebug.Log("login3    "+userInfo.getValue("userId").singleResult);

                            IValueData gameInfo=ValueManager.Inst.getValueDataField(ValueDataEnum.GameInfo);
                            // A new account gets fixed starting stats of 10, role and rainbow at
                            // 0, a faction from RandomTools.getRandomInt(0,4), and empty props and
                            // skills lists.
                            gameInfo.setValue("strHp","10");
                            gameInfo.setValue("sanHp","10");
                            gameInfo.setValue("strAtk","10");
                            gameInfo.setValue("strDen","10");
                            gameInfo.setValue("sanAtk","10");
                            gameInfo.setValue("sanDen","10");
                            gameInfo.setValue("relFrgValue","10");
                            gameInfo.setValue("role","0");
                            gameInfo.setValue("rainbow","0");
                            gameInfo.setValue("faction",RandomTools.getRandomInt(0,4).ToString());
                            gameInfo.setValue("totalCleMonsNum","0");
                            gameInfo.setValue("props",new List<string>());
                            gameInfo.setValue("skills",new List<string>());
                            List<string> scoreItemIdList = new List<string>();
                            List<string> storyScoreList = new List<string>();
                            // One "0" score and one fixed start time are added for each entry in
                            // basicConfig["story"]. For example, three stories give three scores
                            // and three start times, while scoreItemId stays empty. An empty story
                            // config leaves both lists empty.
                            JsonData jsonData = JsonRelatedManager.Inst.basicConfig["story"];
                            List<string> starttimeDataList = new List<string>();
                            for (int i = 0; i <jsonData.Count; i++)
                            {
                                storyScoreList.Add("0");
                                starttimeDataList.Add("2000-01-01 01:01:01");
                            }
                            gameInfo.setValue("scoreItemId",scoreItemIdList);
                            gameInfo.setValue("storyScore",storyScoreList);
                            
                            
                            // The start-time list goes to HallApiModel.storyQuickInsert rather
                            // than into gameInfo, and the advertising box record also goes through
                            // HallApiModel. Both calls come before gameInfo.commitInsert.
                            ApiModelManager.Inst.getApiInst<HallApiModel>((int)LogicApiInstEnum.HallApiModel)
                                .storyQuickInsert(starttimeDataList);

                            ApiModelManager.Inst.getApiInst<HallApiModel>((int)LogicApiInstEnum.HallApiModel)
                                .advBoxInsert("2000-01-01 01:01:01");
                            
                            gameInfo.commitInsert();

                            IValueData gameSetting=ValueManager.Inst.getValueDataField(ValueDataEnum.GameSetting);
                            // Settings start with curLan "Ch" and both volumes at 10. Advertising
                            // info starts with purify 100 and recoverySpeed 0.01. Each store
                            // commits its own insert.
                            gameSetting.setValue("curLan","Ch");
                            gameSetting.setValue("bgmVolume","10");
                            gameSetting.setValue("effectVolume","10");
                            gameSetting.commitInsert();

                            IValueData advInfo=ValueManager.Inst.getValueDataField(ValueDataEnum.AdvInfo);
                            advInfo.setValue("purify","100");
                            advInfo.setValue("recoverySpeed","0.01");
                            advInfo.commitInsert();
                        }), exception => {BDebug.Log("login5   "+exception); ExceptionSettle.requestFail(exception);} );
                    
                }), exception => { ExceptionSettle.requestFail(exception); } );//注册账号error信息
            
           
        }
    }
    
    /// <summary>
    ///异常处理 
    /// </summary>
    public class ExceptionSettle
    {
        /// <summary>
        /// 多点登录处理
        /// </summary>
        public static void multiLogin()
        {
            // The dialog and the navigation back to the Login screen are both passed to
            // UnityUtils.UIInvokeUtil inside one delegate, with the argument 3f.
            UnityUtils.UIInvokeUtil(()=>
            {
                UIManager.Inst.SendMessage(WindowEnum.GeneralDialogWindow,new GeneralWindowMessage(JsonRelatedManager.Inst.getAStringByBasicConfig("000049")));
                ScreenViewManager.Inst.MainLayer.BeginNavTo(ScreenViewEnum.Login);
                
                
            },3f);
        }

        /// <summary>
        /// 请求失败处理：告知玩家
        /// </summary>
        public static void requestFail(string exception)
        {
            // The exception text passed in is appended unchanged after a string read from the
            // basic config, and the result is sent to the general dialog window.
            UIManager.Inst.SendMessage(WindowEnum.GeneralDialogWindow,new GeneralWindowMessage(JsonRelatedManager.Inst.getAStringByBasicConfig("000160")+exception));
        }
    }
     
    
    
    
   
}
