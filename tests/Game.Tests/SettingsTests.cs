/*
 * Exercises the settings window and the pop-ups opened around it: the music switch and its
 * persistence, the back buttons on a tip and on settings, the escape exit pop-up, the general
 * input-or-confirm pop-up and the A/B group picker. OpenSettings clicks the top bar button and
 * then runs frames so the window can finish opening. Pop-ups opened directly through
 * UIManager.inst.OnOpen also get a short run before their children are looked up.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class SettingsTests
{
    const string Settings = "UICanvas/Centre/_UISettings/_Tsfm_Window";
    const string Exit = "UICanvas/System/_UIExitPopWindow";
    const string Pop = "UICanvas/Top/_UICommonPopWindow/_Tsfm_Bg";

    static void OpenSettings()
    {
        Game.Click(Game.MainGame + "/_Tsfm_Top/Container/_Btn_Setting");
        Game.Run(0.5f);
    }

    [Fact]
    public void MusicSwitchedOffInTheSettingsStaysOffAfterANewStart()
    {
        Game.Boot();
        OpenSettings();
        Assert.Equal(ConfigManager.inst.GetLanguage("music"), Game.Find<Text>(Settings + "/Item2/_Text_Item2Name").text);
        // On a normal start the third row and the debug list stay hidden.
        Assert.False(Game.Find(Settings + "/_Tsfm_Item3").activeSelf);
        Assert.False(Game.Find(Settings + "/_GO_ScrollView_Debug").activeSelf);

        Game.Click(Settings + "/Item2/_Btn_Item2");
        Assert.True(Game.Find(Settings + "/Item2/_Btn_Item2/_Tsfm_Itme2Off").activeSelf);
        Assert.False(Game.Find(Settings + "/Item2/_Btn_Item2/_Tsfm_Itme2On").activeSelf);
        // Clicking the switch turns music off at once, before any frame runs.
        Assert.False(Voice.GetMusic());

        var printed = new StringWriter();
        TextWriter stdout = System.Console.Out;
        // The privacy button prints its link to the console. Standard output is swapped for a
        // writer during the click and restored before the assertion, so later output stays visible
        // even if the check fails.
        System.Console.SetOut(printed);
        Game.Click(Settings + "/_Tsfm_Item4/_Btn_Item4");
        System.Console.SetOut(stdout);
        Assert.Equal("https://www.publisher.example/privacy_policy.html", printed.ToString().Trim());

        Game.Click(Settings + "/_Btn_Back");
        Game.Run(0.5f);
        Assert.False(Game.Find("UICanvas/Centre/_UISettings").activeSelf);

        Game.Restart();
        // Music is read back from the save after the restart as still off.
        Assert.False(Voice.GetMusic());
        OpenSettings();
        Assert.True(Game.Find(Settings + "/Item2/_Btn_Item2/_Tsfm_Itme2Off").activeSelf);
        // The first row is still on, so only the music switch changed.
        Assert.True(Game.Find(Settings + "/Item1/_Btn_Item1/_Tsfm_Itme1On").activeSelf);
    }

    /// <summary> The tip opened as the main screen's offers open it, with a cancel callback. </summary>
    [Fact]
    public void BackOnATipReportsTheCancelAndAWindowOpenedAgainWhileClosingStaysOpen()
    {
        Game.Boot();
        int cancelled = 0;
        // The tip's empty title and button name are enough; only the cancel callback is counted.
        UIManager.inst.OnOpen(UIType.UICommonTips, UILayer.Centre, new UICommonTips.Info() { title = "", btnName = "", callBack_Cancel = () => cancelled++ });
        Game.Run(0.5f);
        Game.Click("UICanvas/Centre/_UICommonTips/_Tsfm_Window/_Btn_Back");
        Assert.Equal(1, cancelled);

        OpenSettings();
        // Settings is reopened right after Back, with no frames run for the close, and must stay
        // open.
        Game.Click(Settings + "/_Btn_Back");
        OpenSettings();
        Assert.True(Game.Find(Settings).activeInHierarchy);
    }

    [Fact]
    public void EscapeOpensTheExitPopUpOnTheSystemLayerAndCancelClosesIt()
    {
        Game.Boot();
        Player.PressKey(KeyCode.Escape);
        Game.Run(0.5f);
        Assert.True(Game.Find(Exit).activeSelf);
        Assert.Equal(ConfigManager.inst.GetLanguage("UIExitPopWindowContent"), Game.Find<Text>(Exit + "/_Tsfm_Window/_Text_Content").text);

        Game.Click(Exit + "/_Tsfm_Window/_Btn_Cancel");
        Game.Run(0.5f);
        Assert.False(Game.Find(Exit).activeSelf);
        // Cancel only closes the pop-up and never requests a quit.
        Assert.False(Player.QuitRequested);
    }

    [Fact]
    public void ExitInThePopUpQuitsThroughTheSdk()
    {
        Game.Boot();
        Player.PressKey(KeyCode.Escape);
        Game.Run(0.5f);
        Game.Click(Exit + "/_Tsfm_Window/_Btn_Exit");
        // Exit goes through the SDK's quit action, and the player records a quit request.
        Assert.Equal(WJUtils.Action_Void.AppQuit, WJUtils.LastAction);
        Assert.True(Player.QuitRequested);
    }

    /// <summary> Opened as the debug rows of the settings window open it: input, then confirm. </summary>
    [Fact]
    public void CommonPopWindowHandsBackTheInputOrTheChoice()
    {
        Game.Boot();
        object result = "none";
        // The callback writes whatever the pop-up hands back into result. result starts as a
        // string that no click returns, so each click's value can be checked.
        var info = new UICommonPopWindowInfo()
        {
            title = ConfigManager.inst.GetLanguage("AddCoinName"),
            message = "input",
            textBtnName_Ok = ConfigManager.inst.GetLanguage("31"),
            textBtnName_Cancel = ConfigManager.inst.GetLanguage("32"),
            callBack = new Handler((param) => result = param),
        };
        UIManager.inst.OnOpen(UIType.UICommonPopWindow, UILayer.Top, info);
        Game.Run(0.5f);
        Assert.Equal(info.title, Game.Find<Text>(Pop + "/_Text_Title").text);
        // A message of "input" shows an input field, and Ok hands back the field's text as a
        // string.
        Game.Find<InputField>(Pop + "/_GO_Input/_InputField_Content").text = "500";
        Game.Click(Pop + "/_Btn_Ok");
        Assert.Equal("500", result);
        Game.Run(0.5f);
        Assert.False(Game.Find("UICanvas/Top/_UICommonPopWindow").activeSelf);

        // Any other message hides the input, and the buttons hand back booleans instead. The same
        // info object is reused for every open.
        info.message = ConfigManager.inst.GetLanguage("30");
        UIManager.inst.OnOpen(UIType.UICommonPopWindow, UILayer.Top, info);
        Game.Run(0.5f);
        Assert.False(Game.Find(Pop + "/_GO_Input").activeSelf);
        Assert.Equal(info.message, Game.Find<Text>(Pop + "/_Text_message").text);
        Game.Click(Pop + "/_Btn_Cancel");
        // result holds boxed values, so false and true are compared as objects.
        Assert.Equal(false, result);
        // Cancel closed the pop-up, so it is opened again to test Ok.
        UIManager.inst.OnOpen(UIType.UICommonPopWindow, UILayer.Top, info);
        Game.Run(0.5f);
        Game.Click(Pop + "/_Btn_Ok");
        Assert.Equal(true, result);
    }

    /// <summary> Opened as the settings window's debug row opens it. </summary>
    [Fact]
    public void AbTestWindowSavesTheGroupItsToggleTurnsOn()
    {
        Game.Boot();
        UIManager.inst.OnOpen(UIType.UISettingAbTest, UILayer.Top, null);
        Game.Run(0.5f);
        Toggle[] toggles = Game.Find("UICanvas/Top/_UISettingAbTest/_Tsfm_Window/_Img_Bg/Scroll View/Viewport/_Tsfm_Content").GetComponentsInChildren<Toggle>();
        // The toggles list the groups A, B and C in that order, with A on by default.
        Assert.Equal(new[] { "A", "B", "C" }, toggles.Select(t => t.transform.Find("Label").GetComponent<Text>().text));
        Assert.Equal(new[] { true, false, false }, toggles.Select(t => t.isOn));

        // Turning on B's toggle saves that group, and AbTest reads it back after the restart.
        EventSystem.Click(toggles[1].gameObject);
        Game.Restart();
        Assert.Equal(ABTestType.B, AbTest.GetTestType);
    }
}
