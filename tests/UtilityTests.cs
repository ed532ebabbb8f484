/*
 * Exercises the game's utility classes through a Game harness. Game.Start prepares the scene, Step
 * advances time, WaitFor polls until a condition holds, and Find, Text and Click look up UI
 * objects by path and optional index. Four of the seven tests call Game.Start first. The AES and
 * random tests work without it, and the sizing test only needs Game.UIRoot.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading;
using cn.sharesdk.unity3d;
using DistortionMission;
using LorreVia.Hotfix.Adaptor;
using LorreVia.Hotfix.Reflection;
using LorreVia.UFlux.View.Props;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class UtilityTests
{
    [Fact]
    public void ComponentRowsAreBuiltFromThePropsListInTheirLayouts()
    {
        // The window is loaded, parented under the UI root without keeping its world position, and
        // only then opened; the test keeps this order.
        Game.Start();
        var window = new RowsWindow();
        window.Load();
        window.Transform.SetParent(Game.UIRoot, false);
        window.Open();
        int clicks = 0;
        // One FriendItem row is added per enum value. Every row's left button adds 1 to the same
        // counter.
        foreach (FriendItemTypeEnum type in Enum.GetValues(typeof(FriendItemTypeEnum)))
        {
            window.Props.rows.Add(new FriendItem { ComponentType = typeof(Component_FriendItem), type = (int)type, width = 1000, height = 100, neekName = type.ToString(), leftButton = () => clicks++ });
        }
        // The button row adds 10, so the final count of 11 shows that exactly one friend left
        // button and one text button fired.
        window.Props.rows.Add(new ButtonTextItem { ComponentType = typeof(Component_ButtonTextItem), singleText = "go", fontSize = 30, buttonAction = () => clicks += 10 });
        window.Props.rows.Add(new sglDynValueItem { ComponentType = typeof(Component_sglDynValueItem), singleText = "value", fontSize = 20 });
        // Rows are only added to the props list above; CommitProps is called once, after all of
        // them.
        window.CommitProps();

        Assert.Equal("friend", Game.Text("friendItem/neekName", 1));
        Assert.Equal(60, Game.Find<RectTransform>("friendItem/headPortrait").rect.width);
        var rows = new List<Transform>();
        // Game.Find takes an index, so the first four friendItem rows are gathered for the
        // per-type visibility checks below.
        for (int i = 1; i <= 4; i++)
        {
            rows.Add(Game.Find<RectTransform>("friendItem", i));
        }
        // Each array entry matches a row. The fourth row hides its left button, while only the
        // third shows its right button.
        Assert.Equal(new[] { true, true, true, false }, rows.ConvertAll(r => r.Find("leftButton").gameObject.activeSelf).ToArray());
        Assert.Equal(new[] { false, false, true, false }, rows.ConvertAll(r => r.Find("rightButton").gameObject.activeSelf).ToArray());
        // The second row's left button is expected to be 200 wide and the third's only 100, where
        // the right button also shows.
        Assert.Equal(200, ((RectTransform)rows[1].Find("leftButton")).rect.width);
        Assert.Equal(100, ((RectTransform)rows[2].Find("leftButton")).rect.width);
        Game.Click("friendItem/leftButton", 1);
        Assert.Equal(30, Game.Find<Text>("buttonTextItem/Text").fontSize);
        Game.Click("buttonTextItem");
        Assert.Equal(11, clicks);
        Assert.Equal("value", Game.Text("sglDynValueItem"));
        Assert.Equal(20, Game.Find<Text>("sglDynValueItem").fontSize);
        window.Destroy();
    }

    [Fact]
    public void AesRoundTripsAndHidesThePlainText()
    {
        // Besides the round trip, the cipher text must not contain the plain key name.
        string cipher = AESUtils.Encrypt("{\"userid\":\"1\"}");
        Assert.DoesNotContain("userid", cipher);
        Assert.Equal("{\"userid\":\"1\"}", AESUtils.Decrypt(cipher));
        // Empty input is expected to throw, not to return an empty cipher.
        Assert.Throws<ArgumentNullException>(() => AESUtils.Encrypt(""));
    }

    [Fact]
    public void RandomToolsStayInRangeAndFollowTheWeights()
    {
        // The loop repeats because the results are random. With weights 0, 5 and 0, only "b" can
        // be chosen, and getRandomInt(0, 4) must stay within 0 to 3.
        for (int i = 0; i < 50; i++)
        {
            Assert.Equal("b", RandomTools.getRandomEventIdByWeight(new List<string> { "a", "b", "c" }, new List<string> { "0", "5", "0" }));
            Assert.InRange(RandomTools.getRandomInt(0, 4), 0, 3);
            Assert.InRange(RandomTools.NextDouble(new System.Random(i), 2, 6), 2, 6);
        }
        // A proportion of 0 must never pass and a proportion of 1 must always pass.
        Assert.False(RandomTools.decideWhetherByProportion(0));
        Assert.True(RandomTools.decideWhetherByProportion(1));
        Assert.Contains(RandomTools.getRandomPropertyValue("countryName", ""), new[] { "0", "1", "2", "3", "4" });
        // Only "countryName" has candidate values; an unknown property yields null.
        Assert.Null(RandomTools.getRandomPropertyValue("other", ""));
        Assert.StartsWith("20000", RandomTools.getRandomCountryName());
        Assert.Equal("x", RandomTools.getRandomAdObject(new List<string> { "x" }));
    }

    [Fact]
    public void AudioTimerRepeatsUntilStoppedAndAudioManagerPlaysStopsAndMixes()
    {
        Game.Start();
        int calls = 0;
        // The action runs once at once, which gives 1, and again after each 5 seconds of stepped
        // time, which gives 2.
        UnityUtils.AudioInvokeUtil(() => calls++, 5f);
        Assert.Equal(1, calls);
        Game.Step(5f);
        Assert.Equal(2, calls);
        UnityUtils.stopAudioInvoke();
        // After stopAudioInvoke, 10 more seconds bring no further calls.
        Game.Step(10f);
        Assert.Equal(2, calls);

        AudioManager.Inst.playAudio("SDRUM1");
        // The played clip is found as a scene object under its own name, and its source is routed
        // to the BGM group.
        var source = GameObject.Find("SDRUM1").GetComponent<AudioSource>();
        Assert.True(source.isPlaying);
        Assert.Equal("BGM", source.outputAudioMixerGroup.name);
        AudioManager.Inst.stopAudio("SDRUM1");
        Assert.False(source.isPlaying);
        // setMixer writes the exposed "SFX" parameter, and the test reads it back from the mixer.
        AudioManager.Inst.setMixer("SFX", -12);
        AudioManager.Inst.mixer.GetFloat("SFX", out float sfx);
        Assert.Equal(-12, sfx);
        // An unknown clip name is logged as an error rather than thrown.
        AudioManager.Inst.playAudio("NOPE");
        Assert.Contains("[Error] 无此音频：NOPE", Game.Log);
    }

    [Fact]
    public void PromisePostRejectsWithoutServerAndGetPicLoadsAPicture()
    {
        Game.Start();
        string rejected = null;
        // Nothing listens on loopback port 1, so Post reaches the reject callback with a
        // refused-connection message.
        BasicPromise.Post("http://127.0.0.1:1/user/login", "{}", r => { }, e => rejected = e);
        Game.WaitFor(() => rejected != null);
        Assert.Contains("refused", rejected);

        // Binding to port 0 takes a free port. The probe is stopped so HttpListener can use that
        // port.
        var probe = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        string url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
        probe.Stop();
        var listener = new HttpListener();
        listener.Prefixes.Add(url);
        listener.Start();
        // The background thread answers exactly one request with the fixed bytes, then closes the
        // response.
        new Thread(() =>
        {
            var context = listener.GetContext();
            var png = new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G', 13, 10, 26, 10, 0, 0, 0, 13, (byte)'I', (byte)'H', (byte)'D', (byte)'R', 0, 0, 0, 8, 0, 0, 0, 6 };
            context.Response.OutputStream.Write(png, 0, png.Length);
            context.Response.Close();
        }).Start();
        Sprite sprite = null;
        BasicPromise.GetPic(url + "icon.png", s => sprite = s, e => { });
        Game.WaitFor(() => sprite != null);
        listener.Stop();
        // The sprite built from the served bytes is expected to be 8 wide.
        Assert.Equal(8, sprite.rect.width);
        string failed = null;
        // A malformed URL goes to the error callback; the success callback is never checked.
        BasicPromise.GetPic("not a url", s => { }, e => failed = e);
        Game.WaitFor(() => failed != null);
        Assert.StartsWith("文件下载失败", failed);
    }

    [Fact]
    public void DescAdaptorAttributeAndShareSdkHelpersWork()
    {
        Game.Start();
        var desc = new BasicDesc();
        // Two arguments, here 1 and 7, both select the inner description list, while one argument
        // selects the pre list.
        desc.getDescGen(5, 1);
        Assert.Same(DescGenManager.Inst.eventInnerDescList, desc.curDescQueue);
        desc.getDescGen(5, 7);
        Assert.Same(DescGenManager.Inst.eventInnerDescList, desc.curDescQueue);
        desc.getDescGen(5);
        Assert.Same(DescGenManager.Inst.eventPreDescList, desc.curDescQueue);

        string seen = "unset";
        Action<string> action = s => seen = s;
        var adaptor = new ActionAdaptor<string>(action);
        adaptor.Invoke("x");
        Assert.Equal("x", seen);
        // A null argument is passed through to the wrapped action unchanged.
        adaptor.Invoke(null);
        Assert.Null(seen);
        // The adaptor counts as equal to the delegate it wraps.
        Assert.True(adaptor.Equals(action));

        Assert.Equal("SFX", typeof(SURE1).GetAttributeInILRuntime<BaseAudioAttribute>().groupName);
        // A type without the attribute yields null rather than throwing.
        Assert.Null(typeof(UtilityTests).GetAttributeInILRuntime<BaseAudioAttribute>());

        var share = new ShareSDKUtils();
        share.InitSDK();
        string user = null;
        share.authorityAndGetUserInfo(1, u => user = u);
        // The user is reset after authorization so that the assertion below sees only what the
        // cancel handler does.
        user = null;
        share.OnGetUserInfoResultHandler(1, ResponseState.Cancel, PlatformType.QQ, null);
        Assert.Null(user);
    }

    [Fact]
    public void SetSizeResizesAroundThePivot()
    {
        var go = new GameObject("rect", typeof(RectTransform));
        var rect = (RectTransform)go.transform;
        rect.SetParent(Game.UIRoot);
        rect.anchoredPosition = new Vector2(10, 20);
        // With the default anchors, setSize changes width and height but keeps anchoredPosition.x
        // at 10.
        UiUtils.setSize(rect, new Vector2(300, 200));
        Assert.Equal(300, rect.rect.width);
        Assert.Equal(200, rect.rect.height);
        Assert.Equal(10, rect.anchoredPosition.x);

        // With stretched anchors and a top-left pivot, setSize must still produce the exact
        // requested size.
        rect.anchorMin = new Vector2(0, 0);
        rect.anchorMax = new Vector2(1, 1);
        rect.pivot = new Vector2(0, 1);
        UiUtils.setSize(rect, new Vector2(960, 540));
        Assert.Equal(960, rect.rect.width);
        Assert.Equal(540, rect.rect.height);
        UnityEngine.Object.Destroy(go);
    }
}
