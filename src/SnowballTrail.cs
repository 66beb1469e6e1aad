/*
 * Fades, lifts and shrinks one trail particle every second frame, starting from the snowball's
 * stored trail position, and destroys it once its scale reaches zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class SnowballTrail : MonoBehaviour
{
    public GameObject trailParticle;
    public int frames;
    
    void Start()
    {
	trailParticle.transform.localPosition = MainScript.SnowballPosition_Trail;
    }
    
    void Update()
    {
	frames++;
	
	if (frames % 2 != 0)
	{
	    return;
	}
	
	trailParticle.GetComponent<Image>().color = new Color(0f, 0f, 0.5f, trailParticle.GetComponent<Image>().color.a - 0.0001f);
	if (MainScript.velocity <= float.MaxValue)
	{
	    trailParticle.transform.localPosition += Vector3.up * MainScript.velocity * 3f;
	    // From scale 1 this takes 59 active steps, about 118 frames.
	    trailParticle.transform.localScale -= Vector3.one * 0.017f;
	    if (trailParticle.transform.localScale.x <= 0f)
	    {
		Destroy(trailParticle);
	    }
	}
    }
}
