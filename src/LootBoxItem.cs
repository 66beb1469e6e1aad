/*
 * Draws one reward by weighted lottery and shows it in a popup. Init builds parallel name,
 * description and weight lists indexed 0 to 16, then fills a pool in which each index appears as
 * many times as its weight. SetLootBoxWindow rebuilds those lists so the names show the player's
 * current saved levels, picks a uniform slot from the pool, shows the matching text and icon,
 * raises the matching saved counter, opens the window and spawns short-lived effects. Close only
 * hides the window. The lists are static, so every instance shares them and the latest Init wins.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;


public class LootBoxItem : MonoBehaviour
{
    /// <summary>
    /// Holds the last instance whose Awake ran.
    /// </summary>
    public static LootBoxItem instance;


    /// <summary>
    /// Parallel lists: one index in each of them, and in itemIcons, describes one item, so a new
    /// item must be added to all of them in the same position.
    /// </summary>
    public static List<string> itemName;
    public static List<string> itemDescription;
    public static List<int> itemRarity;
    /// <summary>
    /// Weighted draw table that holds item index i once per point of itemRarity[i]; with the
    /// weights below it has 358 entries.
    /// </summary>
    public static List<int> itemPool;

    public GameObject LootBoxWindow;
    public Text LootBoxWindow_ItemName;
    public Text LootBoxWindow_ItemDesc;
    /// <summary>
    /// Must hold at least 17 icons in item order, because SetLootBoxWindow turns on the icon at the
    /// drawn item index.
    /// </summary>
    public List<GameObject> itemIcons;

    /// <summary>
    /// Prefabs that are cloned afresh on every open and destroyed after a delay.
    /// </summary>
    public GameObject specialEffect01;
    public GameObject specialEffect02;
    public GameObject specialEffect03;
    public GameObject specialEffect04;


    void Awake()
	{

     instance = this;
     // Runs here so the lists and pool exist before any SetLootBoxWindow call.
     Init();

	}

	void Init()
	{


        // New lists on each call, so repeated calls neither append duplicates nor leave old
        // weights in the pool.
        itemPool = new List<int>();
        itemName = new List<string>();
        itemDescription = new List<string>();
        itemRarity = new List<int>();

        //0
        itemName.Add("Snowflake");
        itemDescription.Add("Increases snowball mass (used in game).");
        itemRarity.Add(4);
        //1
        itemName.Add("Tree Burst");
        itemDescription.Add("Destroys all trees (used in game).");
        itemRarity.Add(2);
        //2
        itemName.Add("Frostbite");
        itemDescription.Add("No penalty for hitting objects for a short time (used in game).");
        itemRarity.Add(2);
        //3
        itemName.Add("Time Freeze");
        itemDescription.Add("Reduces snowball speed (used in game).");
        itemRarity.Add(4);
        //4
        itemName.Add("Penguin Pwr! +" + (long.Parse(PlayerPrefs.GetString("PENGUINPWR COUNT", "0")) + 1).ToString());
        itemDescription.Add("Gives a chance to summon Pengu");
        itemRarity.Add(1);
        //5
        itemName.Add("Snow Magnet +" + (long.Parse(PlayerPrefs.GetString("SNOWMANMAGNET COUNT", "0")) + 1).ToString());
        itemDescription.Add("Moves snowmen towards your snowball");
        itemRarity.Add(7);
        //6
        itemName.Add("Frost Armor +" + (long.Parse(PlayerPrefs.GetString("FROSTARMOR COUNT", "0")) + 1).ToString());
        itemDescription.Add("Reduces snow loss from hitting objects");
        itemRarity.Add(8);
        //7
        itemName.Add("Snowglobe +" + (long.Parse(PlayerPrefs.GetString("SNOWGLOBE COUNT", "0")) + 1).ToString());
        itemDescription.Add("When picked up spawns 6 snowmen");
        itemRarity.Add(10);
        //8
        itemName.Add("Snowshard +" + (long.Parse(PlayerPrefs.GetString("SNOWSHARD COUNT", "0")) + 1).ToString());
        itemDescription.Add("Spawn snowshards! (+50 crystals)");
        itemRarity.Add(4);
        //9
        itemName.Add("Size +" + (long.Parse(PlayerPrefs.GetString("SIZE COUNT", "0")) + 1).ToString());
        itemDescription.Add("Increases starting size");
        itemRarity.Add(55);
        //10
        itemName.Add("Extra Points +" + (long.Parse(PlayerPrefs.GetString("MULTIPLIER COUNT", "0")) + 1).ToString());
        itemDescription.Add("Increases point multiplier");
        itemRarity.Add(55);
        //11
        itemName.Add("Snowmen +" + (long.Parse(PlayerPrefs.GetString("SNOWMEN COUNT", "0")) + 1).ToString());
        itemDescription.Add("Increases snow gained from snowmen");
        itemRarity.Add(55);
        //12
        itemName.Add("Crystals +" + (long.Parse(PlayerPrefs.GetString("CRYSTAL COUNT", "0")) + 1).ToString());
        itemDescription.Add("Increases crystals gained from picking up gems");
        itemRarity.Add(57);
        //13
        itemName.Add("Presents +" + (long.Parse(PlayerPrefs.GetString("GIFT COUNT", "0")) + 1).ToString());
        itemDescription.Add("Increases chance to spawn gifts");
        itemRarity.Add(22);
        //14
        itemName.Add("+1 Badge!");
        itemDescription.Add("Awarded 1 Badge!");
        itemRarity.Add(35);
        //15
        itemName.Add("+2 Badges!");
        itemDescription.Add("Awarded 2 Badges!");
        itemRarity.Add(27);
        //16
        itemName.Add("+3 Badges!");
        itemDescription.Add("Awarded 3 Badges!");
        itemRarity.Add(10);



        // Example: Size has weight 55, so index 9 fills 55 of the 358 slots, about a 15% chance,
        // while Penguin Pwr! at weight 1 fills a single slot.
        for (int i = 0; i < itemName.Count; i++)
        {

            for (int j = 0; j < itemRarity[i]; j++)
            {

                itemPool.Add(i);

            }


        }



    }


    public void SetLootBoxWindow()
    {
        itemName.Clear();
        itemDescription.Clear();
        itemRarity.Clear();
        // Rebuilt so the "+N" names read the counts saved by earlier draws.
        Init();


        System.Random random = new System.Random();
        // Next returns a value from 0 to Count-1, so every slot is equally likely and each item's
        // odds are its weight over the total weight.
        int randomIndex = random.Next(itemPool.Count);
        // Turns the chosen slot into the item index stored there, which then selects name,
        // description, icon and reward.
        randomIndex = itemPool[randomIndex];
        LootBoxWindow_ItemName.text = itemName[randomIndex];
        LootBoxWindow_ItemDesc.text = itemDescription[randomIndex];

        // Hides every icon first so only the drawn one is visible.
        for (int i = 0; i < itemIcons.Count; i++)
        {
            itemIcons[i].SetActive(false);

        }

        itemIcons[randomIndex].SetActive(true);


        // Each index raises its own saved key, kept as the text of a long, so the next Init shows
        // one level higher.
        if (randomIndex == 0)
        {
            PlayerPrefs.SetString("SNOWFLAKE COUNT", (long.Parse(PlayerPrefs.GetString("SNOWFLAKE COUNT", "0")) + 1).ToString());
        }

        if(randomIndex == 1)
        {
            PlayerPrefs.SetString("DESTROYTREES COUNT", (long.Parse(PlayerPrefs.GetString("DESTROYTREES COUNT", "0")) + 1).ToString());
        }

        if(randomIndex == 2)
        {
            PlayerPrefs.SetString("UNSTOPPABLE COUNT", (long.Parse(PlayerPrefs.GetString("UNSTOPPABLE COUNT", "0")) + 1).ToString());
        }

        if(randomIndex == 3)
        {
            PlayerPrefs.SetString("SLOWTIME COUNT", (long.Parse(PlayerPrefs.GetString("SLOWTIME COUNT", "0")) + 1).ToString());
        }

        if(randomIndex == 4)
        {
            PlayerPrefs.SetString("PENGUINPWR COUNT", (long.Parse(PlayerPrefs.GetString("PENGUINPWR COUNT", "0")) + 1).ToString());
        }

        if(randomIndex == 5)
        {
            PlayerPrefs.SetString("SNOWMANMAGNET COUNT", (long.Parse(PlayerPrefs.GetString("SNOWMANMAGNET COUNT", "0")) + 1).ToString());
        }

        if(randomIndex == 6)
        {
            PlayerPrefs.SetString("FROSTARMOR COUNT", (long.Parse(PlayerPrefs.GetString("FROSTARMOR COUNT", "0")) + 1).ToString());
        }

        if(randomIndex == 7)
        {
            PlayerPrefs.SetString("SNOWGLOBE COUNT", (long.Parse(PlayerPrefs.GetString("SNOWGLOBE COUNT", "0")) + 1).ToString());
        }

        if(randomIndex == 8)
        {
            PlayerPrefs.SetString("SNOWSHARD COUNT", (long.Parse(PlayerPrefs.GetString("SNOWSHARD COUNT", "0")) + 1).ToString());
        }

        if(randomIndex == 9)
        {
            PlayerPrefs.SetString("SIZE COUNT", (long.Parse(PlayerPrefs.GetString("SIZE COUNT", "0")) + 1).ToString());
        }

        if(randomIndex == 10)
        {
            PlayerPrefs.SetString("MULTIPLIER COUNT", (long.Parse(PlayerPrefs.GetString("MULTIPLIER COUNT", "0")) + 1).ToString());
        }

        if(randomIndex == 11)
        {
            PlayerPrefs.SetString("SNOWMEN COUNT", (long.Parse(PlayerPrefs.GetString("SNOWMEN COUNT", "0")) + 1).ToString());
        }

        if(randomIndex == 12)
        {
            PlayerPrefs.SetString("CRYSTAL COUNT", (long.Parse(PlayerPrefs.GetString("CRYSTAL COUNT", "0")) + 1).ToString());
        }

        if(randomIndex == 13)
        {
            PlayerPrefs.SetString("GIFT COUNT", (long.Parse(PlayerPrefs.GetString("GIFT COUNT", "0")) + 1).ToString());
        }

        if(randomIndex == 14)
        {
            // Badges are read and written as an int, unlike the string counts above.
            int badges = PlayerPrefs.GetInt("BADGES", 0);
            badges++;
            PlayerPrefs.SetInt("BADGES", badges);

        }

        if(randomIndex == 15)
        {
            int badges = PlayerPrefs.GetInt("BADGES", 0);
            badges += 2;
            PlayerPrefs.SetInt("BADGES", badges);

        }

        if(randomIndex == 16)
        {
            int badges = PlayerPrefs.GetInt("BADGES", 0);
            badges += 3;
            PlayerPrefs.SetInt("BADGES", badges);

        }


        // Opened before the effects are spawned so they appear under an active parent.
        LootBoxWindow.SetActive(true);

        // Instantiate takes a world position, so localPosition is reset to zero afterwards to
        // centre the effect on the window. Destroy only schedules removal, so the effect can still
        // be moved after that call.
        GameObject effect01 = Instantiate(specialEffect01, Vector3.zero, Quaternion.identity, LootBoxWindow.transform);
        Destroy(effect01, 1.45f);
        effect01.transform.localPosition = Vector3.zero;

        GameObject effect02 = Instantiate(specialEffect02, Vector3.zero, Quaternion.identity, LootBoxWindow.transform);
        Destroy(effect02, 1.45f);
        effect02.transform.localPosition = Vector3.zero;

        GameObject effect03 = Instantiate(specialEffect03, Vector3.zero, Quaternion.identity, LootBoxWindow.transform);
        Destroy(effect03, 1.45f);
        effect03.transform.localPosition = Vector3.zero;

        GameObject effect04 = Instantiate(specialEffect04, Vector3.zero, Quaternion.identity, LootBoxWindow.transform);
        // The fourth effect stays half a second longer than the others, 1.95 seconds against 1.45.
        Destroy(effect04, 1.95f);
        effect04.transform.localPosition = Vector3.zero;

    }

    public void Close()
    {
        // Only hides the window; the counts are already saved, and the next open draws again.
        LootBoxWindow.SetActive(false);


    }



}
