/*
 * Covers the shell around the game: the loading overlay, a tutorial step, the network notice,
 * camera touch controls, the first-boot save wipe and local reminders. Touches drives the camera
 * by handing Player a set of touches for each frame. Drag builds a one-finger gesture and Pinch a
 * two-finger gesture around the same screen point.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShellTests
{
    const string Loading = "UICanvas/Loading/_UILoading";
    const string Guide = "UICanvas/Guide/_UIGuide";

    /// <summary> A step of the tutorial with the tutorial switched on. </summary>
    class TriggeredGuide : GuideControl.GuideBase
    {
        public TriggeredGuide(ConfigGuide config) : base(config) { }
        /// <summary>
        /// Every step built from a config reports itself as triggered.
        /// </summary>
        public override bool IsTrigger => true;
    }

    static void Touches(int frames, System.Func<int, Touch[]> touches)
    {
        // Runs frames + 1 frames, with i from 0 to frames, so the touch function sees both the
        // start and the end position. A further 0.1 s lets the result settle.
        for (int i = 0; i <= frames; i++)
        {
            Player.SetTouches(touches(i));
            Player.Frame(Game.FrameTime);
        }
        Game.Run(0.1f);
    }

    static void Drag(float dx, float dy)
    {
        var start = new Vector2(540, 960);
        // One finger begins at the start point and moves in six equal steps. At i = 3 of
        // Drag(-300, 0) it is at (390, 960).
        Touches(6, i => new[] { new Touch { position = start + new Vector2(dx, dy) * (i / 6f), phase = i == 0 ? TouchPhase.Began : TouchPhase.Moved } });
    }

    static void Pinch(float factor)
    {
        var centre = new Vector2(540, 960);
        Touches(6, i =>
        {
            // Two fingers sit on either side of the centre, and their half-distance grows from 100
            // to 100 × factor: 120 for a factor of 1.2, 300 for 3.
            var half = new Vector2(100 * (1 + (factor - 1) * i / 6f), 0);
            TouchPhase phase = i == 0 ? TouchPhase.Began : TouchPhase.Moved;
            return new[] { new Touch { position = centre - half, phase = phase }, new Touch { fingerId = 1, position = centre + half, phase = phase } };
        });
    }

    [Fact]
    public void LoadingFadesInFillsClosesTheWorldMapFadesOutAndRunsItsAction()
    {
        Game.Boot();
        UIManager.inst.OnOpen(UIType.UIWorldMap, UILayer.Centre);
        Assert.True(Game.Find("UICanvas/Centre/_UIWorldMap").activeSelf);
        int played = 0;
        UIManager.inst.OnOpen(UIType.UILoading, UILayer.Loading, null);
        ((UILoading)UIManager.inst.GetUIBase(UIType.UILoading)).PlayAdsInterstitial = () => played++;
        Game.Run(0.25f);
        // A quarter second in, the fade-in is only part way, so alpha is checked in a range rather
        // than as an exact value.
        Assert.InRange(Game.Find<CanvasGroup>(Loading).alpha, 0.3f, 0.7f);
        Game.Run(0.75f);
        Assert.False(Game.Find("UICanvas/Centre/_UIWorldMap").activeSelf);
        Assert.InRange(Game.Find<Image>(Loading + "/Pop/_Rect_Parent/_Img_bg").fillAmount, 0.3f, 0.7f);
        Game.Run(0.75f);
        // By 1.75 s the interstitial has run once while the overlay still shows; the overlay
        // closes within the next half second.
        Assert.Equal(1, played);
        Assert.True(Game.Find(Loading).activeSelf);
        Game.Run(0.5f);
        Assert.False(Game.Find(Loading).activeSelf);
    }

    [Fact]
    public void AGuideStepOpensTheOverlayWithItsMaskAndTextAndGoesOnWithTheClick()
    {
        Game.Boot();
        Game.Click(Game.MainGame + "/_Tsfm_Top/Container/_Btn_Setting");
        new TriggeredGuide(ConfigGuide.Tem("ABTest1181_Guide", 1)).OnActive();
        Game.Run(0.5f);
        // After the step activates, the settings window is not showing and the guide mask is.
        Assert.False(Game.Find("UICanvas/Centre/_UISettings").activeSelf);
        Assert.True(Game.Find(Guide + "/_Img_Bg").activeInHierarchy);
        Assert.Equal(ConfigManager.inst.GetLanguage("GuideIndex10"), Game.Find<Text>(Guide + "/_GO_NarrateContetn/_Img_NarrateContetnBg/_Text_NarrateContetn").text);

        Game.Click(Guide + "/_Btn_OnClick");
        Game.Run(0.5f);
        Assert.False(Game.Find(Guide).activeSelf);
    }

    [Fact]
    public void TheNetworkNoticeShowsItsMessage()
    {
        Game.Boot();
        UIManager.inst.OnOpen(UIType.UINetworkNotReachable, UILayer.NetworkNotReachable);
        Game.Run(0.1f);
        Assert.True(Game.Find("UICanvas/NetworkNotReachable/_UINetworkNotReachable").activeSelf);
        Assert.Equal(ConfigManager.inst.GetLanguage("NetworkNotReachable"),
            Game.Find<Text>("UICanvas/NetworkNotReachable/_UINetworkNotReachable/Pop/bg/_Text_Message").text);
    }

    [Fact]
    public void TheCameraPansAndZoomsWithinItsLimitsOnlyOnTheMainScreen()
    {
        Game.Boot();
        Transform camera = Game.Find("GameCamera(Clone)/GameObject/Camera").transform;
        Drag(-300, 0);
        // A 300-pixel drag moves the camera by 300 × 7 / 1920 × 2 ≈ 2.19 on x.
        Assert.Equal(300 * 7f / 1920 * 2, camera.position.x, 3);
        Pinch(1.2f);
        // A small pinch changes the size by one frame's step, 7 − 40 × 0.5 × FrameTime.
        Assert.Equal(7 - 40 * 0.5f * Game.FrameTime, camera.GetComponent<Camera>().orthographicSize, 3);
        Pinch(3);
        // Large pinches clamp the size to 6 and 8, and a huge drag clamps the position to (3, 10,
        // −16).
        Assert.Equal(6, camera.GetComponent<Camera>().orthographicSize);
        Pinch(0.1f);
        Assert.Equal(8, camera.GetComponent<Camera>().orthographicSize);
        Drag(-30000, 30000);
        Assert.Equal(new Vector3(3, 10, -16), camera.position);

        Game.Click(Game.MainGame + "/_Tsfm_Top/Container/_Btn_Setting");
        // With the settings window open, drags no longer move the camera, so x stays at the
        // clamped 3.
        Drag(3000, 0);
        Assert.Equal(3, camera.position.x);
    }

    [Fact]
    public void TheBootWipesTheSaveOfAnEarlierInstallOnce()
    {
        Game.Boot();
        GameManager.inst.CurSettingBgSound = false;
        // Setting the install flag and deleting the first-in key makes the next boot wipe the
        // save, which turns music back on while the install flag survives.
        PlayerPrefs.SetInt("_MT_INSTALL", 1);
        PlayerPrefs.DeleteKey("FirstIn_Destroy_1.1.9.2");
        Game.Restart();
        Assert.True(Voice.GetMusic());
        Assert.True(PlayerPrefs.HasKey("_MT_INSTALL"));

        GameManager.inst.CurSettingBgSound = false;
        Game.Restart();
        // The wipe does not repeat on the following boot, so music stays off.
        Assert.False(Voice.GetMusic());
    }

    [Fact]
    public void LosingFocusSchedulesTheThreeRemindersAndRegainingItClearsThem()
    {
        Game.Boot();
        Assert.Empty(WJUtils.LocalNotifications);
        Player.SendFocus(false);
        // Two focus losses in a row still leave exactly three reminders.
        Player.SendFocus(false);
        Assert.Equal(new[] { MessageTemplate.Tem("notify:nextday").Text, MessageTemplate.Tem("notify:thirdday").Text, MessageTemplate.Tem("notify:fourthday").Text },
            WJUtils.LocalNotifications);
        Player.SendFocus(true);
        Assert.Empty(WJUtils.LocalNotifications);
    }
}
