/*
 * Shows a rating window at most once, tracked by "Rated" in PlayerPrefs. Spawn marks the flag when
 * it shows the window, and Rate marks it and opens the store page.
 */
using UnityEngine;

public class ReviewPrompt : MonoBehaviour {

    public static ReviewPrompt instance;
    public GameObject window;

    private void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Static, but it relies on instance having been set by Awake.
    /// </summary>
    public static void Spawn()
    {
        if (PlayerPrefs.GetInt("Rated", 0) == 1)
            return;

        instance.window.SetActive(true);
        PlayerPrefs.SetInt("Rated", 1);
    }

    public void Rate()
    {
        PlayerPrefs.SetInt("Rated", 1);
        Application.OpenURL("market://details?id=com.zalvotix.Avalanche");
    }
}
