// Stand-in for the game's server: HTTP on 127.0.0.1, request and reply bodies AES-encrypted as
// BasicPromise sends and reads them (the game's AESUtils), accounts kept in memory. It answers
// every path the api models post to, "null" for an unknown login and "multiLogin" for a stale
// sessionid.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading;

public class GameServer
{
    private class Account
    {
        public JsonObject user;
        public JsonObject gameInfo;
        public JsonObject gameSetting;
        public JsonObject advInfo;
        public List<DateTime> storyQuick = new List<DateTime>();
        public DateTime advBox;
        public List<string> friends = new List<string>();
        public List<string> applies = new List<string>();
    }

    private static readonly TimeSpan storyQuickWait = TimeSpan.FromHours(1);
    private static readonly TimeSpan advBoxWait = TimeSpan.FromHours(4);
    private readonly HttpListener listener = new HttpListener();
    private readonly Dictionary<string, Account> accounts = new Dictionary<string, Account>();
    private readonly object stateLock = new object();
    private int nextUserId = 10000001;

    public GameServer(int port)
    {
        listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
    }

    public static void Main(string[] args)
    {
        int port = args.Length > 0 ? int.Parse(args[0]) : 8082;
        var server = new GameServer(port);
        server.Start();
        Console.WriteLine("game server stand-in on http://127.0.0.1:" + port + "/");
        Thread.Sleep(Timeout.Infinite);
    }

    public void Start()
    {
        listener.Start();
        new Thread(() =>
        {
            while (listener.IsListening)
            {
                try
                {
                    var context = listener.GetContext();
                    ThreadPool.QueueUserWorkItem(_ => Handle(context));
                }
                catch (Exception e) when (e is HttpListenerException || e is ObjectDisposedException)
                {
                    return;
                }
            }
        }) { IsBackground = true }.Start();
    }

    public void Stop()
    {
        listener.Stop();
    }

    private void Handle(HttpListenerContext context)
    {
        string path = context.Request.Url.AbsolutePath.Trim('/');
        string reply;
        int status = 200;
        try
        {
            if (context.Request.HttpMethod == "GET" && path == "role/login")
            {
                lock (stateLock)
                {
                    reply = RoleLogin(context.Request.QueryString["id"], context.Request.QueryString["pass"]);
                }
            }
            else
            {
                string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
                var request = (JsonObject)JsonNode.Parse(AESUtils.Decrypt(body));
                lock (stateLock)
                {
                    reply = AESUtils.Encrypt(Answer(path, request));
                }
            }
        }
        catch (Exception e)
        {
            status = path.Length == 0 || e is KeyNotFoundException ? 404 : 500;
            reply = e.Message;
        }
        var bytes = Encoding.UTF8.GetBytes(reply);
        try
        {
            context.Response.StatusCode = status;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }
        catch (Exception e) when (e is HttpListenerException || e is ObjectDisposedException)
        {
            // the server was stopped or the client went away
        }
    }

    /// <summary>GET role/login?id=&amp;pass=: whether that user id exists with that password.</summary>
    private string RoleLogin(string id, string pass)
    {
        bool found = id != null && accounts.TryGetValue(id, out var account) && (string)account.user["passward"] == (pass ?? "");
        return new JsonObject { ["data"] = found ? "true" : "false" }.ToJsonString();
    }

    private string Answer(string path, JsonObject request)
    {
        switch (path)
        {
            case "user/login":
                return Login(request);
            case "user/register":
                return AESUtils.Encrypt(CreateAccount((string)request["type"], (string)request["platformId"], (string)request["nickname"], (string)request["headportraiturl"], "", "0").ToJsonString());
            case "hall/userInfoInsert":
                var data = (JsonObject)JsonNode.Parse((string)request["data"]);
                var type = (string)data["qqID"] != "" ? "qq" : "wechat";
                CreateAccount(type, type == "qq" ? (string)data["qqID"] : (string)data["wechatID"], (string)data["nickname"], (string)data["headPortraitUrl"], (string)data["isRealAuth"], (string)data["accountProcess"]);
                return "ok";
        }
        string userId = (string)request["userid"];
        if (userId == null || !accounts.TryGetValue(userId, out var account) || (string)account.user["sessionid"] != (string)request["sessionid"])
        {
            return "multiLogin";
        }
        var now = DateTime.Now;
        switch (path)
        {
            case "hall/userInfoCommit":
                var user = (JsonObject)JsonNode.Parse((string)request["data"]);
                account.user["nickName"] = (string)user["nickname"];
                account.user["isRealAuth"] = (string)user["isRealAuth"];
                account.user["accountProcess"] = (string)user["accountProcess"];
                return "ok";
            case "hall/userInfoFetch":
                return account.user.ToJsonString();
            case "hall/gameInfoInsert":
            case "hall/gameInfoCommit":
                account.gameInfo = (JsonObject)JsonNode.Parse((string)request["data"]);
                return "ok";
            case "hall/gameInfoFetch":
                var g = account.gameInfo;
                return new JsonObject
                {
                    ["strHp"] = (string)g["strHp"], ["sanHp"] = (string)g["sanHp"], ["strAtk"] = (string)g["strAtk"],
                    ["strDen"] = (string)g["strDen"], ["sanAtk"] = (string)g["sanAtk"], ["sanDen"] = (string)g["sanDen"],
                    ["relfrgvalue"] = (string)g["relFrgValue"], ["role"] = (string)g["role"], ["rainbow"] = (string)g["rainbow"],
                    ["faction"] = (string)g["faction"], ["totalCleMonsNum"] = (string)g["totalCleMonsNum"],
                    ["props"] = g["props"].ToJsonString(), ["skill"] = g["skills"].ToJsonString(),
                    ["scoreItemId"] = g["scoreItemId"].ToJsonString(), ["storyScore"] = g["storyScore"].ToJsonString(),
                }.ToJsonString();
            case "hall/gameSettingInsert":
            case "hall/gameSettingCommit":
                account.gameSetting = (JsonObject)JsonNode.Parse((string)request["data"]);
                return "ok";
            case "hall/gameSettingFetch":
                var s = account.gameSetting;
                return new JsonObject { ["curlan"] = (string)s["curLan"], ["bgmvolume"] = (string)s["bgmVolume"], ["effectvolume"] = (string)s["effectVolume"] }.ToJsonString();
            case "hall/advInfoInsert":
            case "hall/advInfoCommit":
                account.advInfo = (JsonObject)JsonNode.Parse((string)request["data"]);
                account.advInfo["lastCheckTime"] = now.ToString("yyyy-MM-dd HH:mm:ss");
                return "ok";
            case "hall/advInfoFetch":
                return account.advInfo.ToJsonString();
            case "hall/storyQuickInsert":
                account.storyQuick.AddRange(JsonSerializer.Deserialize<List<string>>((string)request["storyQuick"]).Select(DateTime.Parse));
                return "ok";
            case "hall/storyQuick":
                int storyId = int.Parse((string)request["storyid"]);
                return TimeReply(account.storyQuick[storyId], now, t => account.storyQuick[storyId] = t + storyQuickWait);
            case "hall/advBoxInsert":
                account.advBox = DateTime.Parse((string)request["advBoxInitTim"]);
                return "ok";
            case "hall/advBoxGet":
                return TimeReply(account.advBox, now, t => account.advBox = t + advBoxWait);
        }
        string friendId = (string)request["friendUserId"];
        accounts.TryGetValue(friendId ?? "", out var friend);
        switch (path)
        {
            case "friend/friendAdd":
                account.applies.Remove(friendId);
                AddOnce(account.friends, friendId);
                AddOnce(friend?.friends, userId);
                return "ok";
            case "friend/friendDelete":
                account.friends.Remove(friendId);
                friend?.friends.Remove(userId);
                return "ok";
            case "friend/applyAdd":
                AddOnce(friend?.applies, userId);
                return "ok";
            case "friend/applyDelete":
                account.applies.Remove(friendId);
                return "ok";
            case "friend/friendSearch":
                return new JsonObject
                {
                    ["friendUserId"] = friend == null ? "" : friendId,
                    ["friendPortUrl"] = friend == null ? "" : (string)friend.user["headportraiturl"],
                    ["friendName"] = friend == null ? "" : (string)friend.user["nickName"],
                }.ToJsonString();
            case "friend/friendFetch":
                return new JsonObject
                {
                    ["friendUserIdList"] = ListField(account.friends, null), ["friendPortUrlList"] = ListField(account.friends, "headportraiturl"),
                    ["friendNameList"] = ListField(account.friends, "nickName"), ["friendDescList"] = ListField(account.friends, "svrNum"),
                    ["applyUserIdList"] = ListField(account.applies, null), ["applyPortUrlList"] = ListField(account.applies, "headportraiturl"),
                    ["applyNameList"] = ListField(account.applies, "nickName"), ["applyDescList"] = ListField(account.applies, "svrNum"),
                }.ToJsonString();
        }
        throw new KeyNotFoundException("no such path: " + path);
    }

    private string Login(JsonObject request)
    {
        var account = accounts.Values.FirstOrDefault(a => (string)a.user[(string)request["type"] == "qq" ? "qqid" : "wechatid"] == (string)request["platformId"]);
        if (account == null)
        {
            return "null";
        }
        account.user["sessionid"] = Guid.NewGuid().ToString("N");
        account.user["signstate"] = "Login";
        return account.user.ToJsonString();
    }

    private JsonObject CreateAccount(string type, string platformId, string nickname, string headPortraitUrl, string isRealAuth, string accountProcess)
    {
        string userId = (nextUserId++).ToString();
        var user = new JsonObject
        {
            ["userid"] = userId, ["qqid"] = type == "qq" ? platformId : "", ["wechatid"] = type == "qq" ? "" : platformId,
            ["nickName"] = nickname, ["passward"] = "", ["signstate"] = "WLogin", ["sessionid"] = "",
            ["headportraiturl"] = headPortraitUrl, ["svrNum"] = "0", ["isRealAuth"] = isRealAuth, ["accountProcess"] = accountProcess,
        };
        accounts[userId] = new Account { user = user };
        return user;
    }

    /// <summary>isItTime when the stored time is reached (then the next time is set), else the gap.</summary>
    private static string TimeReply(DateTime time, DateTime now, Action<DateTime> onTime)
    {
        bool isItTime = now >= time;
        if (isItTime)
        {
            onTime(now);
        }
        return new JsonObject { ["isItTime"] = isItTime ? "true" : "false", ["timeGap"] = isItTime ? "00:00:00" : (time - now).ToString(@"hh\:mm\:ss") }.ToJsonString();
    }

    private static void AddOnce(List<string> list, string id)
    {
        if (list != null && !list.Contains(id))
        {
            list.Add(id);
        }
    }

    private string ListField(List<string> userIds, string field)
    {
        return JsonSerializer.Serialize(userIds.Select(id => field == null ? id : (string)accounts[id].user[field]).ToList());
    }
}
