/*
 * Plays runs through MainScript and EndGameScript. The tests cover starting with saved buffs,
 * ending with set figures, going home for spins or a review prompt, the extra life, pausing, and
 * the trail and combo effects frame by frame. Run figures are written straight into the static
 * counters and fields before EndGame, so the end screen and the saves can be checked exactly.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RunTests
{
    /// <summary>
    /// The empty default tells an unwritten key apart from a saved "0".
    /// </summary>
    static string Saved(string key) => PlayerPrefs.GetString(key, "");

    [Fact]
    public void RunUsesTheBuffsThenEndsWithItsFiguresAndAFreeSpin()
    {
        PlayerPrefs.DeleteAll();
        string[] buffs = { "POTION", "SWORD", "CUPCAKE" };
        foreach (string buff in buffs)
        {
            PlayerPrefs.SetString(buff, "1");
        }
        Play.Start();
        MainScript main = MainScript.instance;
        main.StartGame();
        Assert.False(main.MainMenu.activeSelf);
        Assert.True(SoundScript.instance.GameMusic.activeSelf);

        // After 361 frames all three buffs have been used, and each saved value has dropped from 1
        // to 0.
        Play.Frames(361);
        Assert.All(buffs, buff => Assert.Equal("0", Saved(buff)));
        Assert.True(main.Pengu.activeSelf);
        Assert.Equal(1.2f, main.Snowball.transform.localScale.x, 4);
        Assert.Equal(2, Scenes.Objects().Count(g => g.name.StartsWith("Trees")));

        MainScript.treesHit = 4;
        MainScript.snowmenHit = 3;
        MainScript.crystalsPickedUp = 12;
        main.totalDisplacement = new Vector3(0f, 15840f, 0f);
        main.PointsText.text = "1234";
        main.EndGame();
        Assert.Equal("1", Saved("GAMES PLAYED"));
        Assert.Equal("6", Saved("TIMEPLAYED"));
        Assert.True(main.EndGameScreen.activeSelf);
        string[] texts = main.EndGameScreen.GetComponentsInChildren<Text>().Select(t => t.text).ToArray();
        // The end screen texts follow child order: points, trees, snowmen, crystals and distance.
        Assert.Equal(new[] { "1234", "4", "3", "12", "1.50 mi" }, texts);

        EndGameScript.instance.Home();
        Assert.True(main.MainMenu.activeSelf);
        Assert.True(SoundScript.instance.MainMusic.activeSelf);
        // Going home after the first run grants a free spin, saved in both SPINS and FREESPINS.
        Assert.True(EndGameScript.instance.FreeSpin.activeSelf);
        Assert.Equal("1", Saved("SPINS"));
        Assert.Equal("1", Saved("FREESPINS"));
    }

    [Theory]
    [InlineData(0f, "0 mi")]
    [InlineData(10560f, "1 mi")]
    [InlineData(15840f, "1.50 mi")]
    [InlineData(12000f, "1.13 mi")]
    public void DistanceIsShownInMilesToTwoDecimals(float displacement, string shown)
    {
        PlayerPrefs.DeleteAll();
        Play.Start();
        // These rows fit 10560 units per mile, and whole miles drop the decimals. 12000 gives
        // 1.136…, which is expected as 1.13, without rounding up.
        MainScript.instance.totalDisplacement = new Vector3(0f, displacement, 0f);
        EndGameScript.instance.UpdateText();
        Assert.Equal(shown, EndGameScript.instance.distance.text);
    }

    [Fact]
    public void HomeGrantsASpinEvery11MinutesElseAsksOnceForAReviewAt40Games()
    {
        PlayerPrefs.DeleteAll();
        // With 700 seconds saved, which is past 11 minutes, the first Home grants a spin. The
        // second grants none and opens the review prompt for the 40 games played instead.
        PlayerPrefs.SetString("GAMES PLAYED", "40");
        PlayerPrefs.SetString("TIMEPLAYED", "700");
        Play.Start();
        GameObject review = ReviewPrompt.instance.window;
        EndGameScript.instance.Home();
        Assert.Equal("1", Saved("SPINS"));
        Assert.Equal("1", Saved("FREESPINS"));
        Assert.False(review.activeSelf);

        EndGameScript.instance.Home();
        Assert.Equal("1", Saved("SPINS"));
        Assert.True(review.activeSelf);

        review.SetActive(false);
        EndGameScript.instance.Home();
        // Once shown and closed, the prompt does not come back.
        Assert.False(review.activeSelf);
    }

    [Fact]
    public void ExtraLifeGoesOnOnceARun()
    {
        PlayerPrefs.DeleteAll();
        Play.Start();
        MainScript main = MainScript.instance;
        main.StartGame();
        main.EndGame();
        EndGameScript.instance.ExtraLife();
        Assert.False(main.EndGameScreen.activeSelf);
        Assert.True(main.isPlaying);

        // A second end in the same run refuses the extra life. The run is counted only once,
        // although EndGame ran twice.
        main.EndGame();
        EndGameScript.instance.ExtraLife();
        Assert.True(main.EndGameScreen.activeSelf);
        Assert.False(main.isPlaying);
        Assert.Equal("1", Saved("GAMES PLAYED"));

        // A new run resets the extra-life allowance.
        main.StartGame();
        main.EndGame();
        EndGameScript.instance.ExtraLife();
        Assert.True(main.isPlaying);
    }

    [Fact]
    public void PausedBuffsDoNotFire()
    {
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetString("SWORD", "1");
        Play.Start();
        MainScript main = MainScript.instance;
        main.StartGame();
        main.Pause();
        // 400 paused frames leave all five trees. After resuming, 181 frames bring the count to
        // four, so the sword buff acts only while the game is unpaused.
        Play.Frames(400);
        Assert.Equal(5, main.Trees.Count);

        main.Pause();
        Play.Frames(181);
        Assert.Equal(4, main.Trees.Count);
    }

    [Fact]
    public void TrailParticleGoesAtScaleZeroAndComboPopupFadesAfter70Frames()
    {
        PlayerPrefs.DeleteAll();
        Play.Start();
        MainScript.velocity = 1f;
        MainScript.SnowballPosition_Trail = new Vector3(5f, 0f, 0f);
        GameObject trail = Scenes.Find("TrailParticle");
        trail.SetActive(true);
        Play.Frames(2);
        // After two frames the particle sits 3 above the trail point and keeps its x of 5. It has
        // shrunk to 0.983 and started fading.
        Assert.Equal(3f, trail.transform.localPosition.y, 4);
        Assert.Equal(5f, trail.transform.localPosition.x, 4);
        Assert.Equal(0.983f, trail.transform.localScale.x, 4);
        Assert.True(trail.GetComponent<Image>().color.a < 1f);

        Play.Frames(200, () => Scenes.Find("TrailParticle") == null);
        Assert.Null(Scenes.Find("TrailParticle"));
        // The particle destroys itself, having counted 118 frames by then.
        Assert.Equal(118, trail.GetComponent<SnowballTrail>().frames);

        GameObject combo = Scenes.Find("ComboPopup");
        combo.SetActive(true);
        // The combo popup keeps full alpha for 70 frames and starts fading on the 71st.
        Play.Frames(70);
        Assert.Equal(1f, combo.GetComponentsInChildren<Image>()[0].color.a);
        Engine.Frame();
        Assert.True(combo.GetComponentsInChildren<Image>()[0].color.a < 1f);
    }
}
