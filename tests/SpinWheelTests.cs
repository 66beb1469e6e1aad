/*
 * Covers the spin wheel: spending a spin and the effect's lifetime. It also checks how the resting
 * angle maps to one of eight prizes and the popup and saves that follow, and that spins are
 * refused while the wheel turns or when none are left.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SpinWheelTests
{
    /// <summary>
    /// Unwritten keys read as 0, so after the store is cleared a prize's saved amount can be
    /// compared directly.
    /// </summary>
    static string Saved(string key) => PlayerPrefs.GetString(key, "0");

    [Fact]
    public void OneSpinSpendsASpinAndGrantsThePrizeOfTheRestingAngle()
    {
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("SPINS", 2);
        Play.Start();
        SpinWheelScript.instance.ClickSpinWheel();
        SpinWheelScript.instance.Spin();
        Assert.Equal("1", Saved("SPINS"));
        Engine.Frame();
        Assert.NotNull(Scenes.Find("SF_SpinWheel(Clone)"));

        Play.Frames(2000, () => SpinWheelScript.instance.RewardPopup.activeSelf);

        float angle = SpinWheelScript.instance.wheel.transform.localRotation.eulerAngles.z;
        // Each 45-degree slice is centred on its index. For example, 350 gives (372.5 % 360) / 45
        // = 0.27, which is prize 0, and 100 gives 2.72, which is prize 2.
        int prize = (int)((angle + 22.5f) % 360 / 45);
        Assert.Equal(prize, SpinWheelItemPopup.instance.RewardIndex);
        Assert.Equal(SpinWheelItem.Names[prize], SpinWheelItemPopup.instance.Name.text);
        Assert.Equal(SpinWheelItem.Descriptions[prize], SpinWheelItemPopup.instance.Desc.text);
        Assert.Equal(new[] { prize }, Enumerable.Range(0, 8).Where(i => SpinWheelItemPopup.instance.Icon[i].activeSelf));
        // Crystals and lootboxes each fill two slots, with different amounts.
        string[] keys = { "LOOTBOXES", "BADGES", "CRYSTALS", "POTION", "CRYSTALS", "SWORD", "LOOTBOXES", "CUPCAKE" };
        int[] amounts = { 4, 3, 100, 1, 1000, 1, 1, 1 };
        Assert.Equal(amounts[prize].ToString(), Saved(keys[prize]));
        Play.Frames(7);
        Assert.Null(Scenes.Find("SF_SpinWheel(Clone)"));
    }

    [Theory]
    [InlineData(350f, 0)]
    [InlineData(100f, 2)]
    [InlineData(337.5f, 0)]
    [InlineData(337.4f, 7)]
    [InlineData(22.4f, 0)]
    [InlineData(22.5f, 1)]
    public void RestingAngleMapsToTheSliceCentredOnIt(float angle, int prize)
    {
        PlayerPrefs.DeleteAll();
        Play.Start();
        SpinWheelScript.instance.wheel.transform.localRotation.eulerAngles = new Vector3(0f, 0f, angle);
        // A tiny rotation makes the next frame stop the wheel at the set angle. 337.5 reaches
        // exactly 360 and wraps to 0, while 337.4 gives 359.9 / 45, which is prize 7.
        SpinWheelScript.instance.rotation = 0.000001f;
        Engine.Frame();
        Assert.Equal(prize, SpinWheelItemPopup.instance.RewardIndex);
    }

    [Fact]
    public void OutOfSpinsShowsOnlyWhenNoSpinIsLeft()
    {
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("SPINS", 2);
        Play.Start();
        SpinWheelScript wheel = SpinWheelScript.instance;
        wheel.Spin();
        Engine.Frame();
        // This Spin comes while the wheel still turns, so it is ignored.
        wheel.Spin();
        Assert.False(wheel.OutOfSpins.activeSelf);
        Assert.Equal("1", wheel.amount.text);

        for (int spin = 0; spin < 2; spin++)
        {
            // The first pass spends the last spin; the second finds none and shows the notice.
            Play.Frames(2000, () => wheel.rotation == 0);
            wheel.Spin();
        }
        Assert.Equal("0", wheel.amount.text);
        Assert.True(wheel.OutOfSpins.activeSelf);
    }
}
