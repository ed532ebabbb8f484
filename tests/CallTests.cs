/*
 * Drives the game's friend, hall, login and stored-value calls through the Game test helpers,
 * checking the results through shown windows, dialog text, log output and value stores. The calls
 * are asynchronous, so each step that needs a server reply is followed by Game.WaitFor on a
 * condition or by Game.Settle. Tests that depend on account state begin with Game.FreshServer.
 * SignInAs switches the signed-in account between steps and returns the id that the friend lists
 * hold. RowsState and RowsWindow pair a props type with a window over the menu prefab.
 */
using System.Collections.Generic;
using DistortionMission;
using LitJson;
using LorreVia.UFlux;
using LorreVia.UFlux.Collections;
using LorreVia.UFlux.View.Props;
using Xunit;

public class RowsState : APropsBase
{
    [ComponentValueBind("ScrollView", typeof(ScrollRectAdaptor), "ContentMap")]
    public PropsList<APropsBase> rows = new PropsList<APropsBase>();
}

public class RowsWindow : AWindow<RowsState>
{
    public RowsWindow() : base("Prefabs/Window/Hall/MenuWindow") { }
}

public class CallTests
{
    private static IValueData UserInfo => Game.Value(ValueDataEnum.UserInfo);

    private static FriendApiModel Friends => ApiModelManager.Inst.getApiInst<FriendApiModel>((int)ApiEnum.friend);

    private static HallApiModel Hall => ApiModelManager.Inst.getApiInst<HallApiModel>(1);

    private static LoginApiMode Login => ApiModelManager.Inst.getApiInst<LoginApiMode>(0);

    /// <summary>
    /// Logs in with a user whose userID and userName are the platform id and whose userIcon is
    /// "icon-" plus that id. If the first attempt ends on a dialog instead of the hall, it settles
    /// and logs in once more, and that second attempt must reach the hall. The result is the
    /// account's userId from UserInfo, not the platform id.
    /// </summary>
    private static string SignInAs(string platformId)
    {
        var user = new JsonData();
        user["userID"] = platformId;
        user["userName"] = platformId;
        user["userIcon"] = "icon-" + platformId;
        Game.ToLogin();
        Login.login(user, 0);
        Game.WaitFor(() => Game.Shown("HallMainWindow") || Game.Shown("GeneralDialogWindow/content"));
        if (!Game.Shown("HallMainWindow"))
        {
            Game.Settle();
            Login.login(user, 0);
            Game.WaitFor(() => Game.Shown("HallMainWindow"));
        }
        Game.Settle();
        Game.CloseDialogs();
        return UserInfo.getValue("userId").singleResult;
    }

    private static List<string> Friend(string list) => Game.Value(ValueDataEnum.FriendInfo).getValue(list).multipleResult;

    [Fact]
    public void FriendCallsApplyAddSearchAndFetch()
    {
        Game.FreshServer();
        string b = SignInAs("friend-b");
        string a = SignInAs("friend-a");
        JsonData found = null;
        // The second callback clears found, so the assertion below holds only if the unmatched
        // search does not overwrite b's result.
        Friends.friendSearch(b, r => found = r);
        Friends.friendSearch("nobody", r => found = null);
        Friends.applyAdd(b);
        Game.Settle();
        Assert.Equal("icon-friend-b", found["friendPortUrl"].ToString());

        SignInAs("friend-b");
        bool fetched = false;
        Friends.friendFetch(() => fetched = true);
        Game.WaitFor(() => fetched);
        Assert.Equal(new List<string> { a }, Friend("applyUserIdList"));
        Assert.Equal(new List<string> { "icon-friend-a" }, Friend("applyPortUrlList"));
        Friends.friendAdd(a);
        Game.Settle();
        Friends.friendFetch();
        Game.WaitFor(() => Friend("friendUserIdList").Count == 1);
        Assert.Empty(Friend("applyUserIdList"));
        Assert.Equal(new List<string> { "friend-a" }, Friend("friendNameList"));

        SignInAs("friend-a");
        // No fetch comes before this assertion, so it needs signing in as friend-a to have loaded
        // the friend lists.
        Assert.Equal(new List<string> { b }, Friend("friendUserIdList"));
        Friends.friendDelete(b);
        Friends.applyAdd(b);
        Game.Settle();
        SignInAs("friend-b");
        Assert.Empty(Friend("friendUserIdList"));
        Assert.Equal(new List<string> { a }, Friend("applyUserIdList"));
        Friends.applyDelete(a);
        Game.Settle();
        Friends.friendFetch();
        Game.WaitFor(() => Friend("applyUserIdList").Count == 0);
    }

    [Fact]
    public void HallTimedCallsRunTheActionWhenDueElseShowTheGap()
    {
        Game.FreshServer();
        Game.LoginToHall();
        int boxes = 0;
        Hall.advBoxGet(() => boxes++);
        Game.WaitFor(() => boxes == 1);
        Hall.advBoxGet(() => boxes++);
        Game.WaitFor(() => Game.Shown("GeneralDialogWindow/content"));
        // The second claim comes too soon, so a dialog shows the remaining wait, which is expected
        // to start with 03:59: right after the first claim, and boxes stays 1.
        Assert.StartsWith(Game.Basic("000111") + "03:59:", Game.Text("GeneralDialogWindow/content"));
        Assert.Equal(1, boxes);
        Game.CloseDialogs();
    }

    [Fact]
    public void EachValueKindIsCommittedAndFetchedBack()
    {
        Game.LoginToHall();
        var kinds = new[] { (ValueDataEnum.UserInfo, "nickname", "renamed"), (ValueDataEnum.GameInfo, "strHp", "42"), (ValueDataEnum.GameSetting, "bgmVolume", "-7"), (ValueDataEnum.AdvInfo, "purify", "55") };
        foreach (var (kind, name, value) in kinds)
        {
            Game.Value(kind).setValue(name, value);
            Game.Value(kind).commitChange();
        }
        Game.Settle();
        foreach (var (kind, name, value) in kinds)
        {
            // Each value is reset locally to "0" first, so it can only come back as, for example,
            // "-7" for bgmVolume if getFetched reloads what commitChange stored.
            Game.Value(kind).setValue(name, "0");
            Game.Value(kind).getFetched();
            Game.WaitFor(() => Game.Value(kind).getValue(name).singleResult == value);
        }
    }

    [Fact]
    public void UpdateByConfigAddsQuickTimesForStoriesTheAccountLacks()
    {
        Game.FreshServer();
        Game.LoginToHall();
        int quick = 0;
        Hall.storyQuick("2", () => quick++);
        Game.Settle();
        Assert.Equal(0, quick);
        var gameInfo = Game.Value(ValueDataEnum.GameInfo);
        // Cutting storyScore down to one entry lets the next check see it padded to the number of
        // stories in the basic config.
        gameInfo.setValue("storyScore", new List<string> { "0" });
        Hall.gameInfoUpdateByConfig();
        Assert.Equal(JsonRelatedManager.Inst.basicConfig["story"].Count, gameInfo.getValue("storyScore").multipleResult.Count);
        Hall.gameInfoUpdateByConfig();
        Game.Settle();
        Hall.storyQuick("2", () => quick++);
        Hall.storyQuick("3", () => quick++);
        // After the update, exactly one of the two quick calls is expected to run its action.
        Game.WaitFor(() => quick == 1);
        Game.Settle();
        Assert.Equal(1, quick);
    }

    [Fact]
    public void FetchesThatFailTellThePlayer()
    {
        SignInAs("fetch-fail");
        string server = PathTools.SvrPath;
        // Port 1 on this machine serves as a server address where requests are expected to fail.
        // The finally block restores the address and closes dialogs, so later tests are not
        // affected even when an assertion throws.
        PathTools.SvrPath = "http://127.0.0.1:1/";
        try
        {
            Hall.gameInfoFetch();
            Game.WaitFor(() => Game.Shown("GeneralDialogWindow/content"));
            Assert.StartsWith(Game.Basic("000160"), Game.Text("GeneralDialogWindow/content"));
            Game.CloseDialogs();
            Hall.userInfoFetch();
            Game.WaitFor(() => Game.Shown("GeneralDialogWindow/content"));
            Assert.StartsWith(Game.Basic("000160"), Game.Text("GeneralDialogWindow/content"));
        }
        finally
        {
            PathTools.SvrPath = server;
            Game.CloseDialogs();
        }
    }

    [Fact]
    public void RegisterCreatesTheAccountThatIsRegisteredThenFinds()
    {
        Game.FreshServer();
        Game.ToLogin();
        var user = new JsonData();
        user["platformId"] = "reg-1";
        user["nickname"] = "reg";
        user["headportraiturl"] = "";
        // register and isRegistered return null here, so their outcomes are read from the game log
        // instead.
        Assert.Null(Login.register(user, 0));
        Game.WaitFor(() => Game.Log.Contains("login   reg-1"));
        Assert.Null(Login.isRegistered("10000001", ""));
        Game.WaitFor(() => Game.Log.Contains("true"));
        Login.isRegistered("10000001", "wrong");
        Game.WaitFor(() => Game.Log.Contains("false"));
    }
}
