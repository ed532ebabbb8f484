// Stand-in for the share/sign-in SDK (cn.sharesdk.unity3d): no sign-in service is reached;
// authorizing and fetching the user answer at once with a local stand-in account per platform.
using System.Collections;
using System.Text.Json;
using UnityEngine;

namespace cn.sharesdk.unity3d
{
    public enum PlatformType
    {
        QQ,
        WeChat,
    }

    public enum ResponseState
    {
        Completed,
        Cancel,
    }

    public delegate void EventHandler(int reqID, ResponseState state, PlatformType type, Hashtable data);

    public class ShareSDK : MonoBehaviour
    {
        private int reqID;

        public EventHandler authHandler;
        public EventHandler shareHandler;
        public EventHandler showUserHandler;
        public EventHandler getFriendsHandler;
        public EventHandler followFriendHandler;

        public int Authorize(PlatformType platform)
        {
            reqID++;
            authHandler?.Invoke(reqID, ResponseState.Completed, platform, GetAuthInfo(platform));
            return reqID;
        }

        public int GetUserInfo(PlatformType platform)
        {
            reqID++;
            showUserHandler?.Invoke(reqID, ResponseState.Completed, platform, GetAuthInfo(platform));
            return reqID;
        }

        /// <summary>The stand-in account of the platform, in the Android layout.</summary>
        public Hashtable GetAuthInfo(PlatformType platform)
        {
            return new Hashtable
            {
                { "userID", "standin-" + platform.ToString().ToLowerInvariant() + "-0001" },
                { "userName", platform + " player" },
                { "userIcon", "" },
            };
        }
    }

    public class MobSDK : MonoBehaviour
    {
        public void submitPolicyGrantResult(bool granted)
        {
        }
    }

    public static class MiniJSON
    {
        public static string jsonEncode(object json) => JsonSerializer.Serialize(json);
    }
}
