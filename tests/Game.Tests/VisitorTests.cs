/*
 * Follows visitors through chapter 1: the first visitor's bath, level-up and payment, the
 * tap-to-speed-up effect, queuing once both devices are taken, and payment size after a device
 * upgrade. At compares a visitor's x and z to a target within 0.15 units and ignores height. Tests
 * wait on scene state with Game.RunUntil rather than fixed times.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class VisitorTests
{
    const string Coin = Game.MainGame + "/_Tsfm_Top/Container/_GO_TopContainerMiddle/_Text_TopMiddleNumber";
    const string Level = Game.MainGame + "/_Tsfm_Top/Container/Right/_Btn_LevelUp/_Text_TopRight_LevelNumber";
    const string CoinPopup = "EffectManager/ConsumerEffects:1/TextMeshPro";
    const string Bath = "ChargesManager/device_1.2device_1.2";
    const string Floor = "chapter:1/chapter:1.1/Parent/BlackFloor";

    static bool At(string visitor, float x, float z)
    {
        Vector3 p = Game.Find(visitor).transform.position;
        return Mathf.Abs(p.x - x) < 0.15f && Mathf.Abs(p.z - z) < 0.15f;
    }

    [Fact]
    public void TheFirstVisitorUsesTheBathRaisesTheLevelPaysAndLeavesAndBothPersist()
    {
        Game.Boot();
        GameObject visitor = Game.Find("ConsumerManager/consumer:1");
        Assert.Equal("Lv.1", Game.Find<Text>(Level).text);

        Game.RunUntil(() => Game.Find(Bath + "/device_Baths(Clone)/Model/Effect").activeSelf, 10);
        // While the bath effect is on, the visitor's model stands at (−2, 0.3).
        Assert.True(At("ConsumerManager/consumer:1/Model", -2, 0.3f));
        // The visit's experience reaches level 2, which pays 500 on top of the 100 for opening the chapter.
        Game.RunUntil(() => Game.Find<Text>(Level).text == "Lv.2", 15);
        Assert.Equal("600", Game.Find<Text>(Coin).text);
        Game.RunUntil(() => Player.Find(CoinPopup) != null, 30);
        // The first payment is 11 coins; it shows in a popup and takes the coins from 600 to 611.
        Assert.Equal("11", Game.Find<TextMeshPro>(CoinPopup).text);
        Assert.Equal("611", Game.Find<Text>(Coin).text);
        // The visitor object is destroyed when it leaves, which makes Unity's implicit null check
        // true.
        Game.RunUntil(() => !visitor, 10);

        string coin = Game.Find<Text>(Coin).text;
        // Level and coin are compared with their values from before the restart to show both were
        // saved.
        Game.Restart();
        Assert.Equal("Lv.2", Game.Find<Text>(Level).text);
        Assert.Equal(coin, Game.Find<Text>(Coin).text);
    }

    [Fact]
    public void ThreeQuickTapsOnTheFloorSpeedUpUntilTheTapsStop()
    {
        Game.Boot();
        Animator visitor = Game.Find<Animator>("ConsumerManager/consumer:1/Model");
        Game.RunUntil(() => Game.Find(Bath + "/device_Baths(Clone)/Model/Effect").activeSelf, 10);
        float speed = visitor.speed;

        Game.Click(Floor);
        Game.Click(Floor);
        // Two taps are not enough; the third starts the effect.
        Assert.Null(Player.Find(Bath + "/effect_TouchSpeedUp(Clone)"));
        Game.Click(Floor);
        Assert.True(Game.Find(Bath + "/effect_TouchSpeedUp(Clone)").activeSelf);
        Assert.True(Game.Find(Bath + "/device_1.2").activeSelf);
        // The speed-up sets the animator speed to 3, and 3 seconds without taps return it to the
        // earlier speed.
        Assert.Equal(3, visitor.speed);

        Game.Run(3);
        Assert.False(Game.Find(Bath + "/effect_TouchSpeedUp(Clone)").activeSelf);
        Assert.False(Game.Find(Bath + "/device_1.2").activeSelf);
        Assert.Equal(speed, visitor.speed);
    }

    [Fact]
    public void WithBothDevicesBusyVisitorsQueueAndEachFreedDeviceGoesToTheFirstInLine()
    {
        Game.Boot();
        ChapterControl chapter = ChapterManager.inst.GetCurChapterControl;

        Assert.True(chapter.InstantiateConsumer());
        for (int i = 0; i < 3; i++)
        {
            Assert.True(chapter.InstantiateConsumer());
        }
        // Four spawn calls succeed and the fifth is refused.
        Assert.False(chapter.InstantiateConsumer());
        Game.Run(6);
        // Visitors 3, 4 and 5 stand in line at z = −4, at x = −1, −2 and −3 from front to back.
        Assert.True(At("ConsumerManager/consumer:3", -1, -4) && At("ConsumerManager/consumer:4", -2, -4) && At("ConsumerManager/consumer:5", -3, -4));

        // Both visitors on the devices leave on their own timers; the first two in line take their places.
        Game.RunUntil(() => At("ConsumerManager/consumer:3/Model", -2, 0.3f) && At("ConsumerManager/consumer:4/Model", 2, 0.3f), 40);
        // Visitor 5 moves up to the front place at x = −1.
        Assert.True(At("ConsumerManager/consumer:5", -1, -4));
    }

    [Fact]
    public void APaymentIsTheOutputTimesTheDeviceLevel()
    {
        Game.Boot();
        // After OnUpgradeDevice("chapter:1", 2) the payment is doubled: 11 × 2 = 22.
        Assert.True(ChargesManager.inst.OnUpgradeDevice("chapter:1", 2));

        Game.RunUntil(() => Player.Find(CoinPopup) != null, 40);
        Assert.Equal("22", Game.Find<TextMeshPro>(CoinPopup).text);
    }
}
