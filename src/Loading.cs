using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Loading scene: loads build index 1 in the background with activation held back. It advances a
/// paced progress bar and activates the scene once the bar is nearly full. A flavour line pulses in
/// and out and changes at each fade trough.
/// </summary>
public class Loading : MonoBehaviour
{
    AsyncOperation async;
    public Text flavorString;
    public Slider loadingBar;
    public float loaded;
    float nextUpdate = 0.07f;

    public static string[] flavorText = {"Poking Penguin", "Feeding Pengu", "Collecting Gems",
        "Eating Ice Cream", "Making Snowmen", "Baking Cupcakes", "Dodging Trees", "Getting Presents",
        "Opening Gifts", "Petting Pengu" };

    void Start()
    {
        StartCoroutine(Load());
        flavorString.text = RandomText();
    }

    string RandomText()
    {
        // Random.value can be exactly 1, which would index one past the end, hence the step back.
        int i = (int)(Random.value * flavorText.Length);
        if (i >= flavorText.Length)
        {
            i--;
        }
        return flavorText[i];
    }
    IEnumerator Load()
    {
        async = SceneManager.LoadSceneAsync(1);
        async.allowSceneActivation = false;
        yield return async;
    }



    void Update()
    {
        if (Time.time >= nextUpdate)
        {
            nextUpdate = Time.time + 0.07f;
            // Updated every 0.07 s with alpha = sin²(t / 1.499), which repeats about every 4.7 s.
            flavorString.color = new Color(flavorString.color.r, flavorString.color.g, flavorString.color.b,
                (float)(System.Math.Sin(nextUpdate / 1.499f) * System.Math.Sin(nextUpdate / 1.499f)));
            // The text is swapped only while it is nearly invisible.
            if (System.Math.Sin(nextUpdate / 1.499f) * System.Math.Sin(nextUpdate / 1.499f) <= 0.01f)
            {
                flavorString.text = RandomText();
            }
        }

        if (async != null)
        {
            // Grows per frame, so pace depends on frame rate; alone it needs about 829 frames to
            // reach 0.995. Extra steps apply while the real progress is ahead, which with
            // activation held stops at 0.9.
            loaded += 0.0012f;
            if (async.progress > loaded)
            {
                loaded += 0.004f;
            }
            if (async.isDone)
            {
                loaded += 0.03f;
            }
            if (loaded >= 0.995f)
            {
                async.allowSceneActivation = true;
            }
            loadingBar.value = loaded;
        }
    }
}
