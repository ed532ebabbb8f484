using System;
using System.IO;
using DistortionMission;
using LorreVia.ScreenView;
using LorreVia.UFlux;
using LorreVia.UFlux.Collections;
using LorreVia.UFlux.View.Props;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ProbeState : APropsBase
{
    [ComponentValueBind("desc", typeof(Text), "text")]
    public string desc = "";
    [ComponentValueBind("purifySlider", typeof(Slider), "value")]
    public float purify;
    [ComponentValueBind("purifyButton", typeof(Button), "onClick")]
    public Action purifyAction;
    [ComponentValueBind("ScrollView", typeof(ScrollRectAdaptor), "ContentMap")]
    public PropsList<ProcessItem> rows = new PropsList<ProcessItem>();
}

/// <summary>A window of the test's own on the purify window's prefab.</summary>
public class ProbeWindow : AWindow<ProbeState>
{
    [TransformPath("time")]
    public Text time;
    public float sliderSeen = -1;
    public int closeClicks;

    public ProbeWindow() : base("Prefabs/Window/Hall/PurifyWindow") { }

    [SliderOnChange("purifySlider")]
    private void onSlider(float value) => sliderSeen = value;

    [ButtonOnclick("closeButton")]
    private void onClose() => closeClicks++;
}

public class FrameworkTests
{
    [Fact]
    public void WindowBindingsAndCommitPropsReachTheirControls()
    {
        Game.Start();
        var png = new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G', 13, 10, 26, 10, 0, 0, 0, 13, (byte)'I', (byte)'H', (byte)'D', (byte)'R', 0, 0, 0, 4, 0, 0, 0, 2 };
        Directory.CreateDirectory(Path.Combine(Resources.root, "Test"));
        File.WriteAllBytes(Path.Combine(Resources.root, "Test", "probe.png"), png);
        var window = new ProbeWindow();
        window.Load();
        window.Transform.SetParent(Game.UIRoot, false);
        window.Open();
        bool acted = false;
        window.Props.desc = "hello";
        window.Props.purify = 0.25f;
        window.Props.purifyAction = () => acted = true;
        var first = new ProcessItem { ComponentType = typeof(Component_ProcessItem), storyText = "one", process = 0.5f };
        window.Props.rows.Add(first);
        window.Props.rows.Add(new ProcessItem { ComponentType = typeof(Component_ProcessItem), storyText = "two" });
        window.CommitProps();

        Assert.Equal("hello", Game.Text("PurifyWindow/desc"));
        Assert.Equal(0.25f, Game.Find<Slider>("PurifyWindow/purifySlider").value);
        Assert.Equal(0.25f, window.sliderSeen);
        Game.Click("PurifyWindow/purifyButton");
        Assert.True(acted);
        Game.Click("PurifyWindow/closeButton");
        Assert.Equal(1, window.closeClicks);
        Assert.NotNull(window.time);
        Assert.Equal(2, Game.Count<Slider>("PurifyWindow/ScrollView/Viewport/Content/processItem/process"));
        Assert.Equal("two", Game.Text("PurifyWindow/ScrollView/Viewport/Content/processItem/storyText", 2));

        first.storyText = "one again";
        window.Props.rows.Clear();
        window.Props.rows.Add(first);
        window.Props.rows.SetChangedData(first);
        window.CommitProps();
        Assert.Equal(1, Game.Count<Text>("PurifyWindow/ScrollView/Viewport/Content/processItem/storyText"));
        Assert.Equal("one again", Game.Text("PurifyWindow/ScrollView/Viewport/Content/processItem/storyText"));
        window.Destroy();
        Assert.False(Game.Shown("PurifyWindow/desc"));

        var story = new AWindow<StoryWindowState>("Prefabs/Window/Story/StoryWindow");
        story.Load();
        story.Props.bg = "Test/probe";
        story.CommitProps();
        Assert.Equal(4, story.Transform.Find("bg").GetComponent<Image>().overrideSprite.texture.width);
        story.Destroy();
    }

    [Fact]
    public void MessageGoesToTheListenerOfItsType()
    {
        Game.ToLogin();
        UIManager.Inst.SendMessage(WindowEnum.GeneralDialogWindow, new GeneralWindowMessage("hi"));
        Assert.Equal("hi", Game.Text("GeneralDialogWindow/content"));
        UIManager.Inst.SendMessage(WindowEnum.GeneralDialogWindow, new HallMessage(true, true));
        Assert.Equal("hi", Game.Text("GeneralDialogWindow/content"));
        Game.CloseDialogs();
    }

    [Fact]
    public void NavigationExitsTheCurrentScreenViewAndInitsTheTarget()
    {
        Game.LoginToHall();
        Assert.Null(UIManager.Inst.GetWindow(WindowEnum.LoginWindow));
        Assert.True(GameObject.Find("BGM1").GetComponent<AudioSource>().isPlaying);
        ScreenViewManager.Inst.MainLayer.BeginNavTo(ScreenViewEnum.Login);
        Assert.Null(UIManager.Inst.GetWindow(WindowEnum.HallMainWindow));
        Assert.False(GameObject.Find("BGM1").GetComponent<AudioSource>().isPlaying);
        Assert.True(Game.Shown("UILoginWindow/startButton"));
        Assert.IsType<ScreenView_Login>(ScreenViewManager.Inst.MainLayer.Current);
    }

    [Fact]
    public void ManagersFindRegisteredClassesAndMissOthers()
    {
        Game.Start();
        Assert.Equal(typeof(LOGIN1), AudioManager.Inst.GetClassData("LOGIN1").Type);
        Assert.Null(AudioManager.Inst.GetClassData("NOPE"));
        Assert.Null(UIManager.Inst.GetClassData(999));
        Assert.Equal(typeof(AtkToBoth), EventManager.Inst.GetClassData((int)EventEffectEnum.AtkToBoth).Type);
        Assert.Null(ApiModelManager.Inst.getApiInst<HallApiModel>(0));
        Assert.Same(ApiModelManager.Inst.getApiInst<HallApiModel>(1), ApiModelManager.Inst.getApiInst<HallApiModel>(1));
        AudioManager.Inst.playAudio("NOPE");
        Assert.Contains("[Error] 无此音频：NOPE", Game.Log);
        UIManager.Inst.ShowWindow(WindowEnum.HallStoreWindow);
        Assert.Null(UIManager.Inst.GetWindow(WindowEnum.HallStoreWindow));
    }

    [Fact]
    public void CoroutineResumesAfterItsWaitAndAfterTheReply()
    {
        Game.Start();
        bool ran = false;
        UnityUtils.UIInvokeUtil(() => ran = true, 2f);
        Game.Step(1.9f);
        Assert.False(ran);
        Game.Step(0.2f);
        Assert.True(ran);

        string reply = null;
        BasicPromise.Get(PathTools.SvrPath + "role/login?id=none&pass=", r => reply = r, e => reply = e);
        Assert.Null(reply);
        Game.WaitFor(() => reply != null);
        Assert.Equal("{\"data\":\"false\"}", reply);
    }

    [Fact]
    public void RectSizeFollowsOffsetChanges()
    {
        var go = new GameObject("rect", typeof(RectTransform));
        var rect = (RectTransform)go.transform;
        rect.SetParent(Game.UIRoot);
        rect.anchoredPosition = new Vector2(10, 20);
        UiUtils.setSize(rect, new Vector2(300, 200));
        Assert.Equal(300, rect.rect.width);
        Assert.Equal(200, rect.rect.height);
        Assert.Equal(10, rect.anchoredPosition.x);

        rect.anchorMin = new Vector2(0, 0);
        rect.anchorMax = new Vector2(1, 1);
        rect.pivot = new Vector2(0, 1);
        var topLeft = new Vector2(rect.offsetMin.x, rect.offsetMax.y);
        UiUtils.setSize(rect, new Vector2(960, 540));
        Assert.Equal(960, rect.rect.width);
        Assert.Equal(540, rect.rect.height);
        Assert.Equal(-960, rect.sizeDelta.x);
        Assert.Equal(topLeft.x, rect.offsetMin.x);
        Assert.Equal(topLeft.y, rect.offsetMax.y);
        UnityEngine.Object.Destroy(go);
    }
}
