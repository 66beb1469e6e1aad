/*
 * Shows the won prize and grants it in one step: Set lights only the icon at RewardIndex, fills
 * the name and description from SpinWheelItem's lists and adds the prize to the saved inventory.
 * The caller must set RewardIndex and fill those lists first, and every call to Set grants the
 * prize again.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SpinWheelItemPopup : MonoBehaviour
{
    public static SpinWheelItemPopup instance;
    /// <summary>
    /// Valid values are 0 to 7; it indexes Icon, SpinWheelItem.Names and SpinWheelItem.Descriptions
    /// together.
    /// </summary>
    public int RewardIndex;

    public Text Name;
    public Text Desc;
    public List<GameObject> Icon;

    private void Awake()
    {
	instance = this;
    }
    
    public void Set()
    {
	//Set correct icon
	for (int x = 0; x < Icon.Count; ++x)
	{
	    if (x != RewardIndex)
	    {
		Icon[x].SetActive(false);
	    }
	    else
	    {
		Icon[x].SetActive(true);
	    }
	}

	// set text
	Name.text = SpinWheelItem.Names[RewardIndex];
	Desc.text = SpinWheelItem.Descriptions[RewardIndex];

	// Give rewards
	if (RewardIndex == 0)
	{
	    // Giftbag
	    long inventory = long.Parse(PlayerPrefs.GetString("LOOTBOXES", "0"));
	    inventory = inventory + 4;
	    PlayerPrefs.SetString("LOOTBOXES", inventory.ToString());
	}
	if (RewardIndex == 1)
	{
	    // Badges alone are kept as an int, under the same key SkinManager spends from.
	    int badges = PlayerPrefs.GetInt("BADGES", 0);
	    badges += 3;
	    PlayerPrefs.SetInt("BADGES", badges);
	}
	if (RewardIndex == 2)
	{
	    //give crystals
	    long CurrentCrystals = long.Parse(PlayerPrefs.GetString("CRYSTALS", "0"));
	    CurrentCrystals = CurrentCrystals + 100;
	    PlayerPrefs.SetString("CRYSTALS", CurrentCrystals.ToString());
	}
	if (RewardIndex == 3)
	{
	    // Increment Potions
	    long value = long.Parse(PlayerPrefs.GetString("POTION", "0"));
	    value++;
	    PlayerPrefs.SetString("POTION", value.ToString());
	}
	if (RewardIndex == 4)
	{
	    //give crystals
	    long CurrentCrystals = long.Parse(PlayerPrefs.GetString("CRYSTALS", "0"));
	    CurrentCrystals = CurrentCrystals + 1000;
	    PlayerPrefs.SetString("CRYSTALS", CurrentCrystals.ToString());
	}
	if (RewardIndex == 5)
	{
	    //give ice blade
	    long inventory = long.Parse(PlayerPrefs.GetString("SWORD", "0"));
	    inventory++;
	    PlayerPrefs.SetString("SWORD", inventory.ToString());
	}
	if (RewardIndex == 6)
	{
	    // Free Present!
	    long inventory = long.Parse(PlayerPrefs.GetString("LOOTBOXES", "0"));
	    inventory++;
	    PlayerPrefs.SetString("LOOTBOXES", inventory.ToString());
	}
	if (RewardIndex == 7)
	{
	    // Cupcake
	    long inventory = long.Parse(PlayerPrefs.GetString("CUPCAKE", "0"));
	    inventory++;
	    PlayerPrefs.SetString("CUPCAKE", inventory.ToString());
	}
    }
    
    public void Close()
    {
	// Only hides the popup; the prize was already granted in Set.
	gameObject.SetActive(false);
    }
}
