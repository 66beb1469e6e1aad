/*
 * Exercises the menu screens through the live scene tree: the present window, the item screen's
 * counts, locks and details, buying and choosing skins, and Facebook start-up. Each test clears
 * PlayerPrefs, seeds only the keys it needs and starts the game. It then reads texts and active
 * flags looked up by object name.
 */
using System.Linq;
using Facebook.Unity;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    static string Text(string name) => Scenes.Find(name).GetComponent<Text>().text;

    [Fact]
    public void PresentShowsTheDrawnItemAndRaisesItsCount()
    {
        PlayerPrefs.DeleteAll();
        // Seeding the size count at 4 lets the count check tell the drawn item's raise apart from
        // the saved base.
        PlayerPrefs.SetString("SIZE COUNT", "4");
        Play.Start();
        LootBoxItem presents = LootBoxItem.instance;
        presents.SetLootBoxWindow();

        // Exactly one of the 17 icons must be lit, and it identifies the drawn item.
        int[] shown = Enumerable.Range(0, 17).Where(i => presents.itemIcons[i].activeSelf).ToArray();
        Assert.Single(shown);
        int item = shown[0];
        Assert.Equal(LootBoxItem.itemName[item], presents.LootBoxWindow_ItemName.text);
        Assert.Equal(LootBoxItem.itemDescription[item], presents.LootBoxWindow_ItemDesc.text);
        Assert.Equal("Size +5", LootBoxItem.itemName[9]);
        // Four spawned clones sit in the window right after the draw and are removed over the
        // following frames.
        Assert.Equal(4, presents.LootBoxWindow.GetComponentsInChildren<Transform>().Count(t => t.gameObject.name.EndsWith("(Clone)")));
        Scenes.Find("ItemScreen").SetActive(true);
        Scenes.Find("Skins").GetComponent<SkinManager>().Click();
        string[] counts = Enumerable.Range(0, 14).Select(i => Text("itemCount" + i)).ToArray();
        for (int i = 0; i < 14; i++)
        {
            // If item 9 was drawn, it rises from the seeded 4 to 5; any other drawn item goes from
            // 0 to 1, and every other slot keeps its starting value.
            Assert.Equal(i == item ? (i == 9 ? "5" : "1") : (i == 9 ? "4" : "0"), counts[i]);
        }
        // Indexes above 13 are badge prizes: drawing item 16 expects 3 badges, while any of the
        // first 14 items leaves the count at 0.
        Assert.Equal(item < 14 ? "0" : (item - 13).ToString(), Text("amountOfBadges"));

        // After 88 frames one clone is left, and 30 frames later there are none.
        Play.Frames(88);
        Assert.Single(presents.LootBoxWindow.GetComponentsInChildren<Transform>(), t => t.gameObject.name.EndsWith("(Clone)"));
        Play.Frames(30);
        Assert.DoesNotContain(presents.LootBoxWindow.GetComponentsInChildren<Transform>(), t => t.gameObject.name.EndsWith("(Clone)"));
    }

    [Fact]
    public void ItemDetailsShowTheSavedCountAndLevel()
    {
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetString("SNOWGLOBE COUNT", "2");
        Play.Start();
        Scenes.Find("ItemScreen").SetActive(true);
        Assert.Equal("2", Text("itemCount7"));
        // A non-zero count unlocks slot 7, while slot 6 has no saved count and stays locked.
        Assert.False(Scenes.Find("locks7").activeSelf);
        Assert.True(Scenes.Find("locks6").activeSelf);

        ItemDescriptionScript details = Scenes.Find("ItemScreen").GetComponent<ItemDescriptionScript>();
        details.ClickDescription(7);

        Assert.True(details.Description.activeSelf);
        Assert.Equal("Snowglobe ", details.Name.text);
        Assert.Equal("2", details.Quantity.text);
        Assert.Equal("When picked up spawns 6 snowmen", details.DescriptionMain.text);
        Assert.Equal("Chance: 0.63%", details.LevelDescription.text);
        // Only the matching icon among the 14 is lit.
        Assert.Equal(new[] { 7 }, Enumerable.Range(0, 14).Where(i => Scenes.Find("icons" + i).activeSelf));
    }

    [Fact]
    public void SkinIsBoughtOnlyWithEnoughBadges()
    {
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("BADGES", 30);
        Play.Start();
        SkinManager skins = SkinManager.instance;
        skins.Click();
        Assert.True(skins.window.activeSelf);
        Assert.Equal("30", skins.amountOfBadges.text);

        // Skin 2 costs 25 of the 30 badges. It is saved as owned, its buy button is hidden and a
        // particle effect is attached at its location.
        skins.BuySkin(2);
        Assert.Equal(1, PlayerPrefs.GetInt("SKIN2", 0));
        Assert.Equal("5", skins.amountOfBadges.text);
        Assert.False(skins.BuyButton2.activeSelf);
        Assert.NotNull(skins.Loc2.GetComponentsInChildren<ParticleSystem>().SingleOrDefault());

        // With only 5 badges, skin 3 is refused and neither the saves nor its button change.
        skins.BuySkin(3);
        Assert.Equal(0, PlayerPrefs.GetInt("SKIN3", 0));
        Assert.Equal(5, PlayerPrefs.GetInt("BADGES", 0));
        Assert.True(skins.BuyButton3.activeSelf);
    }

    [Fact]
    public void ChosenSkinIsTickedAndShownWithParticlesFromTheVelocity()
    {
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("SKININDEX", 2);
        Play.Start();
        SkinManager skins = SkinManager.instance;
        // A saved index of 2 ticks the ice comet toggle at start-up.
        Assert.True(skins.IceCometToggle.isOn);
        Assert.False(skins.NormalToggle.isOn);

        // When skins update, particle gravity and start speed are set from the shared velocity.
        MainScript.velocity = 0.8f;
        SkinManager.UpdateSkins();
        Assert.True(skins.Skin_IceComet.activeSelf);
        Assert.False(skins.Skin_Love.activeSelf);
        ParticleSystem particles = skins.Skin_IceComet.GetComponent<ParticleSystem>();
        Assert.Equal(-0.05f, particles.gravityModifier, 4);
        Assert.Equal(5f, particles.startSpeed, 4);

        skins.SelectSkin(5);
        Assert.Equal(5, PlayerPrefs.GetInt("SKININDEX", 0));
        SkinManager.HideAllSkins();
        Assert.False(skins.Skin_IceComet.activeSelf);
    }

    [Fact]
    public void MainSceneInitialisesFacebook()
    {
        // Clearing the flag first makes the assertion show that starting the main scene runs the
        // initialisation.
        FB.IsInitialized = false;
        PlayerPrefs.DeleteAll();
        Play.Start();
        Assert.True(FB.IsInitialized);
    }
}
