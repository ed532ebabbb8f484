/*
 * Sends the current player's friend actions and queries to the game server. Each method reads the
 * user id and session id from the UserInfo value store, builds a small JSON body and posts it to
 * PathTools.SvrPath plus a relative friend path. Every reply handler first checks for the bare
 * string multiLogin and hands that case to ExceptionSettle.multiLogin, while transport failures go
 * to ExceptionSettle.requestFail. Add, delete and apply calls only log the reply, friendSearch
 * passes the parsed reply to a callback, and both friendFetch overloads write eight lists into the
 * FriendInfo value store.
 */
using System;
using System.Collections.Generic;
using LorreVia;
using LitJson;
using LorreVia.Mgr;
using UnityEngine;
namespace DistortionMission
{
    [Api((int)ApiEnum.friend, "")]
    public class FriendApiModel
    {
        /// <summary>
        /// The url argument is neither stored nor used; every request builds its address from
        /// PathTools.SvrPath instead.
        /// </summary>
        public FriendApiModel(string url)
        {

        }

        // 加好友
        public void friendAdd(string friendUserId)
        {
            // The user id and session id are read when the method is called, so a request carries
            // whatever UserInfo held at that moment, not at response time.
            var valueData = ValueManager.Inst.getValueDataField(ValueDataEnum.UserInfo);
            var jd = new LitJson.JsonData();
            // 构造请求体（JSON 格式）
            jd["userid"] = valueData.getValue("userId").singleResult;
            // The body key is lowercase userid while the store key is userId; the two spellings
            // are separate and each must stay as written for its own side.
            jd["friendUserId"] = friendUserId;
            jd["sessionid"] = valueData.getValue("sessionid").singleResult;
            // The path is joined to SvrPath by plain concatenation, so SvrPath must supply any
            // separating slash.
            var url = "friend/friendAdd";
            // The result is only logged; callers get no success or failure signal, and a network
            // failure is shown to the player.
            BasicPromise.Post(PathTools.SvrPath + url, JsonMapper.ToJson(jd), (response) =>
            {
                // Only a reply whose whole body equals multiLogin matches here; a JSON reply that
                // merely contains the word falls through to the log.
                if (response.CompareTo("multiLogin") == 0)
                {
                    Debug.Log("friendAdd  multiLogin ");
                    ExceptionSettle.multiLogin();
                    // Returning here skips the normal log line, so a multiLogin reply is only
                    // recorded by the line above.
                    return;
                }
                Debug.Log("friendAdd   " + response);
            }, (exception) =>
            {
                // Runs for request failures rather than for server replies, so a reply the server
                // sends back as a refusal still lands in the success branch and is only logged.
                ExceptionSettle.requestFail(exception);
            });
        }


        // 删除好友
        public void friendDelete(string friendUserId)
        {
            var valueData = ValueManager.Inst.getValueDataField(ValueDataEnum.UserInfo);
            var jd = new LitJson.JsonData();
            jd["userid"] = valueData.getValue("userId").singleResult;
            jd["friendUserId"] = friendUserId;
            jd["sessionid"] = valueData.getValue("sessionid").singleResult;

            // Same body as friendAdd; only the relative path differs, so the two methods must be
            // kept in step if the body fields change.
            var url = "friend/friendDelete";
            BasicPromise.Post(PathTools.SvrPath + url, JsonMapper.ToJson(jd), (response) =>
            {
                if (response.CompareTo("multiLogin") == 0)
                {
                    Debug.Log("friendDelete  multiLogin ");
                    ExceptionSettle.multiLogin();
                    return;
                }
                Debug.Log("friendDelete   " + response);
            }, (exception) =>
            {
                ExceptionSettle.requestFail(exception);
            });
        }

        // 发起好友请求
        public void applyAdd(string friendUserId)
        {
            var valueData = ValueManager.Inst.getValueDataField(ValueDataEnum.UserInfo);
            var jd = new LitJson.JsonData();
            jd["userid"] = valueData.getValue("userId").singleResult;
            jd["friendUserId"] = friendUserId;
            jd["sessionid"] = valueData.getValue("sessionid").singleResult;

            // Same body and handling as friendAdd, posted to the apply path that sends a friend
            // request.
            var url = "friend/applyAdd";
            BasicPromise.Post(PathTools.SvrPath + url, JsonMapper.ToJson(jd), (response) =>
            {
                if (response.CompareTo("multiLogin") == 0)
                {
                    Debug.Log("applyAdd  multiLogin ");
                    ExceptionSettle.multiLogin();
                    return;
                }
                Debug.Log("applyAdd   " + response);
            }, (exception) =>
            {
                ExceptionSettle.requestFail(exception);
            });
        }

        // 取消好友请求
        public void applyDelete(string friendUserId)
        {
            var valueData = ValueManager.Inst.getValueDataField(ValueDataEnum.UserInfo);
            var jd = new LitJson.JsonData();
            jd["userid"] = valueData.getValue("userId").singleResult;
            jd["friendUserId"] = friendUserId;
            jd["sessionid"] = valueData.getValue("sessionid").singleResult;
            // Mirrors applyAdd with the delete path that withdraws a pending request.
            var url = "friend/applyDelete";
            BasicPromise.Post(PathTools.SvrPath + url, JsonMapper.ToJson(jd), (response) =>
            {
                if (response.CompareTo("multiLogin") == 0)
                {
                    Debug.Log("applyDelete  multiLogin ");
                    ExceptionSettle.multiLogin();
                    return;
                }
                Debug.Log("applyDelete   " + response);
            }, (exception) =>
            {
                ExceptionSettle.requestFail(exception);
            });
        }

        // 搜索某个用户
        public void friendSearch(string friendUserId, Action<LitJson.JsonData> afterSearch)
        {
            var valueData = ValueManager.Inst.getValueDataField(ValueDataEnum.UserInfo);
            var jd = new LitJson.JsonData();
            jd["userid"] = valueData.getValue("userId").singleResult;
            jd["friendUserId"] = friendUserId;
            jd["sessionid"] = valueData.getValue("sessionid").singleResult;
            // Unlike the methods above, this reply is parsed and can be handed back to the caller.
            var url = "friend/friendSearch";
            BasicPromise.Post(PathTools.SvrPath + url, JsonMapper.ToJson(jd), (response) =>
            {
                if (response.CompareTo("multiLogin") == 0)
                {
                    Debug.Log("friendSearch   multiLogin");
                    ExceptionSettle.multiLogin();
                    return;
                }
                Debug.Log("friendSearch   " + response);
                // 解析响应
                if (afterSearch != null)
                {
                    // Parsing happens only when a callback was given; with a null afterSearch the
                    // reply is just logged.
                    JsonData jsonObject = JsonMapper.ToObject(response);
                    // The callback fires only when friendPortUrl is a non-empty string; for a
                    // reply such as {"friendPortUrl":""} afterSearch is never called and the
                    // caller gets no signal at all.
                    if (jsonObject["friendPortUrl"].ToString().CompareTo("") != 0)
                    {
                        // The whole parsed reply is passed on, so the callback can read any field
                        // besides friendPortUrl.
                        afterSearch(jsonObject);
                    }

                }


            }, (exception) =>
            {
                ExceptionSettle.requestFail(exception);
            });
        }

        // 拉取好友列表及好友请求列表.传入的就是从中拉取信息后做的一些事
        public void friendFetch(Action afterFetch)
        {
            // Only userid and sessionid are sent; the server returns the whole friend and request
            // state in one reply.
            var valueData = ValueManager.Inst.getValueDataField(ValueDataEnum.UserInfo);
            var jd = new LitJson.JsonData();
            jd["userid"] = valueData.getValue("userId").singleResult;
            // Extra log of the requesting user id, present only in this overload.
            BDebug.Log("friendFetch   " + valueData.getValue("userId").singleResult);
            jd["sessionid"] = valueData.getValue("sessionid").singleResult;
            var url = "friend/friendFetch";
            BasicPromise.Post(PathTools.SvrPath + url, JsonMapper.ToJson(jd), (response) =>
            {
                if (response.CompareTo("multiLogin") == 0)
                {
                    Debug.Log("friendFetch multiLogin");
                    ExceptionSettle.multiLogin();
                    return;
                }
                Debug.Log("friendFetch   " + response);
                // 解析响应
                JsonData jsonObject = JsonMapper.ToObject(response);
                // Results go to a different store, FriendInfo, from the UserInfo store the request
                // was built from.
                var friendValueData = ValueManager.Inst.getValueDataField(ValueDataEnum.FriendInfo);
                // Each field is turned back into text with ToString and reparsed as a list of
                // strings before being stored under a key of the same name.
                friendValueData.setValue("friendUserIdList", JsonMapper.ToObject<List<string>>(jsonObject["friendUserIdList"].ToString()));
                friendValueData.setValue("friendPortUrlList", JsonMapper.ToObject<List<string>>(jsonObject["friendPortUrlList"].ToString()));
                friendValueData.setValue("friendNameList", JsonMapper.ToObject<List<string>>(jsonObject["friendNameList"].ToString()));
                friendValueData.setValue("friendDescList", JsonMapper.ToObject<List<string>>(jsonObject["friendDescList"].ToString()));
                // The four apply lists come from the same reply, so friend and request data are
                // replaced together on each fetch.
                friendValueData.setValue("applyUserIdList", JsonMapper.ToObject<List<string>>(jsonObject["applyUserIdList"].ToString()));
                friendValueData.setValue("applyPortUrlList", JsonMapper.ToObject<List<string>>(jsonObject["applyPortUrlList"].ToString()));
                friendValueData.setValue("applyNameList", JsonMapper.ToObject<List<string>>(jsonObject["applyNameList"].ToString()));
                friendValueData.setValue("applyDescList", JsonMapper.ToObject<List<string>>(jsonObject["applyDescList"].ToString()));
                // The callback runs only after all eight lists are stored, so it can read
                // FriendInfo and see this fetch's data.
                if (afterFetch != null)
                {
                    afterFetch();
                }


            }, (exception) =>
            {
                ExceptionSettle.requestFail(exception);
            });
        }
        // 拉取好友列表及好友请求列表.方法重载
        public void friendFetch()
        {
            // Same request and storage as the overload above but with no callback, so nothing is
            // notified when the lists change; edits to the stored keys must be repeated in both
            // overloads.
            var valueData = ValueManager.Inst.getValueDataField(ValueDataEnum.UserInfo);
            var jd = new LitJson.JsonData();
            jd["userid"] = valueData.getValue("userId").singleResult;
            jd["sessionid"] = valueData.getValue("sessionid").singleResult;
            var url = "friend/friendFetch";
            BasicPromise.Post(PathTools.SvrPath + url, JsonMapper.ToJson(jd), (response) =>
            {
                if (response.CompareTo("multiLogin") == 0)
                {
                    Debug.Log("friendFetch multiLogin");
                    ExceptionSettle.multiLogin();
                    return;
                }
                Debug.Log("friendFetch   " + response);
                // 解析响应
                JsonData jsonObject = JsonMapper.ToObject(response);
                var friendValueData = ValueManager.Inst.getValueDataField(ValueDataEnum.FriendInfo);
                friendValueData.setValue("friendUserIdList", JsonMapper.ToObject<List<string>>(jsonObject["friendUserIdList"].ToString()));
                friendValueData.setValue("friendPortUrlList", JsonMapper.ToObject<List<string>>(jsonObject["friendPortUrlList"].ToString()));
                friendValueData.setValue("friendNameList", JsonMapper.ToObject<List<string>>(jsonObject["friendNameList"].ToString()));
                friendValueData.setValue("friendDescList", JsonMapper.ToObject<List<string>>(jsonObject["friendDescList"].ToString()));
                friendValueData.setValue("applyUserIdList", JsonMapper.ToObject<List<string>>(jsonObject["applyUserIdList"].ToString()));
                friendValueData.setValue("applyPortUrlList", JsonMapper.ToObject<List<string>>(jsonObject["applyPortUrlList"].ToString()));
                friendValueData.setValue("applyNameList", JsonMapper.ToObject<List<string>>(jsonObject["applyNameList"].ToString()));
                friendValueData.setValue("applyDescList", JsonMapper.ToObject<List<string>>(jsonObject["applyDescList"].ToString()));


            }, (exception) =>
            {
                ExceptionSettle.requestFail(exception);
            });
        }
    }
}
