/*
 * Lets the player spend saved badges to unlock particle skins and choose which one the snowball
 * wears, keeping badges, unlocks and the choice in PlayerPrefs. Awake loads the saved choice into
 * the shared static skinIndex, ticks its toggle and publishes the instance that the static
 * UpdateSkins, DisplaySkin and HideAllSkins reach through. Click and BuySkin refresh the badge
 * label and hide buy buttons of unlocked skins. SelectSkin only saves the index; it shows once
 * UpdateSkins runs and activates the matching skin, scaled to the snowball's speed.
 */
using UnityEngine;
using UnityEngine.UI;

public class SkinManager : MonoBehaviour
{
    public GameObject window;

    //Badges
    public Text amountOfBadges;

    //skins
    public static SkinManager instance;
    public GameObject Skin_FrostShards;
    public GameObject Skin_Mystical;
    public GameObject Skin_Love;
    public GameObject Skin_IceComet;
    public GameObject Skin_Rainbow;

    public Toggle NormalToggle;
    public Toggle FrostShardsToggle;
    public Toggle MysticalToggle;
    public Toggle LoveToggle;
    public Toggle IceCometToggle;
    public Toggle RainbowToggle;

    /// <summary>
    /// Shared skin choice: 0 is the normal look with no particle skin, 1 FrostShards, 2 IceComet, 3
    /// Mystical, 4 Rainbow, 5 Love, an order that differs from the field order above.
    /// </summary>
    public static int skinIndex;

    public GameObject BuyButton1;
    public GameObject BuyButton2;
    public GameObject BuyButton3;
    public GameObject BuyButton4;
    public GameObject BuyButton5;

    public GameObject Loc1;
    public GameObject Loc2;
    public GameObject Loc3;
    public GameObject Loc4;
    public GameObject Loc5;

    public void Click()
    {
	// In case we hit the skins menu.
	CheckSkins();
	
	//Update badges amount
	amountOfBadges.text = PlayerPrefs.GetInt("BADGES", 0).ToString();
	
	window.SetActive(!window.activeSelf);
    }

    private void Awake()
    {
	// The same index mapping drives these toggles and UpdateSkins, so a change to it must be made
	// in both.
	skinIndex = PlayerPrefs.GetInt("SKININDEX", 0);
	
	//set the Toggle icons to the skin you are using
	if (skinIndex == 0)
	{
	    NormalToggle.isOn = true;
	}
	if (skinIndex == 1)
	{
	    FrostShardsToggle.isOn = true;
	}
	if (skinIndex == 2)
	{
	    IceCometToggle.isOn = true;
	}
	if (skinIndex == 3)
	{
	    MysticalToggle.isOn = true;
	}
	if (skinIndex == 4)
	{
	    RainbowToggle.isOn = true;
	}
	if (skinIndex == 5)
	{
	    LoveToggle.isOn = true;
	}
	
	// The static methods below dereference instance, so they fail if called before this Awake has
	// run.
	instance = this;
    }

    /// <summary>
    /// Only ever activates one skin and never turns the others off; HideAllSkins is what
    /// deactivates all five.
    /// </summary>
    public static void UpdateSkins()
    {
	if (skinIndex == 0)
	{
	    return;
	}
	if (skinIndex == 1)
	{
	    DisplaySkin(instance.Skin_FrostShards);
	}
	else if (skinIndex == 2)
	{
	    DisplaySkin(instance.Skin_IceComet);
	}
	else if (skinIndex == 3)
	{
	    DisplaySkin(instance.Skin_Mystical);
	}
	else if (skinIndex == 4)
	{
	    DisplaySkin(instance.Skin_Rainbow);
	}
	else if (skinIndex == 5)
	{
	    DisplaySkin(instance.Skin_Love);
	}
    }

    public static void DisplaySkin(GameObject g)
    {
	g.SetActive(true);
	
	// Example: velocity 0.8 gives 0.05, so every particle system gets gravityModifier -0.05, which
	// makes particles drift upward, and startSpeed 5.
	float gravity = MainScript.velocity / 16f;
	
	//set the gravity of each particle system based on velocity
	ParticleSystem[] p = g.GetComponentsInChildren<ParticleSystem>();
	for (int x = 0; x < p.Length; x++)
	{
	    p[x].gravityModifier = -gravity;
	    p[x].startSpeed = gravity * 100f;	    
	}
    }

    public static void HideAllSkins()
    {
	instance.Skin_FrostShards.SetActive(false);
	instance.Skin_Mystical.SetActive(false);
	instance.Skin_Love.SetActive(false);
	instance.Skin_IceComet.SetActive(false);
	instance.Skin_Rainbow.SetActive(false);
    }

    // Skin selection
    public void SelectSkin(int index)
    {
	// Only saved here; the visible skin changes on the next UpdateSkins call.
	skinIndex = index;

	PlayerPrefs.SetInt("SKININDEX", skinIndex);
    }

    public void BuySkin(int index)
    {
	int badges = PlayerPrefs.GetInt("BADGES", 0);
	// An index outside 1 to 5 leaves cost at 0, so nothing is unlocked and no badges are taken,
	// though the label still refreshes.
	int cost = 0;
	
	if (index == 1)
	{
	    cost = 10;
	    if (badges < cost)
	    {
		return;
	    }
	    PlayerPrefs.SetInt("SKIN1", 1);
	    // The burst is spawned under the skin's slot, moved to the slot's local origin and removed
	    // after 1.2 seconds.
	    GameObject p = Instantiate(MainScript.instance.snowExplosion, Vector3.zero, Quaternion.identity, Loc1.transform);
	    Destroy(p, 1.2f);
	    p.transform.localPosition = Vector3.zero;
	}
	else if (index == 2)
	{
	    cost = 25;
	    if (badges < cost)
	    {
		return;
	    }
	    PlayerPrefs.SetInt("SKIN2", 1);
	    GameObject p = Instantiate(MainScript.instance.snowExplosion, Vector3.zero, Quaternion.identity, Loc2.transform);
	    Destroy(p, 1.2f);
	    p.transform.localPosition = Vector3.zero;
	}
	else if (index == 3)
	{
	    cost = 50;
	    if (badges < cost)
	    {
		return;
	    }
	    PlayerPrefs.SetInt("SKIN3", 1);
	    GameObject p = Instantiate(MainScript.instance.snowExplosion, Vector3.zero, Quaternion.identity, Loc3.transform);
	    Destroy(p, 1.2f);
	    p.transform.localPosition = Vector3.zero;
	}
	else if (index == 4)
	{
	    cost = 100;
	    if (badges < cost)
	    {
		return;
	    }
	    PlayerPrefs.SetInt("SKIN4", 1);
	    GameObject p = Instantiate(MainScript.instance.snowExplosion, Vector3.zero, Quaternion.identity, Loc4.transform);
	    Destroy(p, 1.2f);
	    p.transform.localPosition = Vector3.zero;
	}
	else if (index == 5)
	{
	    cost = 200;
	    if (badges < cost)
	    {
		return;
	    }
	    PlayerPrefs.SetInt("SKIN5", 1);
	    GameObject p = Instantiate(MainScript.instance.snowExplosion, Vector3.zero, Quaternion.identity, Loc5.transform);
	    Destroy(p, 1.2f);
	    p.transform.localPosition = Vector3.zero;
	}

	// Reached only after the badge check passed, e.g. 30 badges buying index 2 leaves 5.
	badges -= cost;
	PlayerPrefs.SetInt("BADGES", badges);

	// Refresh skins to show unlocks
	CheckSkins();

	//Update badges amount
	amountOfBadges.text = PlayerPrefs.GetInt("BADGES", 0).ToString();
    }

    // Hides the buy buttons of skins that were already bought
    private void CheckSkins()
    {
	// Buttons are only ever hidden here, never shown again; any positive SKINn value counts as
	// unlocked.
	if (PlayerPrefs.GetInt("SKIN1", 0) > 0)
	{
	    BuyButton1.SetActive(false);
	}
	if (PlayerPrefs.GetInt("SKIN2", 0) > 0)
	{
	    BuyButton2.SetActive(false);
	}
	if (PlayerPrefs.GetInt("SKIN3", 0) > 0)
	{
	    BuyButton3.SetActive(false);
	}
	if (PlayerPrefs.GetInt("SKIN4", 0) > 0)
	{
	    BuyButton4.SetActive(false);
	}	
	if (PlayerPrefs.GetInt("SKIN5", 0) > 0)
	{
	    BuyButton5.SetActive(false);
	}
    }
}
