/*
 * Drives the hall screen after a login through Game's helpers. Each test picks the city, logs in
 * with Game.LoginToHall, clicks buttons by their path and compares the shown texts with
 * basic-config strings fetched by id. Tests write to the shared value stores (GameInfo,
 * GameSetting, AdvInfo) before they open a window, so the window reads what the test has just set.
 * The stores, the current city and the server's accounts carry over from one test to the next. For
 * that reason some tests reset curCity or start a fresh server first, and the assembly attribute
 * in Game makes them run one at a time.
 */
using System.Collections.Generic;
using DistortionMission;
using LorreVia.UFlux;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HallTests
{
    /// <summary>
    /// Shorthand for a basic-config string looked up by id through Game.Basic.
    /// </summary>
    private static string B(string id) => Game.Basic(id);

    private static IValueData GameInfo => Game.Value(ValueDataEnum.GameInfo);

    /// <summary>
    /// Sets curCity before the login so that the hall reads it when it opens. The value is static
    /// and stays set for later tests.
    /// </summary>
    private static void ToHallIn(int city)
    {
        EventManager.Inst.curCity = city;
        Game.LoginToHall();
    }

    [Fact]
    public void HallShowsCurrentCityAndItsButtonsOpenTheirWindows()
    {
        ToHallIn(1);
        Assert.Equal(B("000071"), Game.Text("HallMainWindow/cityNameText"));
        Game.Click("HallMainWindow/cityButton");
        Assert.True(Game.Shown("MenuWindow/ScrollView"));
        Game.Click("HallMainWindow/settingButton");
        Assert.True(Game.Shown("GameSettingWindow/saveButton"));
        Game.Click("HallMainWindow/personInfoButton");
        Assert.True(Game.Shown("PersonInfoWindow/infoPanel"));
        Game.Click("HallMainWindow/purifyButton");
        Assert.True(Game.Shown("PurifyWindow/purifySlider"));
        // A HallMessage with these flags closes the menu and purify windows, as the next assertion
        // checks.
        UIManager.Inst.SendMessage(WindowEnum.HallMainWindow, new HallMessage(false, true));
        Assert.False(Game.Shown("MenuWindow/ScrollView") || Game.Shown("PurifyWindow/purifySlider"));
    }

    [Fact]
    public void MenuItemsStayLockedUntilTheirStoryIsPassed()
    {
        ToHallIn(1);
        // An empty scoreItemId stands for no passed story, so items that need one show their
        // longer locked texts and open a dialog instead of switching city.
        GameInfo.setValue("scoreItemId", new List<string>());
        Game.Click("cityButton");
        Assert.Equal(B("000023") + B("000061") + B("000024"), Game.Text("propItem/Text", 1));
        Assert.Equal(B("000038") + "[" + B("000070") + "]", Game.Text("propItem/Text", 4));
        Game.Click("propItem", 1);
        Assert.Equal(B("000025") + B("000060") + B("000026"), Game.Text("GeneralDialogWindow/content"));
        Game.Click("propItem", 4);
        // Item 4 of city 1's menu switches to city 0. It changes curCity and the hall's city name,
        // and closes the menu.
        Assert.Equal(0, EventManager.Inst.curCity);
        Assert.Equal(B("000070"), Game.Text("HallMainWindow/cityNameText"));
        Assert.False(Game.Shown("MenuWindow/ScrollView"));

        Game.Click("cityButton");
        // City 0's menu lists three items, while city 1's had at least four.
        Assert.Equal(3, Game.Count<Button>("propItem"));
        Assert.Equal(B("000031") + B("000060") + B("000036"), Game.Text("propItem/Text", 2));
        Assert.Equal(B("000027") + B("000071") + B("000028"), Game.Text("propItem/Text", 3));
        Game.Click("propItem", 3);
        Assert.Equal(B("000029") + B("000060") + B("000030"), Game.Text("GeneralDialogWindow/content"));
        Game.Click("propItem", 2);
        Assert.Equal(B("000037"), Game.Text("GeneralDialogWindow/content"));

        // With these two ids passed, items 2 and 3 lose their trailing locked text, and item 3 now
        // switches back to city 1.
        GameInfo.setValue("scoreItemId", new List<string> { "10001", "10099" });
        Game.Click("cityButton");
        Assert.Equal(B("000031") + B("000060"), Game.Text("propItem/Text", 2));
        Assert.Equal(B("000027") + B("000071"), Game.Text("propItem/Text", 3));
        Game.Click("propItem", 3);
        Assert.Equal(1, EventManager.Inst.curCity);
        Assert.Equal(B("000071"), Game.Text("HallMainWindow/cityNameText"));
        Game.Click("cityButton");
        Assert.Equal(B("000023") + B("000061"), Game.Text("propItem/Text", 1));
        // Puts curCity back to 0, since the click above moved it to 1 and the static value
        // outlives this test.
        EventManager.Inst.curCity = 0;
    }

    [Fact]
    public void QuickAsksThenAddsTheRewardOnceAndThenShowsTheWait()
    {
        // A server with no accounts, so the login registers a new account that has not yet claimed
        // item 2's reward.
        Game.FreshServer();
        ToHallIn(0);
        GameInfo.setValue("scoreItemId", new List<string> { "10001" });
        // The fragment count before the claim. The dialog text and the store are checked against
        // it plus 20.
        int fragments = int.Parse(GameInfo.getValue("relFrgValue").singleResult);
        Game.Click("cityButton");
        Game.Click("propItem", 2);
        Assert.Equal(B("000032") + "20" + B("000033"), Game.Text("GeneralDialogWindow/content"));
        Assert.True(Game.Shown("GeneralDialogWindow/cancelButton"));
        Game.Click("GeneralDialogWindow/confirmButton");
        // The claim goes to the server, so its reply dialog only appears after real-time frames,
        // which WaitFor provides.
        Game.WaitFor(() => Game.Shown("GeneralDialogWindow/content"));
        Assert.Equal(B("000034") + "20" + B("000035"), Game.Text("GeneralDialogWindow/content"));
        Assert.Equal((fragments + 20).ToString(), GameInfo.getValue("relFrgValue").singleResult);

        // A second claim right after the first gets the wait instead. The shown remaining time
        // starts with 00:59:, and the fragment count stays at its value after the first claim.
        Game.Click("cityButton");
        Game.Click("propItem", 2);
        Game.Click("GeneralDialogWindow/confirmButton");
        Game.WaitFor(() => Game.Shown("GeneralDialogWindow/content"));
        Assert.StartsWith(B("000110") + "00:59:", Game.Text("GeneralDialogWindow/content"));
        Assert.Equal((fragments + 20).ToString(), GameInfo.getValue("relFrgValue").singleResult);
    }

    [Fact]
    public void SettingsShowStoredValuesMoveTheMixerAndSaveCommits()
    {
        ToHallIn(0);
        var setting = Game.Value(ValueDataEnum.GameSetting);
        // These stored values are read when the window opens. The assertions fit dB = 100 × slider
        // − 80: a bgmVolume of −30 shows as 0.5 and an effectVolume of 20 as 1. curLan En selects
        // dropdown entry 1, and the labels use English texts.
        setting.setValue("bgmVolume", "-30");
        setting.setValue("effectVolume", "20");
        setting.setValue("curLan", "En");
        Game.Click("settingButton");
        Assert.Equal(0.5f, Game.Find<Slider>("bgmSlider").value);
        Assert.Equal(1f, Game.Find<Slider>("effectSlider").value);
        var dropdown = Game.Find<Dropdown>("languageDropDown");
        Assert.Equal(1, dropdown.value);
        Assert.Equal("中文", dropdown.options[0].text);
        Assert.Equal("Music volume", Game.Text("GameSettingWindow/bgmText"));

        // Moving the slider sets the mixer's BGM at once: 0.25 gives 100 × 0.25 − 80 = −55. The
        // effect slider at 0.75 is later stored as −5.
        Game.Find<Slider>("bgmSlider").value = 0.25f;
        AudioManager.Inst.mixer.GetFloat("BGM", out float bgm);
        Assert.Equal(-55f, bgm);
        Game.Find<Slider>("effectSlider").value = 0.75f;
        // Entry 0 is the Chinese option, so after saving curLan is Ch and both the dialog and the
        // labels switch to Chinese texts.
        dropdown.value = 0;
        Game.Click("saveButton");
        Assert.Equal("-55", setting.getValue("bgmVolume").singleResult);
        Assert.Equal("-5", setting.getValue("effectVolume").singleResult);
        Assert.Equal("Ch", setting.getValue("curLan").singleResult);
        Assert.Equal("设置已保存。", Game.Text("GeneralDialogWindow/content"));
        Assert.Equal("音乐音量", Game.Text("GameSettingWindow/bgmText"));
        Game.Click("GameSettingWindow/closeButton");
        Assert.False(Game.Shown("GameSettingWindow/saveButton"));
    }

    [Fact]
    public void PersonInfoShowsStatsAndOneRowPerStoryAndCopiesTheId()
    {
        ToHallIn(0);
        // Two passed items with their scores. 750 of the first story's 1000 shows as slider 0.75
        // and as 750/1000. The second row reads 0/1.
        GameInfo.setValue("scoreItemId", new List<string> { "10001", "10099" });
        GameInfo.setValue("storyScore", new List<string> { "750", "0" });
        GameInfo.setValue("faction", "2");
        GameInfo.setValue("strAtk", "13");
        var userInfo = Game.Value(ValueDataEnum.UserInfo);
        Game.Click("personInfoButton");
        Assert.Equal(userInfo.getValue("nickname").singleResult, Game.Text("PersonInfoWindow/nickName"));
        Assert.Equal(B("000041"), Game.Text("infoPanel/strAtk"));
        Assert.Equal("13", Game.Text("infoPanel/strAtkValue"));
        Assert.Equal(B("000082"), Game.Text("infoPanel/factionValue"));
        Assert.Equal(B("000085"), Game.Text("infoPanel/roleValue"));
        Assert.Equal(B("000060"), Game.Text("processItem/storyText", 1));
        Assert.Equal("1/1", Game.Text("processItem/ratioText", 1));
        Assert.Equal(0.75f, Game.Find<Slider>("processItem/process").value);
        Assert.Equal("750/1000", Game.Text("processItem/score", 1));
        Assert.Equal(B("000061") + B("000050"), Game.Text("processItem/storyText", 2));
        Assert.Equal("0/1", Game.Text("processItem/ratioText", 2));

        Game.Click("copyButton");
        Assert.Equal(userInfo.getValue("userId").singleResult, GUIUtility.systemCopyBuffer);
        Game.Click("PersonInfoWindow/closeButton");
        Assert.False(Game.Shown("PersonInfoWindow/infoPanel"));
    }

    [Fact]
    public void PurifyCountsDownEachSecondAndTheAdRefills()
    {
        ToHallIn(0);
        var advInfo = Game.Value(ValueDataEnum.AdvInfo);
        // With purify 40 and recoverySpeed 0.01, 60 points remain at 0.01 per second. That is 6000
        // s, shown as 1:40:0 with an unpadded seconds field, and the slider reads 0.4.
        advInfo.setValue("purify", "40");
        advInfo.setValue("recoverySpeed", "0.01");
        // commitChange sends the values; Settle frames until that request is answered, before the
        // window opens.
        advInfo.commitChange();
        Game.Settle();
        Game.Click("HallMainWindow/purifyButton");
        Assert.Equal(0.4f, Game.Find<Slider>("purifySlider").value);
        Assert.Equal("1:40:0", Game.Text("PurifyWindow/time"));
        Assert.Equal(B("000047"), Game.Text("PurifyWindow/purifyButton/Text"));
        Game.Step(1f);
        Assert.Equal("1:39:59", Game.Text("PurifyWindow/time"));
        Game.Click("PurifyWindow/closeButton");
        // Reopening starts again from the stored purify of 40, so one more second shows 1:39:59
        // again rather than 1:39:58. The window's countdown is not kept across closing.
        Game.Click("HallMainWindow/purifyButton");
        Game.Step(1f);
        Assert.Equal("1:39:59", Game.Text("PurifyWindow/time"));
        Game.Click("PurifyWindow/closeButton");
        // 59.996 points left is 5999.6 s, and it shows as 1:40:0, so the part second is not
        // dropped.
        advInfo.setValue("purify", "40.004");
        Game.Click("HallMainWindow/purifyButton");
        Assert.Equal("1:40:0", Game.Text("PurifyWindow/time"));

        // With time left, the purify button offers an ad. Confirming closes the window and fills
        // purify to 100 at once, with no wait between the click and the checks.
        Game.Click("PurifyWindow/purifyButton");
        Assert.Equal(B("000048"), Game.Text("GeneralDialogWindow/content"));
        Assert.Equal(B("000157"), Game.Text("GeneralDialogWindow/confirmButton/Text"));
        Game.Click("GeneralDialogWindow/confirmButton");
        Assert.False(Game.Shown("PurifyWindow/purifySlider"));
        Assert.Equal("100", advInfo.getValue("purify").singleResult);
        Assert.Equal(B("000118"), Game.Text("GeneralDialogWindow/content"));
    }

    [Fact]
    public void GeneralDialogShowsItsFormAndConfirmRunsTheCallback()
    {
        // Only the login screen is needed, since the dialog is driven by messages alone.
        Game.ToLogin();
        int runs = 0;
        // A message with only text gives one confirm button labelled B("000155"). TwoButton adds
        // cancel, which leaves the callback unrun. AdvTwoButton relabels confirm B("000157") and
        // runs the callback.
        UIManager.Inst.SendMessage(WindowEnum.GeneralDialogWindow, new GeneralWindowMessage("one"));
        Assert.False(Game.Shown("GeneralDialogWindow/cancelButton"));
        Assert.Equal(B("000155"), Game.Text("GeneralDialogWindow/confirmButton/Text"));
        Game.Click("GeneralDialogWindow/confirmButton");
        Assert.False(Game.Shown("GeneralDialogWindow/content"));

        UIManager.Inst.SendMessage(WindowEnum.GeneralDialogWindow, new GeneralWindowMessage("two", (int)GeneralDialogType.TwoButton, () => runs++));
        Game.Click("GeneralDialogWindow/cancelButton");
        Assert.Equal(0, runs);
        UIManager.Inst.SendMessage(WindowEnum.GeneralDialogWindow, new GeneralWindowMessage("adv", (int)GeneralDialogType.AdvTwoButton, () => runs++));
        Assert.Equal(B("000157"), Game.Text("GeneralDialogWindow/confirmButton/Text"));
        Game.Click("GeneralDialogWindow/confirmButton");
        Assert.Equal(1, runs);
        // This form with true shows a cancel button as well. CloseDialogs shuts it so the next
        // test starts without an open dialog.
        UIManager.Inst.SendMessage(WindowEnum.GeneralDialogWindow, new GeneralWindowMessage("wait", true, null));
        Assert.True(Game.Shown("GeneralDialogWindow/cancelButton"));
        Game.CloseDialogs();
    }
}
