/*
 * Starts the scenes without waiting and checks the loading screen part-way through. It then checks
 * that the main scene replaces it, sets its singletons and shows the saved spin count.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StartTests
{
    [Fact]
    public void LoadingSceneFillsItsBarThenWakesTheMainScene()
    {
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("SPINS", 2);
        Scenes.Start();
        Play.Frames(100);
        // After 100 frames the loading scene is still active and its bar is only partly filled.
        Assert.Equal(0, Engine.scene);
        Assert.InRange(Scenes.Find("loadingBar").GetComponent<Slider>().value, 0.3f, 0.9f);

        Play.Frames(600, () => Engine.scene == 1);
        Engine.Frame();

        Assert.Null(Scenes.Find("Loading"));
        Assert.Same(Scenes.Find("Game").GetComponent<MainScript>(), MainScript.instance);
        Assert.NotNull(SoundScript.instance);
        Assert.Equal("2", Scenes.Find("amount").GetComponent<Text>().text);
    }
}
