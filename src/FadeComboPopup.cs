/*
 * Fades a popup: after 70 frames, each Update lowers the alpha of the shadow, background and text
 * by 0.01 and sets fixed RGB colours.
 */
using UnityEngine;
using UnityEngine.UI;

public class FadeComboPopup : MonoBehaviour {

    public Image shadow;
    public Image bg;
    public Text t;

    /// <summary>
    /// Counted per frame, so the time before the fade depends on frame rate.
    /// </summary>
    private int frames = 0;


	void Update () {
        frames++;
        if (frames > 70)
        {
            shadow.color = new Color(0f, 0.36f, 0.537f, shadow.color.a - 0.01f);
            bg.color = new Color(1f, 1f, 1f, bg.color.a -0.01f);
            t.color = new Color(0f, 0.3647f, 0.6196f, t.color.a - 0.01f);
        }
	}
}
