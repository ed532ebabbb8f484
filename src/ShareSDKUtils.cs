/*
 * Wraps ShareSDK login for WeChat and QQ, and InitSDK must run first to fetch the ShareSDK and
 * MobSDK components and register one handler per SDK event. authorityAndGetUserInfo stores the
 * caller's callback in a field, grants the privacy policy, starts authorization and requests user
 * info. The SDK later calls OnGetUserInfoResultHandler, which hands a JSON string to that stored
 * callback, while the other handlers only log. Because the callback is a single field, a second
 * request replaces the first one's callback before its result arrives.
 */
using System;
using System.Collections;
using cn.sharesdk.unity3d;
using UnityEngine;

public class ShareSDKUtils
{
    /// <summary>
    /// Set by InitSDK; every other method relies on it.
    /// </summary>
    private ShareSDK ssdk;
    private MobSDK mobsdk;
    /// <summary>
    /// Holds the most recent callback passed to authorityAndGetUserInfo, and stays null until that
    /// method runs with platform 0 or 1.
    /// </summary>
    private Action<string> getUserInfoSuccessCall;
    public void InitSDK()
    {
        // Both components must sit on a scene object named BDFrame; if Find returns null,
        // GetComponent throws NullReferenceException.
        ssdk = GameObject.Find("BDFrame").GetComponent<ShareSDK>();
        mobsdk = GameObject.Find("BDFrame").GetComponent<MobSDK>();
        
        // The handlers are assigned, not added, so calling InitSDK again just points them at this
        // instance once more.
        ssdk.authHandler = OnAuthResultHandler;
        ssdk.shareHandler = OnShareResultHandler;
        ssdk.showUserHandler = OnGetUserInfoResultHandler;
        ssdk.getFriendsHandler = OnGetFriendsResultHandler;
        ssdk.followFriendHandler = OnFollowFriendResultHandler;
    }

    public void authorityAndGetUserInfo(int platformtype, Action<string> getUserInfoSuccessCall)
    {
        // 1 selects WeChat and 0 selects QQ; any other value does nothing and leaves the previous
        // callback in place.
        switch (platformtype)
        {
            case 1:
                mobsdk.submitPolicyGrantResult(true);
                ssdk.Authorize(PlatformType.WeChat);
                // Stored before GetUserInfo so the callback is in place when the user-info handler
                // fires.
                this.getUserInfoSuccessCall = getUserInfoSuccessCall;
                ssdk.GetUserInfo(PlatformType.WeChat);
                break;
            case 0:
                mobsdk.submitPolicyGrantResult(true);
                ssdk.Authorize(PlatformType.QQ);
                this.getUserInfoSuccessCall = getUserInfoSuccessCall;
                ssdk.GetUserInfo(PlatformType.QQ);
                break;
        }
    }
    
    /// <summary>
    /// Grants the policy and starts QQ authorization without requesting user info, so the stored
    /// callback is not invoked.
    /// </summary>
    public void SubmitPolicy()
    {
        mobsdk.submitPolicyGrantResult(true);
        ssdk.Authorize(PlatformType.QQ);
    }
    
    /// <summary>
    /// 授权结果处理事件
    /// *
    /// /** 平台进行授权的回调处理
    /// 如果 status 为 Completed ，result 值为 data，因为专业版存在获取好友列表可能有 next 字段, hashtable 格式为：
    /// 如果平台为微信：{"openid":"*","nickname":"*","sex","headimgurl":"*","privilege":[]}
    /// 如果平台为新浪微博：{"id":"*","screen_name":"*","avatar_large":"*"}
    /// 如果平台为QQ：{"ret":0,"figureurl_qq_2":"*","nickname":"*","figureurl_qq_1":"*","is_yellow_year_vip":"*","vip":"*","yellow_vip_level":"*","level":"*","is_yellow_vip":"*"}
    ///
    /// 特别说明，type 值回调均为 PlatformType.Any 类型，是因为 ShareSDK.unitypackage 里 PlatformType 此枚举类没有添加 4.0
    /// 版本类新增的类型;之前的版本没有考虑到会增加函数后，ShareSDK 里对所有媒体的枚举值依次进行了+1 偏移；所以无法修改此枚举
    /// 类。开发者如有需要在回调里直接判定是哪个平台，可以将 PlatformType.Any 类型强制转换为 int 类型，然后以此对应 SSDK 媒
    /// 体枚举 SSDKPlatformType（除 SSDKPlatformTypeWechatMoment、SSDKPlatformSubTypeWechatFav 两个值）
    /// 例如：服务器返回给应用的 type 为微信平台：((int)type == SSDKPlatformTypeWechat)
    /// </summary>
    /// <param name="reqID"></param>
    /// <param name="state"></param>
    /// <param name="type"></param>
    /// <param name="result"></param>
    public void OnAuthResultHandler(int reqID, ResponseState state, PlatformType type, Hashtable result)
    {
        // Authorization results are only logged and never forwarded. For states other than
        // Completed and Cancel, only the state is logged.
        BDebug.Log("OnAuthResultHandler    " + state.ToString());
        if (state == ResponseState.Completed)
        {
            UnityEngine.Debug.Log("authorize success !" + "Platform :" + type + "result:" +
                                  MiniJSON.jsonEncode(result));
            // A Completed result may be null or empty, and that case is logged separately.
            if (result != null && result.Count > 0)
            {
                UnityEngine.Debug.Log("authorize success1 !" + "Platform :" + type + "result:" +
                                      MiniJSON.jsonEncode(result));
                BDebug.Log("OnAuthResultHandler   " + MiniJSON.jsonEncode(result));
            }
            else
            {
                UnityEngine.Debug.Log("authorize success2 !" + "Platform :" + type);
            }
        }
        else if (state == ResponseState.Cancel)
        {
            UnityEngine.Debug.Log("cancel !");
        }
    }

    /// <summary>
    /// 获取用户信息
    /// </summary>
    /// <param name="reqID"></param>
    /// <param name="state"></param>
    /// <param name="type"></param>
    /// <param name="result"></param>
    public void OnGetUserInfoResultHandler(int reqID, ResponseState state, PlatformType type, Hashtable result)
    {
        BDebug.Log("OnGetUserInfoResultHandler    " + state.ToString());
        if (state == ResponseState.Completed)
        {
            // Both the auth info and the raw result are logged before one of them is chosen by
            // platform.
            BDebug.Log("OnGetUserInfoResultHandler1   " + MiniJSON.jsonEncode(ssdk.GetAuthInfo(type)));

            BDebug.Log("OnGetUserInfoResultHandler2   " + MiniJSON.jsonEncode(result));
            
            // On iOS the callback receives the user-info result as JSON, and on Android the stored
            // auth info for that platform. On any other platform, or any state but Completed, the
            // callback is not called.
            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                getUserInfoSuccessCall(MiniJSON.jsonEncode(result));
            }
            else if (Application.platform == RuntimePlatform.Android)
            {
                getUserInfoSuccessCall(MiniJSON.jsonEncode(ssdk.GetAuthInfo(type)));
            }

            BDebug.Log("aaaaa   ");
        }
    }

    //分享结果处理事件示例
    public void OnShareResultHandler(int reqID, ResponseState state, PlatformType type, Hashtable result)
    {
        // Logging only; error states produce no output here.
        if (state == ResponseState.Completed)
        {
            BDebug.Log("share successfully - share result :");
            BDebug.Log(MiniJSON.jsonEncode(result));
        }
        else if (state == ResponseState.Cancel)
        {
            BDebug.Log("cancel !");
        }
    }
    
    //获取好友列表处理事件示例
    public void OnGetFriendsResultHandler(int reqID, ResponseState state, PlatformType type, Hashtable result)
    {
        if (state == ResponseState.Completed)
        {
            BDebug.Log("get friend list result :");
            BDebug.Log(MiniJSON.jsonEncode(result));
        }
        else if (state == ResponseState.Cancel)
        {
            BDebug.Log("cancel !");
        }
    }

    //关注指定用户处理事件示例
    public void OnFollowFriendResultHandler(int reqID, ResponseState state, PlatformType type, Hashtable result)
    {
        if (state == ResponseState.Completed)
        {
            BDebug.Log("Follow friend successfully !");
        }
        else if (state == ResponseState.Cancel)
        {
            BDebug.Log("cancel !");
        }
    }
}
