/*
 * Popup describing one item by index 0 to 13. ClickDescription recomputes ItemAlgorithmScript,
 * fills the name and description from LootBoxItem, the owned count from PlayerPrefs and the level
 * text, then toggles the popup. Indices 0 to 3 are power-ups, 4 to 8 items and 9 to 13 bonuses, in
 * the same order as ItemScreenScript's itemCount.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ItemDescriptionScript : MonoBehaviour {
    public GameObject Description;
    public Text Name;
    public Text Quantity;
    public Text DescriptionMain;
    public Text LevelDescription;

    public List<GameObject> icons;

    /// <summary>
    /// Recalculating first keeps the level text in step with current counts; because the popup
    /// toggles, a click while it is open closes it.
    /// </summary>
    public void ClickDescription(int index)
    {

        ItemAlgorithmScript.CalculateItems();
        SetTexts(index);
        Description.SetActive(!Description.activeSelf);
    }

    void SetTexts(int index)
    {
        Name.text = LootBoxItem.itemName[index];
        // Everything from the first '+' on is dropped from the displayed name.
        if (Name.text.Contains("+"))
        {
            Name.text = Name.text.Substring(0, Name.text.IndexOf("+"));
        }
        DescriptionMain.text = LootBoxItem.itemDescription[index];

        // All icons are hidden, then only the one at index is shown; icons needs more than index
        // entries or the indexer throws.
        for (int i = 0; i < icons.Count; i++)
        {
            icons[i].SetActive(false);
        }
        icons[index].SetActive(true);

        // An index outside 0 to 13 leaves Quantity and LevelDescription as they were.
        if (index == 0)
        {
            Quantity.text = PlayerPrefs.GetString("SNOWFLAKE COUNT", "0");
        }
        if (index == 1)
        {
            Quantity.text = PlayerPrefs.GetString("DESTROYTREES COUNT", "0");
        }
        if (index == 2)
        {
            Quantity.text = PlayerPrefs.GetString("UNSTOPPABLE COUNT", "0");
        }
        if (index == 3)
        {
            Quantity.text = PlayerPrefs.GetString("SLOWTIME COUNT", "0");
        }
        if (index == 4)
        {
            Quantity.text = PlayerPrefs.GetString("PENGUINPWR COUNT", "0");
        }
        if (index == 5)
        {
            Quantity.text = PlayerPrefs.GetString("SNOWMANMAGNET COUNT", "0");
        }
        if (index == 6)
        {
            Quantity.text = PlayerPrefs.GetString("FROSTARMOR COUNT", "0");
        }
        if (index == 7)
        {
            Quantity.text = PlayerPrefs.GetString("SNOWGLOBE COUNT", "0");
        }
        if (index == 8)
        {
            Quantity.text = PlayerPrefs.GetString("SNOWSHARD COUNT", "0");
        }
        if (index == 9)
        {
            Quantity.text = PlayerPrefs.GetString("SIZE COUNT", "0");
        }
        if (index == 10)
        {
            Quantity.text = PlayerPrefs.GetString("MULTIPLIER COUNT", "0");
        }
        if (index == 11)
        {
            Quantity.text = PlayerPrefs.GetString("SNOWMEN COUNT", "0");
        }
        if (index == 12)
        {
            Quantity.text = PlayerPrefs.GetString("CRYSTAL COUNT", "0");
        }
        if (index == 13)
        {
            Quantity.text = PlayerPrefs.GetString("GIFT COUNT", "0");
        }
        
        // Each index reads the Descrip string for the same stat as its count key above; index 3
        // pairs SLOWTIME COUNT with Descrip_TimeFreeze.
        if (index == 0)
        {
            LevelDescription.text = ItemAlgorithmScript.Descrip_Snowflake;
        }
        if (index == 1)
        {
            LevelDescription.text = ItemAlgorithmScript.Descrip_TreeBurst;
        }
        if (index == 2)
        {
            LevelDescription.text = ItemAlgorithmScript.Descrip_Frostbite;
        }
        if (index == 3)
        {
            LevelDescription.text = ItemAlgorithmScript.Descrip_TimeFreeze;
        }
        if (index == 4)
        {
            LevelDescription.text = ItemAlgorithmScript.Descrip_PenguinPwr;
        }
        if (index == 5)
        {
            LevelDescription.text = ItemAlgorithmScript.Descrip_Magnet;
        }
        if (index == 6)
        {
            LevelDescription.text = ItemAlgorithmScript.Descrip_FrostArmor;
        }
        if (index == 7)
        {
            LevelDescription.text = ItemAlgorithmScript.Descrip_Snowglobe;
        }
        if (index == 8)
        {
            LevelDescription.text = ItemAlgorithmScript.Descrip_Snowshard;
        }
        if (index == 9)
        {
            LevelDescription.text = ItemAlgorithmScript.Descrip_Size;
        }
        if (index == 10)
        {
            LevelDescription.text = ItemAlgorithmScript.Descrip_Multiplier;
        }
        if (index == 11)
        {
            LevelDescription.text = ItemAlgorithmScript.Descrip_Snowmen;
        }
        if (index == 12)
        {
            LevelDescription.text = ItemAlgorithmScript.Descrip_Crystals;
        }
        if (index == 13)
        {
            LevelDescription.text = ItemAlgorithmScript.Descrip_Gifts;
        }

    }
}
