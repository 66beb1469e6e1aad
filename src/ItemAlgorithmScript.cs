/*
 * Static calculator that turns owned upgrade counts in PlayerPrefs into effect values and display
 * strings. CalculateItems fills the numeric fields through Bonuses, Items and Powerups, then
 * Descriptions formats them, so Descriptions must run last. Counts are stored as strings, and a
 * non-numeric value makes int.Parse throw. Most effects follow coefficient * count ^ exponent with
 * an exponent below 1, so each extra unit adds less; a count of zero gives zero. Crystals are
 * capped at 1 and snowglobe at 13000.
 */
using UnityEngine;

public class ItemAlgorithmScript : MonoBehaviour {
    public static float Bonus_Size;
    public static float Bonus_Multiplier;
    public static float Bonus_Snowmen;
    public static float Bonus_Crystals;
    public static float Bonus_Gifts;

    public static float Item_PenguinPwr;
    public static float Item_Magnet;
    public static float Item_FrostArmor;
    public static float Item_Snowglobe;
    public static float Item_Snowshard;

    public static float Powerup_Snowflake;
    public static float Powerup_TreeBurst;
    public static float Powerup_Frostbite;
    public static float Powerup_FreezeTime;

    public static string Descrip_Size;
    public static string Descrip_Multiplier;
    public static string Descrip_Snowmen;
    public static string Descrip_Crystals;
    public static string Descrip_Gifts;

    public static string Descrip_PenguinPwr;
    public static string Descrip_Magnet;
    public static string Descrip_FrostArmor;
    public static string Descrip_Snowglobe;
    public static string Descrip_Snowshard;

    public static string Descrip_Snowflake;
    public static string Descrip_TreeBurst;
    public static string Descrip_Frostbite;
    public static string Descrip_TimeFreeze;

    /// <summary>
    /// Must be called before any Descrip field is read; the fields are only as current as the last
    /// call.
    /// </summary>
    public static void CalculateItems()
    {
        Bonuses();
        Items();
        Powerups();
        Descriptions();
    }

    static void Descriptions()
    {
        // Bonus Description
        float sizeMath = 0.35f + Bonus_Size;
        // With no size upgrades: 0.35 ^ 0.25 ≈ 0.769, minus 0.5 gives 0.269, times 100 gives 26 ft
        // after truncation.
        float sizeCalc = (((float)System.Math.Pow(sizeMath, 0.25)) - 0.5f);
        sizeCalc *= 100;
        Descrip_Size = "Start Size: " + (int)sizeCalc + " ft";

        // Bonus_Multiplier is stored as 1 + bonus, so only the bonus part is shown as a percent.
        float multMath = ((Bonus_Multiplier - 1) * 100);
        string valueString = multMath.ToString("0.00") + "%";
        Descrip_Multiplier = "Increased by: " + valueString;

        // Shown relative to 0.3: a Bonus_Snowmen of 0.03 reads "10.00%".
        float snowmenMath = (Bonus_Snowmen / 0.3f);
        valueString = (snowmenMath * 100).ToString("0.00") + "%";
        Descrip_Snowmen = "Increased by: " + valueString;

        float value = Bonus_Crystals * 100;
        valueString = value.ToString("0.00") + "%";
        Descrip_Crystals = "Chance: " + valueString;

        value = (Bonus_Gifts * 100) / 5.5f;
        valueString = value.ToString("0.00") + "%";
        Descrip_Gifts = "Chance: " + valueString;

        valueString = (Item_PenguinPwr * 100).ToString("0.00") + "%";
        Descrip_PenguinPwr = "Chance: " + valueString;

        value = Item_Magnet * 5;
        valueString = value.ToString("0.00");
        Descrip_Magnet = "Pull Speed: " + valueString;

        value = Item_FrostArmor * 100;
        valueString = value.ToString("0.00") + "%";
        Descrip_FrostArmor = "Reduction: " + valueString;

        // Divided by 3001 and not multiplied by 100, so the 13000 cap reads "4.33%".
        value = Item_Snowglobe / 3001;
        valueString = value.ToString("0.00") + "%";
        Descrip_Snowglobe = "Chance: " + valueString;

        Descrip_Snowshard = "Max Shards: " + Item_Snowshard;

        Descrip_Snowflake = "Count: " + Powerup_Snowflake;
        Descrip_TreeBurst = "Count: " + Powerup_TreeBurst;
        Descrip_Frostbite = "Count: " + Powerup_Frostbite;
        Descrip_TimeFreeze = "Count: " + Powerup_FreezeTime;
    }


    /// <summary>
    /// Power-ups are plain counts, with no curve.
    /// </summary>
    static void Powerups()
    {
        Powerup_Snowflake = int.Parse(PlayerPrefs.GetString("SNOWFLAKE COUNT", "0"));
        Powerup_TreeBurst = int.Parse(PlayerPrefs.GetString("DESTROYTREES COUNT", "0"));
        Powerup_Frostbite = int.Parse(PlayerPrefs.GetString("UNSTOPPABLE COUNT", "0"));
        Powerup_FreezeTime = int.Parse(PlayerPrefs.GetString("SLOWTIME COUNT", "0"));
    }

    static void Items()
    {
        int penguPwr = int.Parse(PlayerPrefs.GetString("PENGUINPWR COUNT", "0"));
        // Example: 10 units gives 0.075 ^ 0.495 ≈ 0.28.
        Item_PenguinPwr = (float)System.Math.Pow(0.0075f * penguPwr, 0.495);

        int magnet = int.Parse(PlayerPrefs.GetString("SNOWMANMAGNET COUNT", "0"));
        Item_Magnet = (float)System.Math.Pow(0.2f * magnet, 0.6);

        int frost = int.Parse(PlayerPrefs.GetString("FROSTARMOR COUNT", "0"));
        Item_FrostArmor = 0.123f * ((float)System.Math.Pow(frost, 0.39));

        int globe = int.Parse(PlayerPrefs.GetString("SNOWGLOBE COUNT", "0"));
        // One globe gives about 1100. From 24 globes on, the value passes 13000 and is clamped.
        Item_Snowglobe = (float)System.Math.Pow(7640 * globe, 0.783);
        if (Item_Snowglobe > 13000)
        {
            Item_Snowglobe = 13000;
        }

        int shard = int.Parse(PlayerPrefs.GetString("SNOWSHARD COUNT", "0"));
        // Shards are used as a plain count.
        Item_Snowshard = shard;

    }

    static void Bonuses()
    {
        int size = int.Parse(PlayerPrefs.GetString("SIZE COUNT", "0"));
        Bonus_Size = (float)System.Math.Pow(0.1f * size, 0.66);

        int multiplier = int.Parse(PlayerPrefs.GetString("MULTIPLIER COUNT", "0"));
        // Starts at 1, so with no upgrades the multiplier leaves scores unchanged.
        Bonus_Multiplier = 1f + ((float)System.Math.Pow(0.0135f * multiplier, 0.55));

        int snowmen = int.Parse(PlayerPrefs.GetString("SNOWMEN COUNT", "0"));
        Bonus_Snowmen = ((float)System.Math.Pow(0.006f * snowmen, 0.56f));

        int crystal = int.Parse(PlayerPrefs.GetString("CRYSTAL COUNT", "0"));
        // The exponent above 1 makes this grow faster per unit. The 1.0 cap applies from 91 units
        // on, where 0.011 * 91 ≥ 1.
        Bonus_Crystals = (float)System.Math.Pow(0.011f * crystal, 1.10f);
        if (Bonus_Crystals > 1f)
        {
            Bonus_Crystals = 1f;
        }


        int gift = int.Parse(PlayerPrefs.GetString("GIFT COUNT", "0"));
        Bonus_Gifts = ((float)System.Math.Pow(0.0079 * gift, 0.48f));

    }
}
