/*
 * Plays the story opened by city 0's first menu item through the UI. Each test logs into the hall,
 * opens that item and picks decisions by their position in the list. It then checks titles,
 * descriptions and StoryInfo against story strings fetched by id. Title, Desc and Choose hold the
 * screen paths of the event dialog and the decision list.
 */
using System.Collections.Generic;
using DistortionMission;
using LorreVia.UFlux;
using UnityEngine;
using Xunit;

public class StoryTests
{
    private static IValueData StoryInfo => Game.Value(ValueDataEnum.StoryInfo);

    private static string S(string id) => JsonRelatedManager.Inst.getAString(id);

    private static void StartSpringHospital()
    {
        EventManager.Inst.curCity = 0;
        Game.LoginToHall();
        // Zeroed before each start so that EftTmp2 keeps no value from earlier tests, such as
        // RuleTests' random draw.
        StoryInfo.setValue("EftTmp2", "0");
        Game.Click("cityButton");
        Game.Click("propItem", 1);
    }

    private static void Choose(int n) => Game.Click("decisionList/ScrollView/Viewport/Content/buttonTextItem", n);

    private static string Title => Game.Text("eventDialog/eventTitleText");

    private static string Desc => Game.Text("eventDialog/ScrollView/Viewport/Content/sglDynValueItem");

    [Fact]
    public void StoryItemOpensTheStoryScreenWithItsMusic()
    {
        StartSpringHospital();
        Assert.Equal(S("SH_T1"), Title);
        Assert.Equal(S("SH_D1"), Desc);
        Assert.Equal(S("SH_C1"), Game.Text("decisionList/ScrollView/Viewport/Content/buttonTextItem/Text", 1));
        Assert.Equal(S("SH_C2"), Game.Text("decisionList/ScrollView/Viewport/Content/buttonTextItem/Text", 2));
        Assert.True(Game.Shown("dynamicPanel/ScrollView"));
        Assert.Equal(Game.Basic("000159"), Game.Text("slideSetting/backButton/Text"));
        Assert.True(GameObject.Find("SSTAR1").GetComponent<AudioSource>().isPlaying);
        Assert.Null(UIManager.Inst.GetWindow(WindowEnum.HallMainWindow));
    }

    [Fact]
    public void DecisionRunsItsEffectsAndDescriptionsThenGoesToTheNextEvent()
    {
        StartSpringHospital();
        int fragments = int.Parse(Game.Value(ValueDataEnum.GameInfo).getValue("relFrgValue").singleResult);
        Choose(1);
        Assert.Equal(S("SH_T2"), Title);
        Assert.Equal(S("SH_Y1") + "\n" + S("SH_D2"), Desc);
        Assert.Equal("true", StoryInfo.getValue("isUntEvt1Show").singleResult);
        // GloCtl1 is derived from the fragment count: with 10 fragments it would be (10 + 2) × 3 −
        // 2 = 34.
        Assert.Equal(((fragments + 2) * 3 - 2).ToString(), StoryInfo.getValue("GloCtl1").singleResult);
        Assert.Equal(S("SH_V1") + ": 3", Game.Text("dynamicPanel/ScrollView/Viewport/Content/sglDynValueItem", 1));
        Assert.Equal(2, Game.Count<UnityEngine.UI.Text>("dynamicPanel/ScrollView/Viewport/Content/sglDynValueItem"));

        StartSpringHospital();
        Choose(2);
        Assert.Contains("key", StoryInfo.getValue("permProps").multipleResult);
        Assert.DoesNotContain("lamp", StoryInfo.getValue("permProps").multipleResult);
        Assert.Equal("5", StoryInfo.getValue("EftTmp3").singleResult);
        Assert.Equal((fragments + 1).ToString(), Game.Value(ValueDataEnum.GameInfo).getValue("relFrgValue").singleResult);
        // The second decision leads to one of two titles, so either one is accepted. Only one
        // decision is offered at that point.
        Assert.Contains(Title, new[] { S("SH_T1"), S("SH_T3") });
        Assert.StartsWith(S("SH_Y2") + "\n" + S("SH_Y3") + "\n", Desc);
        Assert.Equal(1, Game.Count<UnityEngine.UI.Button>("decisionList/ScrollView/Viewport/Content/buttonTextItem"));
    }

    [Fact]
    public void ClearanceReachingHundredJumpsToTheEndEvent()
    {
        StartSpringHospital();
        Choose(1);
        // Through the first four choices clearance reaches 75 and the title stays SH_T2. The fifth
        // brings it to 100, which jumps to the end event SH_T4.
        for (int i = 0; i < 3; i++)
        {
            Choose(1);
        }
        Assert.Equal(S("SH_T2"), Title);
        Assert.Equal("75", StoryInfo.getValue("CleStrPro").singleResult);
        Choose(1);
        Assert.Equal("100", StoryInfo.getValue("CleStrPro").singleResult);
        Assert.Equal(S("SH_T4"), Title);
        Assert.Equal(S("SH_Y5") + "\n" + S("SH_D4"), Desc);
    }

    [Fact]
    public void LeavingTheStoryReturnsToTheHallAndCommitsWhatWasPassed()
    {
        StartSpringHospital();
        var gameInfo = Game.Value(ValueDataEnum.GameInfo);
        gameInfo.setValue("scoreItemId", new List<string>());
        Choose(1);
        Choose(2);
        Choose(2);
        Assert.Equal(S("SH_T4"), Title);
        Choose(1);
        Assert.Equal(S("SH_T5"), Title);
        // Reaching SH_T5 has written both ids into the emptied scoreItemId. Back in the hall, city
        // 1's item therefore shows without its locked suffix.
        Assert.Equal(new List<string> { "10001", "10099" }, gameInfo.getValue("scoreItemId").multipleResult);
        Assert.Equal("false", StoryInfo.getValue("isUntEvt1Show").singleResult);

        // Going back closes the story window and stops its music.
        Game.Click("slideSetting/backButton");
        Assert.True(Game.Shown("HallMainWindow/cityButton"));
        Assert.Null(UIManager.Inst.GetWindow(WindowEnum.StoryWindow));
        Assert.False(GameObject.Find("SSTAR1").GetComponent<AudioSource>().isPlaying);
        Game.Click("cityButton");
        Assert.Equal(Game.Basic("000027") + Game.Basic("000071"), Game.Text("propItem/Text", 3));
    }
}
