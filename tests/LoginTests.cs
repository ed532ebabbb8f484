/*
 * Covers the way from the login screen into the hall: the version check, registration of an
 * unknown account, the QQ and WeChat buttons, a stale session and the real-name window for the
 * China region. Tests that need a new account call Game.FreshServer first. The registration path
 * clears AdvInfo's recoverySpeed, waits until the registration sets it again, then confirms the
 * dialog and logs in a second time, as Game.LoginToHall does.
 */
using System.Globalization;
using DistortionMission;
using LorreVia.ScreenView;
using LorreVia.UFlux;
using UnityEngine;
using Xunit;

public class LoginTests
{
    [Fact]
    public void StartShowsLoginScreenAndPlaysLoginMusic()
    {
        Game.ToLogin();
        Assert.Equal(Game.Basic("000152"), Game.Text("UILoginWindow/loginDesc"));
        Assert.True(GameObject.Find("LOGIN1").GetComponent<AudioSource>().isPlaying);
        Assert.Equal("WLogin", Game.Value(ValueDataEnum.UserInfo).getValue("signState").singleResult);
    }

    [Fact]
    public void OtherApkVersionShowsUpdateDialogWhoseConfirmQuits()
    {
        // The older version is set only while ToLogin runs, so the login screen's check sees a
        // mismatch. Putting back 1.0.0 right after keeps later tests on the normal path; the
        // expected dialog text ends with 1.0.0.
        Application.version = "0.9.0";
        Game.ToLogin();
        Application.version = "1.0.0";
        Assert.False(Game.Shown("UILoginWindow/startButton"));
        Assert.Equal(JsonRelatedManager.Inst.getAStringByBasicConfigByRegionLan("000088") + "1.0.0", Game.Text("GeneralDialogWindow/content"));
        Game.Click("GeneralDialogWindow/confirmButton");
        Assert.True(Application.isQuitRequested);
    }

    [Fact]
    public void StartButtonRegistersUnknownAccountThenNewAccountGetsGuide()
    {
        Game.FreshServer();
        Game.ToLogin();
        // Cleared so that the wait below sees the registration's own write and not a value left
        // from an earlier session.
        Game.Value(ValueDataEnum.AdvInfo).setValue("recoverySpeed", (string)null);
        Game.Click("startButton");
        Game.WaitFor(() => Game.Shown("GeneralDialogWindow/content"));
        Assert.Equal("注册成功，请重新登陆", Game.Text("GeneralDialogWindow/content"));
        Game.WaitFor(() => Game.Value(ValueDataEnum.AdvInfo).getValue("recoverySpeed").singleResult != null);
        Game.Settle();
        Game.Click("GeneralDialogWindow/confirmButton");

        Game.Click("startButton");
        Game.WaitFor(() => Game.Shown("HallMainWindow"));
        Game.Settle();
        Assert.True(Game.Shown("GuideWindow/desc"));
        Assert.Equal("1", Game.Value(ValueDataEnum.UserInfo).getValue("accountProcess").singleResult);
        // A new account starts with accountProcess 1, 10 fragments and two story scores. The guide
        // appears only on this first login, as the second LoginToHall checks.
        Assert.Equal("10", Game.Value(ValueDataEnum.GameInfo).getValue("relFrgValue").singleResult);
        Assert.Equal(2, Game.Value(ValueDataEnum.GameInfo).getValue("storyScore").multipleResult.Count);

        Game.LoginToHall();
        Assert.False(Game.Shown("GuideWindow/desc"));
    }

    [Theory]
    [InlineData("qqButton", "qqID", "standin-qq-0001")]
    [InlineData("weChatButton", "wechatID", "standin-wechat-0001")]
    public void PlatformButtonSignsInWithItsStandInAccount(string button, string idName, string platformId)
    {
        Game.FreshServer();
        // Both cases log in through the platform button, so the new account gets the platform id
        // and the hall opens at city 0's name.
        Game.LoginToHall(button);
        Assert.Equal(platformId, Game.Value(ValueDataEnum.UserInfo).getValue(idName).singleResult);
        Assert.Equal(Game.Basic("000070"), Game.Text("HallMainWindow/cityNameText"));
    }

    [Fact]
    public void StaleSessionShowsMultiLoginAfterThreeSecondsAndReturnsToLogin()
    {
        Game.LoginToHall();
        // A wrong sessionid makes the next committed request be refused. The multi-login dialog
        // comes after a delay: at 2.5 s the hall is still up, and by 3.1 s the login screen is
        // back and the hall window is gone.
        Game.Value(ValueDataEnum.UserInfo).setValue("sessionid", "stale");
        Game.Value(ValueDataEnum.GameSetting).commitChange();
        Game.Settle();
        Game.Step(2.5f);
        Assert.True(Game.Shown("HallMainWindow"));
        Game.Step(0.6f);
        Assert.Equal(Game.Basic("000049"), Game.Text("GeneralDialogWindow/content"));
        Assert.True(Game.Shown("UILoginWindow/startButton"));
        Assert.Null(UIManager.Inst.GetWindow(WindowEnum.HallMainWindow));
    }

    [Fact]
    public void ChinaRegionAccountWithoutRealNameGetsRealNameWindow()
    {
        var culture = CultureInfo.CurrentCulture;
        try
        {
            // zh-CN as the current culture puts the device in the China region. ClearCachedData
            // drops cached culture data so that the change is used.
            CultureInfo.CurrentCulture = new CultureInfo("zh-CN");
            CultureInfo.CurrentCulture.ClearCachedData();
            Game.FreshServer();
            Game.ToLogin();
            Game.Value(ValueDataEnum.AdvInfo).setValue("recoverySpeed", (string)null);
            Game.Click("startButton");
            Game.WaitFor(() => Game.Value(ValueDataEnum.AdvInfo).getValue("recoverySpeed").singleResult != null);
            Game.Settle();
            Game.Click("GeneralDialogWindow/confirmButton");
            Game.Click("startButton");
            Game.WaitFor(() => Game.Shown("HallMainWindow"));
            Assert.Equal("false", Game.Value(ValueDataEnum.UserInfo).getValue("isRealAuth").singleResult);
            Assert.Equal(Game.Basic("000153"), Game.Text("RealNameAuthWindow/desc"));
        }
        finally
        {
            // Restores the culture found at the start and settles, so later tests run under it
            // with no request from this one still pending.
            CultureInfo.CurrentCulture = culture;
            CultureInfo.CurrentCulture.ClearCachedData();
            Game.Settle();
        }
    }
}
