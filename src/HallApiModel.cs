/*
 * Sends the player's data to the game server and reads it back. Nearly every method takes userId
 * and sessionid from the UserInfo value data, builds a LitJson object and posts it through
 * BasicPromise.Post to PathTools.SvrPath plus a hall path. A reply of exactly "multiLogin" goes to
 * ExceptionSettle.multiLogin, and a failed request goes to requestFail. Value classes such as
 * AdvInfo and GameSetting call the insert, commit and fetch methods, and the fetch methods write
 * reply fields back through setValue.
 */
namespace DistortionMission
{
    using System;
    using System.Collections.Generic;
    using LitJson;


    using LorreVia.Log;
    using LorreVia.UFlux;
    using LorreVia.Net;
    using LorreVia.ILRuntimeAdapter;
    using LitJson;
    using UnityEngine;
    using LorreVia.ILRuntimeAdapter.Value;
    using LorreVia.Mgr;


    /// <summary>
    /// Registers this class under the HallApiModel id, the same id that every caller here passes to
    /// getApiInst.
    /// </summary>
    [Api((int)LogicApiInstEnum.HallApiModel, "")]
    public class HallApiModel
    {
        public HallApiModel(string url)
            {
            
            }


        /// <summary>
        /// Reconciles the stored story scores with the story list in the basic config. For each
        /// story the account lacks, it appends a score of "0" and a fixed initial unlock time. For
        /// example, a config with 5 stories and a record of 3 adds two scores and two times, so
        /// storyScore ends with 5 entries and storyQuickInsert receives 2. If the record is as long
        /// or longer, nothing is added, but the list is still saved and committed and an empty time
        /// list is posted.
        /// </summary>
        public void gameInfoUpdateByConfig(  ) 
        {
            // The same GameInfo object is updated and committed below, so its commitChange runs
            // with the padded score list.
            IValueData values = ManagerBase<ValueManager,ValueDataAttribute> .Inst .getValueDataField (ValueDataEnum.GameInfo );
            // Pads the list returned by multipleResult and writes it back explicitly, so the
            // padding is saved whether or not that list is shared with the value data.
            List<string>  storyResultRecord =  values.getValue("storyScore").multipleResult;
            List<string> initialOverTime = new List<string>();
            JsonData storyInfoConfig = ManagerBase <JsonRelatedManager , JsonRelatedAttribute >.Inst.basicConfig["story"];
            if (storyInfoConfig.Count > storyResultRecord.Count)//如果基础配置中故事的数量大于了用户账户存储的故事数量时
            {
                int missingStoryCount = storyInfoConfig.Count - storyResultRecord.Count;
                for (int i = 0; i < missingStoryCount; i++)
                {
                    storyResultRecord.Add("0");//先添加一条0分记录
                    initialOverTime.Add("2000-01-01 01:01:01");//添加上标准初始冻结解锁时间
                }
            }
            values.setValue ("storyScore" , storyResultRecord);//将补齐后的结果存回storyScore
            values.commitChange ();
            // The time list lines up only with the newly appended scores, not with the whole score
            // list.
            ManagerBase<ApiModelManager,ApiAttribute>.Inst.getApiInst<HallApiModel>((int)LogicApiInstEnum.HallApiModel).storyQuickInsert (initialOverTime);//进行快进时间的初始化，如果新添加了故事，则会将时间对应的补齐
        }

        /// <summary>
        /// 故事时间快进的数据初始化
        /// </summary>
        public void storyQuickInsert(List<string> storyQuick)
            {
            // Sends the list of initial unlock times. The list is serialized to a JSON string
            // first and stored as one field, so the body carries it as text inside the outer JSON.
            // Any reply other than "multiLogin" is only logged.
            IValueData userInfoValue = ManagerBase<ValueManager, ValueDataAttribute>.Inst.getValueDataField(ValueDataEnum.UserInfo);
            JsonData json = new JsonData();
            json["userid"] = userInfoValue.getValue("userId").singleResult;
            json["storyQuick"] = JsonMapper.ToJson(storyQuick);
            json["sessionid"] = userInfoValue.getValue("sessionid").singleResult;
            string path = "hall/storyQuickInsert";
            BasicPromise.Post(PathTools.SvrPath + path, JsonMapper.ToJson(json), (response) =>
            {
                // Only the exact text multiLogin takes this branch, and any other reply text is
                // just logged.
                if (response.CompareTo("multiLogin") == 0)
                {
                    Debug.Log("storyQuickInsert  multiLogin ");
                    ExceptionSettle.multiLogin();
                  
                }
                else
                {
                    Debug.Log("storyQuickInsert   " + response);
             
                   }
            }, (exception) =>
            {
                // Receives the exception from a failed post, and nothing is retried here.
                ExceptionSettle.requestFail(exception);
            });


        }

            /// <summary>
            /// 故事时间快进
            /// </summary>
            /// <param name="storyid"></param>
            /// <param name="quickAction"></param>
        public void storyQuick(string storyid, Action quickAction)
        {
            // Asks the server whether a story's unlock time has passed, so the decision comes from
            // the reply rather than local time. The reply must be JSON with isItTime and timeGap.
            // If isItTime is true, quickAction runs. Otherwise a general dialog shows a
            // basic-config string followed by timeGap. Neither path runs until the reply arrives.
            IValueData userInfoValue = ManagerBase<ValueManager, ValueDataAttribute>.Inst.getValueDataField(ValueDataEnum.UserInfo);
            JsonData json = new JsonData();
            json["userid"] = userInfoValue.getValue("userId").singleResult;
            json["storyid"] = storyid;
            json["sessionid"] = userInfoValue.getValue("sessionid").singleResult;
            string path = "hall/storyQuick";
            BasicPromise.Post(PathTools.SvrPath + path, JsonMapper.ToJson(json), (response) =>
            {
                if (response.CompareTo("multiLogin") == 0)
                {
                    Debug.Log("storyQuick multiLogin  ");
                    ExceptionSettle.multiLogin();
                }
                else
                {
                    JsonData jsonObject = JsonMapper.ToObject(response);
                    // bool.Parse accepts only true or false text, in any case, and throws on
                    // anything else, which ends the handler before the action or the dialog.
                    bool isItTime = bool.Parse(jsonObject["isItTime"].ToString());
                    Debug.Log("storyQuick1   " + isItTime);
                    // timeGap is kept as text and appended unchanged to the dialog message,
                    // without being parsed.
                    string timeGap = jsonObject["timeGap"].ToString();
                    Debug.Log("storyQuick2   " + timeGap);
                    if (isItTime) //时间已到则进行解锁
                    {
                            quickAction();
                    }
                    else
                    {
                        //弹窗显示暂未过解禁时间
                        ManagerBase<UIManager, UIAttribute>.Inst.SendMessage (WindowEnum.GeneralDialogWindow , new GeneralWindowMessage(ManagerBase<JsonRelatedManager,JsonRelatedAttribute>.Inst .getAStringByBasicConfig("000110") + timeGap, false , null) );

                    }
                }
            }, (exception) =>
            {
                ExceptionSettle.requestFail(exception);
            });
        }

               /// <summary>
        /// 广告宝箱初始化
        /// </summary>
        public void advBoxInsert(string advBoxInitTim)
        {
            // Posts the advert box start time under the key advBoxInitTim, spelled exactly so,
            // together with the user and session ids. Replies other than "multiLogin" are only
            // logged.
            IValueData userInfoValue = ManagerBase<ValueManager, ValueDataAttribute>.Inst.getValueDataField(ValueDataEnum.UserInfo);
            JsonData json = new JsonData();
            json["userid"] = userInfoValue.getValue("userId").singleResult;
            json["advBoxInitTim"] = advBoxInitTim;
            json["sessionid"] = userInfoValue.getValue("sessionid").singleResult;
            string path = "hall/advBoxInsert";
            BasicPromise.Post(PathTools.SvrPath + path, JsonMapper.ToJson(json), (response) =>
            {
                if (response.CompareTo("multiLogin") == 0)
                {
                    Debug.Log("advBoxInsert  multiLogin ");
                    ExceptionSettle.multiLogin();
                }
                else
                {
                    Debug.Log("advBoxInsert   " + response);
                }
            }, (exception) =>
            {
                ExceptionSettle.requestFail(exception);
            });
        }
         /// <summary>
        /// 广告宝箱获取奖励
        /// </summary>
        public void advBoxGet(Action timeAction)
        {
            // Follows the same flow as storyQuick but without a story id, so the server decides
            // readiness from the user and session alone. timeAction runs when isItTime is true.
            // Otherwise the dialog uses a different config key before timeGap.
            IValueData userInfoValue = ManagerBase<ValueManager, ValueDataAttribute>.Inst.getValueDataField(ValueDataEnum.UserInfo);
            JsonData json = new JsonData();
            json["userid"] = userInfoValue.getValue("userId").singleResult;
            json["sessionid"] = userInfoValue.getValue("sessionid").singleResult;
            string path = "hall/advBoxGet";
            BasicPromise.Post(PathTools.SvrPath + path, JsonMapper.ToJson(json), (response) =>
            {
                if (response.CompareTo("multiLogin") == 0)
                {
                    Debug.Log("advBoxGet multiLogin  ");
                    ExceptionSettle.multiLogin();
                }
                else
                {
                    JsonData jsonObject = JsonMapper.ToObject(response);
                    bool isItTime = bool.Parse(jsonObject["isItTime"].ToString());
                    Debug.Log("advBoxGet   " + isItTime);
                    string timeGap = jsonObject["timeGap"].ToString();
                     Debug.Log("advBoxGet   " + timeGap);
                    if (isItTime) //时间已到则进行解锁
                    {
                        timeAction();
                        //可获取宝箱
                    }
                    else
                    {
                        //弹窗显示暂未过解禁时间
                        ManagerBase<UIManager, UIAttribute>.Inst.SendMessage(WindowEnum.GeneralDialogWindow, new GeneralWindowMessage(ManagerBase<JsonRelatedManager, JsonRelatedAttribute>.Inst.getAStringByBasicConfig("000111") + timeGap, false, null));

                    }
                }
            }, (exception) =>
            {
                ExceptionSettle.requestFail(exception);
            });

        }


        public void gameSettingCommit(GameSetting gameSettingValue)
        {
            // The settings are serialized to a JSON string and stored under data, so they travel
            // as text nested in the outer object. A reply of exactly "null" is only logged,
            // "multiLogin" is handled, and any other reply is ignored.
            IValueData userInfoValue = ManagerBase<ValueManager, ValueDataAttribute>.Inst.getValueDataField(ValueDataEnum.UserInfo);
            JsonData json = new JsonData();
            json["userid"] = userInfoValue.getValue("userId").singleResult;
            json["sessionid"] = userInfoValue.getValue("sessionid").singleResult;
            json["data"] = JsonMapper.ToJson(gameSettingValue);
            string path = "hall/gameSettingCommit";
            BasicPromise.Post(PathTools.SvrPath + path, JsonMapper.ToJson(json), (response) =>
            {
                if (response.CompareTo("null") == 0)
                {
                    Debug.Log("login no   ");
                }
                else if (response.CompareTo("multiLogin") == 0)
                {
                    ExceptionSettle.multiLogin();
                }


            }, (exception) =>
            {
                ExceptionSettle.requestFail(exception);
            });
        }

        public void gameSettingInsert(GameSetting gameSettingValue)
        {
            // Builds the same body and handles replies the same way as gameSettingCommit, with
            // only the path differing.
            IValueData userInfoValue = ManagerBase<ValueManager, ValueDataAttribute>.Inst.getValueDataField(ValueDataEnum.UserInfo);
            JsonData json = new JsonData();
            json["userid"] = userInfoValue.getValue("userId").singleResult;
            json["sessionid"] = userInfoValue.getValue("sessionid").singleResult;
            json["data"] = JsonMapper.ToJson(gameSettingValue);
            string path = "hall/gameSettingInsert";
            BasicPromise.Post(PathTools.SvrPath + path, JsonMapper.ToJson(json), (response) =>
            {
                if (response.CompareTo("null") == 0)
                {
                    Debug.Log("login no   ");
                }
                else if (response.CompareTo("multiLogin") == 0)
                {
                    ExceptionSettle.multiLogin();
                }


            }, (exception) =>
            {
                ExceptionSettle.requestFail(exception);
            });
        }

        public void gameInfoCommit(GameInfo gameInfo)
        {
            // Posts the whole GameInfo under data, and any reply but "multiLogin" is only logged.
            IValueData userInfoValue = ManagerBase<ValueManager, ValueDataAttribute>.Inst.getValueDataField(ValueDataEnum.UserInfo);
            JsonData json = new JsonData();
            json["userid"] = userInfoValue.getValue("userId").singleResult;
            json["sessionid"] = userInfoValue.getValue("sessionid").singleResult;
            json["data"] = JsonMapper.ToJson(gameInfo);
            string path = "hall/gameInfoCommit";
            BasicPromise.Post(PathTools.SvrPath + path, JsonMapper.ToJson(json), (response) =>
            {
                if (response.CompareTo("multiLogin") == 0)
                {
                    Debug.Log("multiLogin   ");
                    ExceptionSettle.multiLogin();
                }
                else
                {
                    Debug.Log("login   ");
                }
            }, (exception) =>
            {
                ExceptionSettle.requestFail(exception);
            });
        }

        public void gameInfoInsert(GameInfo gameInfo)
        {
            // Works like gameInfoCommit but posts to the insert path.
            IValueData userInfoValue = ManagerBase<ValueManager, ValueDataAttribute>.Inst.getValueDataField(ValueDataEnum.UserInfo);
            JsonData json = new JsonData();
            json["userid"] = userInfoValue.getValue("userId").singleResult;
            json["sessionid"] = userInfoValue.getValue("sessionid").singleResult;
            json["data"] = JsonMapper.ToJson(gameInfo);
            string path = "hall/gameInfoInsert";
            BDebug.Log("gameInfoInsert    " +AESUtils.Encrypt( JsonMapper.ToJson(json)));
            BasicPromise.Post(PathTools.SvrPath + path, JsonMapper.ToJson(json), (response) =>
            {
                if (response.CompareTo("multiLogin") == 0)
                {
                    Debug.Log("multiLogin   ");
                    ExceptionSettle.multiLogin();
                }
                else
                {
                    Debug.Log("login   ");
                }
            }, (exception) =>
            {
                ExceptionSettle.requestFail(exception);
            });

        }


        public void userInfoInsert(UserInfo userInfo)
        {
            BDebug.Log(userInfo.ToString());
            // Unlike the other posts, this body has only data and no userid or sessionid fields.
            // Any identity in the request is whatever the serialized UserInfo itself contains.
            IValueData userInfoValue = ManagerBase<ValueManager, ValueDataAttribute>.Inst.getValueDataField(ValueDataEnum.UserInfo);
            JsonData json = new JsonData();
            json["data"] = JsonMapper.ToJson(userInfo);
            string path = "hall/userInfoInsert";
            BDebug.Log("userInfoInsert2   ");
            BasicPromise.Post(PathTools.SvrPath + path, JsonMapper.ToJson(json), (response) =>
                {
                    if (response.CompareTo("multiLogin") == 0)
                    {
                        Debug.Log("multiLogin   ");
                        ExceptionSettle.multiLogin();
                    }
                    else
                    {
                        Debug.Log("login   ");
                    }
                }, (exception) =>
                {
                    ExceptionSettle.requestFail(exception);
                });

        }

        public void userInfoCommit(UserInfo userInfo)
        {
            BDebug.Log("userInfoCommit1  ");
            IValueData userInfoValue = ManagerBase<ValueManager, ValueDataAttribute>.Inst.getValueDataField(ValueDataEnum.UserInfo);
            JsonData json = new JsonData();
            json["userid"] = userInfoValue.getValue("userId").singleResult;
            json["sessionid"] = userInfoValue.getValue("sessionid").singleResult;
            // The null-conditional keeps this log line from throwing when userInfo is null.
            BDebug.Log("userInfoCommit  " + userInfo?.ToString());
            json["data"] = JsonMapper.ToJson(userInfo);
            string path = "hall/userInfoCommit";
            BasicPromise.Post(PathTools.SvrPath + path, JsonMapper.ToJson(json), (response) =>
            {
                if (response.CompareTo("multiLogin") == 0)
                {
                    Debug.Log("multiLogin   ");
                    ExceptionSettle.multiLogin();
                }
                else
                {
                    Debug.Log("login   ");
                }
            }, (exception) =>
            {
                ExceptionSettle.requestFail(exception);
            });
        }

        public void advInfoCommit(AdvInfo advInfo)
        {
            // Posts the AdvInfo's three strings as serialized data, and AdvInfo.commitChange calls
            // it.
            IValueData userInfoValue = ManagerBase<ValueManager, ValueDataAttribute>.Inst.getValueDataField(ValueDataEnum.UserInfo);
            JsonData json = new JsonData();
            json["userid"] = userInfoValue.getValue("userId").singleResult;
            json["sessionid"] = userInfoValue.getValue("sessionid").singleResult;
            json["data"] = JsonMapper.ToJson(advInfo);
            string path = "hall/advInfoCommit";
            BasicPromise.Post(PathTools.SvrPath + path, JsonMapper.ToJson(json), (response) =>
            {
                if (response.CompareTo("multiLogin") == 0)
                {
                    Debug.Log("multiLogin   ");
                    ExceptionSettle.multiLogin();
                }
                else
                {
                    Debug.Log("advInfoCommit   ");
                }
            }, (exception) =>
            {
                ExceptionSettle.requestFail(exception);
            });
        }

        public void advInfoInsert(AdvInfo advInfo)
        {
            // The insert counterpart, called from AdvInfo.commitInsert.
            IValueData userInfoValue = ManagerBase<ValueManager, ValueDataAttribute>.Inst.getValueDataField(ValueDataEnum.UserInfo);
            JsonData json = new JsonData();
            json["userid"] = userInfoValue.getValue("userId").singleResult;
            json["sessionid"] = userInfoValue.getValue("sessionid").singleResult;
            json["data"] = JsonMapper.ToJson(advInfo);
            string path = "hall/advInfoInsert";
            BasicPromise.Post(PathTools.SvrPath + path, JsonMapper.ToJson(json), (response) =>
            {
                if (response.CompareTo("multiLogin") == 0)
                {
                    Debug.Log("multiLogin   ");
                    ExceptionSettle.multiLogin();
                }
                else
                {
                    Debug.Log("advInfoInsert   ");
                }
            }, (exception) =>
            {
                ExceptionSettle.requestFail(exception);
            });
        }

        public void gameSettingFetch()
        {
            // Only the ids go out. The reply's lowercase keys curlan, bgmvolume and effectvolume
            // are copied as text into the GameSetting fields with the camel-case names. Until the
            // reply arrives, GameSetting keeps its earlier values, which start as "null".
            IValueData userInfoValue = ManagerBase<ValueManager, ValueDataAttribute>.Inst.getValueDataField(ValueDataEnum.UserInfo);
            JsonData json = new JsonData();
            json["userid"] = userInfoValue.getValue("userId").singleResult;
            json["sessionid"] = userInfoValue.getValue("sessionid").singleResult;

            string path = "hall/gameSettingFetch";
            BasicPromise.Post(PathTools.SvrPath + path, JsonMapper.ToJson(json), (response) =>
            {
                if (response.CompareTo("multiLogin") == 0)
                {
                    Debug.Log("gameSettingFetch multiLogin");
                    ExceptionSettle.multiLogin();
                   
                }
                else
                {
                    Debug.Log("gameSettingFetch   " + response);
                    // Parsing happens only on the non-multiLogin path, and LitJson throws inside
                    // this callback if the reply is not valid JSON.
                    JsonData jsonObject = JsonMapper.ToObject(response);
                    IValueData valueData = ManagerBase<ValueManager, ValueDataAttribute>.Inst.getValueDataField(ValueDataEnum.GameSetting);
                    valueData.setValue("curLan", jsonObject["curlan"].ToString());
                    valueData.setValue("bgmVolume", jsonObject["bgmvolume"].ToString());
                    valueData.setValue("effectVolume", jsonObject["effectvolume"].ToString());
                }
            }, (exception) =>
            {
                ExceptionSettle.requestFail(exception);
            });
        }

        public void gameInfoFetch()
        {
            IValueData userInfoValue = ManagerBase<ValueManager, ValueDataAttribute>.Inst.getValueDataField(ValueDataEnum.UserInfo);
            JsonData json = new JsonData();
            json["userid"] = userInfoValue.getValue("userId").singleResult;
            json["sessionid"] = userInfoValue.getValue("sessionid").singleResult;

            string path = "hall/gameInfoFetch";
            BasicPromise.Post(PathTools.SvrPath + path, JsonMapper.ToJson(json), (response) =>
            {
                if (response.CompareTo("multiLogin") == 0)
                {
                    Debug.Log("gameInfoFetch  multiLogin");
                    ExceptionSettle.multiLogin();
                   
                }
                else
                {
                    Debug.Log("gameInfoFetch   " + response);
                    JsonData jsonObject = JsonMapper.ToObject(response);
                    IValueData valueData = ManagerBase<ValueManager, ValueDataAttribute>.Inst.getValueDataField(ValueDataEnum.GameInfo);
                    BDebug.Log("gameInfoFetch1  " + jsonObject.ToString());
                    // Scalar fields are copied one by one as text. Most keys match their value
                    // names, but relfrgvalue maps to relFrgValue.
                    valueData.setValue("strHp", jsonObject["strHp"].ToString());
                    valueData.setValue("sanHp", jsonObject["sanHp"].ToString());
                    valueData.setValue("strAtk", jsonObject["strAtk"].ToString());
                    valueData.setValue("strDen", jsonObject["strDen"].ToString());
                    valueData.setValue("sanAtk", jsonObject["sanAtk"].ToString());
                    valueData.setValue("sanDen", jsonObject["sanDen"].ToString());
                    valueData.setValue("relFrgValue", jsonObject["relfrgvalue"].ToString());
                    valueData.setValue("role", jsonObject["role"].ToString());
                    valueData.setValue("rainbow", jsonObject["rainbow"].ToString());
                    valueData.setValue("faction", jsonObject["faction"].ToString());
                    valueData.setValue("totalCleMonsNum", jsonObject["totalCleMonsNum"].ToString());
                    // Each list field's text is parsed as a JSON array of strings and passed to
                    // the list overload of setValue. The server key skill feeds the skills value.
                    valueData.setValue("props", JsonMapper.ToObject<List<string>>(jsonObject["props"].ToString()));
                    valueData.setValue("skills", JsonMapper.ToObject<List<string>>(jsonObject["skill"].ToString()));
                    valueData.setValue("scoreItemId", JsonMapper.ToObject<List<string>>(jsonObject["scoreItemId"].ToString()));
                    valueData.setValue("storyScore", JsonMapper.ToObject<List<string>>(jsonObject["storyScore"].ToString()));
                    // Runs after storyScore is set, so gameInfoUpdateByConfig pads the list just
                    // received from the server rather than an older one.
                    ManagerBase<ApiModelManager, ApiAttribute>.Inst.getApiInst<HallApiModel>((int)LogicApiInstEnum.HallApiModel).gameInfoUpdateByConfig();
                }
            }, (exception) =>
            {
                ExceptionSettle.requestFail(exception);
            });
        }

        public void advInfoFetch()
        {
            IValueData userInfoValue = ManagerBase<ValueManager, ValueDataAttribute>.Inst.getValueDataField(ValueDataEnum.UserInfo);
            JsonData json = new JsonData();
            json["userid"] = userInfoValue.getValue("userId").singleResult;
            json["sessionid"] = userInfoValue.getValue("sessionid").singleResult;

            string path = "hall/advInfoFetch";
            BasicPromise.Post(PathTools.SvrPath + path, JsonMapper.ToJson(json), (response) =>
            {
                if (response.CompareTo("multiLogin") == 0)
                {
                    Debug.Log("advInfoFetch multiLogin   ");
                    ExceptionSettle.multiLogin();
                   
                }
                else
                {
                    JsonData jsonObject = JsonMapper.ToObject(response);
                    Debug.Log("advInfoFetch1   " + response);
                    IValueData valueData = ManagerBase<ValueManager, ValueDataAttribute>.Inst.getValueDataField(ValueDataEnum.AdvInfo);
                    // Copies purify, recoverySpeed and lastCheckTime into AdvInfo through its
                    // string setValue, using the same key names as the reply.
                    valueData.setValue("purify", jsonObject["purify"].ToString());
                    valueData.setValue("recoverySpeed", jsonObject["recoverySpeed"].ToString());
                    valueData.setValue("lastCheckTime", jsonObject["lastCheckTime"].ToString());
                }
            }, (exception) =>
            {
                ExceptionSettle.requestFail(exception);
            });
        }

        public void userInfoFetch()
        {
            IValueData userInfoValue = ManagerBase<ValueManager, ValueDataAttribute>.Inst.getValueDataField(ValueDataEnum.UserInfo);
            JsonData json = new JsonData();
            json["userid"] = userInfoValue.getValue("userId").singleResult;
            json["sessionid"] = userInfoValue.getValue("sessionid").singleResult;

            string path = "hall/userInfoFetch";
            BasicPromise.Post(PathTools.SvrPath + path, JsonMapper.ToJson(json), (response) =>
            {
                if (response.CompareTo("multiLogin") == 0)
                {
                    Debug.Log("userInfoFetch multiLogin   ");
                    ExceptionSettle.multiLogin();
                
                }
                else
                {
                    Debug.Log("userInfoFetch   ");
                    JsonData jsonObject = JsonMapper.ToObject(response);
                    IValueData valueData = ManagerBase<ValueManager, ValueDataAttribute>.Inst.getValueDataField(ValueDataEnum.UserInfo);
                    // Server keys are mostly lowercase, such as userid, qqid and signstate, and
                    // are mapped to the value names the rest of this class reads, such as userId.
                    valueData.setValue("userId", jsonObject["userid"].ToString());
                    valueData.setValue("qqID", jsonObject["qqid"].ToString());
                    valueData.setValue("wechatID", jsonObject["wechatid"].ToString());
                    valueData.setValue("nickname", jsonObject["nickName"].ToString());
                    valueData.setValue("passward", jsonObject["passward"].ToString());
                    valueData.setValue("signState", jsonObject["signstate"].ToString());
                    // The reply's sessionid replaces the stored one, so every request this class
                    // builds afterwards carries the session returned here.
                    valueData.setValue("sessionid", jsonObject["sessionid"].ToString());
                    valueData.setValue("headPortraitUrl", jsonObject["headportraiturl"].ToString());
                    valueData.setValue("svrNum", jsonObject["svrNum"].ToString());
                    valueData.setValue("isRealAuth", jsonObject["isRealAuth"].ToString());
                    valueData.setValue("accountProcess", jsonObject["accountProcess"].ToString());

                }
            }, (exception) =>
            {
                ExceptionSettle.requestFail(exception);
            });
        }

    }
}
