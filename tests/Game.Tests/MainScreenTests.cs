/*
 * Boots the game and checks the main screen it lands on. The main game root is active, the loading
 * overlay is gone, and the top bar and the create-player button show their starting values.
 */
using UnityEngine.UI;
using Xunit;

public class MainScreenTests
{
    [Fact]
    public void TheStartOpensTheMainScreenWithTheChapterCoinAndLevel()
    {
        Game.Boot();

        Assert.True(Game.Find(Game.MainGame).activeInHierarchy);
        Assert.False(Game.Find("UICanvas/Loading/_UILoading").activeInHierarchy);
        // The middle number is the chapter's coin, which is 100 on a fresh start; the left number
        // starts at 0.
        Assert.Equal("100", Game.Find<Text>(Game.MainGame + "/_Tsfm_Top/Container/_GO_TopContainerMiddle/_Text_TopMiddleNumber").text);
        Assert.Equal("0", Game.Find<Text>(Game.MainGame + "/_Tsfm_Top/Container/_GO_TopContainerLeft/_Text_TopLeftNumber").text);
        Assert.Equal("Lv.1", Game.Find<Text>(Game.MainGame + "/_Tsfm_Top/Container/Right/_Btn_LevelUp/_Text_TopRight_LevelNumber").text);
        Assert.Equal(ConfigManager.inst.GetLanguage("UINewGameBottomBtnName_Right2"),
            Game.Find<Text>(Game.MainGame + "/_Tsfm_Down/_Tsfm_CreatePlayer/_Btn_CreatePlayer/_Text_CreatePlayerBtnName").text);
    }
}
