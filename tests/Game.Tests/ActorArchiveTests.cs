/*
 * Boots the game and opens the actor archive panel, then checks that it shows one row per visitor
 * type with the first row's name and level. It also checks that reopening the panel after an
 * upgrade refreshes the level text, and that tapping a row's button opens the single-show panel
 * for that visitor.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class ActorArchiveTests
{
    const string Archive = "UICanvas/Centre/_UIActorArchive";
    const string Single = "UICanvas/Centre/_UIActorSingleShow";

    [Fact]
    public void TheArchiveListsTheVisitorTypesWithNameAndLevelFreshOnEachOpenAndARowOpensItsVisitor()
    {
        Game.Boot();
        var visitors = ConsumerManager.inst.GetControlAttributes.ToList();
        UIManager.inst.OnOpen(UIType.UIActorArchive, UILayer.Centre);
        Game.Run(0.5f);

        Transform rows = Game.Find(Archive + "/_Tsfm_Centre/_ScrollRect_CardDatas/Viewport/_Tsfm_Content").transform;
        Assert.Equal(visitors.Count, rows.childCount);
        Assert.Equal("City boy", rows.GetChild(0).Find("_Tsfm_Top/_Text_Name").GetComponent<Text>().text);
        Text level = rows.GetChild(0).Find("_Tsfm_Top/_GO_Level/_Text_Level").GetComponent<Text>();
        Assert.Equal(visitors[0].GetLevel.ToString(), level.text);

        Game.Click(Archive + "/_Tsfm_Top/_Btn_Close");
        Assert.False(Game.Find(Archive).activeSelf);
        visitors[0].Upgrade(visitors[0].GetLevel + 1);
        UIManager.inst.OnOpen(UIType.UIActorArchive, UILayer.Centre);
        // The level variable still points at the Text found before closing, and no frames run
        // after OnOpen, so this passes only if opening the panel updates that row in place at
        // once.
        Assert.Equal(visitors[0].GetLevel.ToString(), level.text);

        // A row's tap opens the single view of its visitor.
        Assert.True(EventSystem.Click(rows.GetChild(1).Find("_Btn_OnClick").gameObject));
        Game.Run(0.5f);
        Assert.Equal(visitors[1].GetName, Game.Find<Text>(Single + "/_Tsfm_Centre/Top/_Text_ActorName").text);
        Game.Click(Single + "/_Tsfm_Top/_Btn_Close");
        Assert.False(Game.Find(Single).activeSelf);
    }
}
