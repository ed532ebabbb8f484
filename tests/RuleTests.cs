/*
 * Runs the story rule engine directly, without the UI. StringToOperation executes effect strings
 * that assign, compute and edit lists in StoryInfo or in a named value store. StringToLogic
 * evaluates condition strings. Effect classes are also run by hand with argument lists. Battle
 * tests first load WaterManor and then set, through SetBattle, the pre-calculated stats that the
 * attacks read.
 */
using System.Collections.Generic;
using DistortionMission;
using UnityEngine.UI;
using Xunit;

public class RuleTests
{
    private static IValueData StoryInfo => Game.Value(ValueDataEnum.StoryInfo);

    private static string Story(string name) => StoryInfo.getValue(name).singleResult;

    [Fact]
    public void OperationsAssignComputeWithPrecedenceAndBracketsAndEditLists()
    {
        Game.Start();
        // (2+3)*4`6/3 gives 18 = 20 − 2, so ` subtracts. With spaces around =, the expression
        // 2+3*4 gives 14, so * binds before +.
        StringToOperation.executeEffect("EftTmp1=(2+3)*4`6/3");
        Assert.Equal("18", Story("EftTmp1"));
        StringToOperation.executeEffect("EftTmp1 = 2+3*4");
        Assert.Equal("14", Story("EftTmp1"));
        // Entries without = apply their operator to the stored value: 14+2 = 16, 16−1 = 15, 15×3 =
        // 45, 45/2 = 22.5.
        StringToOperation.executeEffectStringList(new[] { "EftTmp1+2", "EftTmp1`1", "EftTmp1*3", "EftTmp1/2" });
        Assert.Equal("22.5", Story("EftTmp1"));
        // ${name} reads a value, and a dotted name addresses another store, here GameInfo.
        StringToOperation.executeEffect("GameInfo.strHp=${EftTmp1}");
        Assert.Equal("22.5", Game.Value(ValueDataEnum.GameInfo).getValue("strHp").singleResult);
        // (22.5 − 2.5) / 22.5 × 45 = 40. strHp is read as 22.5 before it is overwritten.
        StringToOperation.executeEffect("GameInfo.strHp=(${EftTmp1}`2.5)/${GameInfo.strHp}*45");
        Assert.Equal("40", Game.Value(ValueDataEnum.GameInfo).getValue("strHp").singleResult);

        StoryInfo.setValue("permSkills", new List<string>());
        // ? adds the bracketed items and ~ removes them, which leaves only b.
        StringToOperation.executeEffect("permSkills?[a,b,c]");
        StringToOperation.executeEffect("permSkills~[a,c]");
        Assert.Equal(new List<string> { "b" }, StoryInfo.getValue("permSkills").multipleResult);
        StringToOperation.executeEffect("#GetRand(EftTmp2@)");
        Assert.InRange(double.Parse(Story("EftTmp2")), 0, 1);
        // An empty effect changes nothing, so EftTmp1 keeps 22.5.
        StringToOperation.executeEffect("");
        Assert.Equal("22.5", Story("EftTmp1"));
    }

    [Fact]
    public void ConditionsCompareValuesAndConstantsWithAndOr()
    {
        Game.Start();
        StoryInfo.setValue("EftTmp1", "7.5");
        Game.Value(ValueDataEnum.GameInfo).setValue("role", "0");
        // An empty condition is true. Text compares with ==, a > against text is false, and a
        // string with no comparison, such as abc, is false.
        Assert.True(StringToLogic.getConResult(""));
        Assert.True(StringToLogic.getConResult("${EftTmp1}>=7.5"));
        Assert.False(StringToLogic.getConResult("${EftTmp1}>7.5"));
        Assert.True(StringToLogic.getConResult("${EftTmp1} < 8 && ${GameInfo.role}==0"));
        Assert.False(StringToLogic.getConResult("${EftTmp1}<8&&${GameInfo.role}!=0"));
        Assert.True(StringToLogic.getConResult("1>2||3<4"));
        Assert.True(StringToLogic.getConResult("${OName}==我方"));
        Assert.False(StringToLogic.getConResult("${OName}>1"));
        Assert.False(StringToLogic.getConResult("abc"));
    }

    private static void SetBattle(string oType, string eType)
    {
        // Both sides get attack and defence 10, the enemy HP 20 of 20, this side HP 10, and both
        // clearance values 0. Each attack test then starts from the same stats, with only the two
        // types chosen.
        foreach (var (name, value) in new[] { ("OTypePreCal", oType), ("OType", oType), ("ETypePreCal", eType), ("EType", eType), ("OStrAtkPreCal", "10"), ("OStrDenPreCal", "10"),
                     ("EStrAtkPreCal", "10"), ("EStrDenPreCal", "10"), ("EStrHpUpLmtPreCal", "20"), ("EStrHp", "20"), ("OStrHp", "10"), ("CleStrPro", "0"), ("CleSanPro", "0") })
        {
            StoryInfo.setValue(name, value);
        }
    }

    [Fact]
    public void AttackDamagesBothSidesByTheResistanceTable()
    {
        Game.Start();
        EventManager.Inst.initAndChangeStory("WaterManor");
        SetBattle("0", "1");
        // Types 0 against 1: the enemy loses 7.5 (20 → 12.5, with the pre-calculated HP set to
        // match), this side loses 2.5 (10 → 7.5), and strength clearance gains 37.5.
        StringToOperation.executeEffect("#AtkToBoth(0,0)");
        Assert.Equal("12.5", Story("EStrHp"));
        Assert.Equal("37.5", Story("CleStrPro"));
        Assert.Equal("7.5", Story("OStrHp"));
        Assert.Equal("12.5", Story("EStrHpPreCal"));
        Assert.Equal("0", Story("CleSanPro"));
        Assert.Equal("2001", EventManager.Inst.curEventId);
    }

    [Fact]
    public void ClearanceDoesNotJumpWithoutAnEndEvent()
    {
        Game.Start();
        EventManager.Inst.initAndChangeStory("WaterManor");
        SetBattle("2", "2");
        StoryInfo.setValue("CleStrPro", "80");
        // With cleEndEvtId at −1, clearance passes 100 (80 + 25 = 105) and the event stays 2001.
        EventManager.Inst.cleEndEvtId = "-1";
        new AtkToBoth().executeEffect(new List<string>(), new List<string> { "0", "1" });
        Assert.Equal("105", Story("CleStrPro"));
        Assert.Equal("2001", EventManager.Inst.curEventId);
    }

    [Fact]
    public void RegisteredAttackEntriesApplyForTheirRodsWhileTheirConditionHolds()
    {
        Game.Start();
        EventManager.Inst.initAndChangeStory("WaterManor");
        SetBattle("2", "2");
        // The pre-attack entry's condition holds and it adds WM_Y5 for 2 attacks. The post-attack
        // entry's condition is false, so its text never shows. The hand-run entry has no text id
        // and carries OTypeVar=1; OType ends as 1.
        StringToOperation.executeEffect("#RegPreAtk(1>0,OStrAtk,WM_Y5,2)");
        StringToOperation.executeEffect("#RegPostAtk(0>1,OSanAtk,WM_Y6,1)");
        new RegPreAtk().executeEffect(new List<string>(), new List<string> { "1>0", "OTypeVar=1", "", "1" });
        string d2 = JsonRelatedManager.Inst.getAString("WM_D2");
        string y5 = JsonRelatedManager.Inst.getAString("WM_Y5");
        var shown = new List<string>();
        for (int i = 0; i < 3; i++)
        {
            StringToOperation.executeEffect("#AtkToBoth(2,2)");
            // Moving to event 2002 fills willShowDesc. Over three rounds WM_Y5 appears in the
            // first two only, matching its count of 2.
            EventManager.Inst.gotoSpfEvtWithOutCurEvt("2002");
            shown.Add(EventManager.Inst.willShowDesc);
        }
        Assert.Equal(new List<string> { y5 + "\n" + d2, y5 + "\n" + d2, d2 }, shown);
        Assert.Equal("1", Story("OType"));
    }

    [Fact]
    public void InitValuesComeInPairsAndEachHiddenValueHides()
    {
        Game.Start();
        // Arguments pair a name with its text id. untEvt4 has no pair and is still recorded, but
        // as hidden.
        new InitValue().executeEffect(new List<string>(), new List<string> { "untEvt2", "SH_V1", "GloCtl3", "SH_V2", "untEvt4" });
        Assert.Equal("true", Story("isUntEvt2Show"));
        Assert.Equal(JsonRelatedManager.Inst.getAString("SH_V1"), Story("untEvt2ShowText"));
        Assert.Equal("true", Story("isGloCtl3Show"));
        Assert.Equal("false", Story("isUntEvt4Show"));
        new HidenValue().executeEffect(new List<string>(), new List<string> { "untEvt2", "GloCtl3" });
        Assert.Equal("false", Story("isUntEvt2Show"));
        Assert.Equal("false", Story("isGloCtl3Show"));
    }

    [Fact]
    public void ListsAreCopiedOutOfTheValue()
    {
        Game.Start();
        var gameInfo = Game.Value(ValueDataEnum.GameInfo);
        // Adding to the list that getValue returns leaves the stored list as it was.
        gameInfo.setValue("props", new List<string> { "p" });
        gameInfo.getValue("props").multipleResult.Add("q");
        Assert.Equal(new List<string> { "p" }, gameInfo.getValue("props").multipleResult);
    }
}
