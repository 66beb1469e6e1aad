/*
 * Supplies the names and descriptions of the eight wheel prizes as two static lists read by index.
 * An entry's position is its reward index: the wheel turns its resting angle into 0 to 7, and the
 * popup uses that number both to read these lists and to choose which prize to grant, so all three
 * orders must stay aligned.
 */
using System.Collections.Generic;
using UnityEngine;

public class SpinWheelItem : MonoBehaviour
{
    public static List<string> Names = new List<string>();
    public static List<string> Descriptions = new List<string>();
    
    public static string Name_Giftbag = "Giftbag";
    public static string Name_Badge = "+3 Shiny Badges";
    public static string Name_100Crystals = "+100 Crystals";
    public static string Name_Potion = "Winter Potion 3000";
    public static string Name_1000Crystals = "+1000 Crystals";
    public static string Name_Sword = "Iceblade";
    public static string Name_LootBox = "Free Present!";
    public static string Name_Cupcake = "Tasty Cupcake";

    public static string Desc_Giftbag		= "A large bag of presents! +4 Presents";
    public static string Desc_Badge		= "Collect badges to unlock skins!";
    public static string Desc_100Crystals	= "Awarded 100 crystals!";
    public static string Desc_Potion		= "Next game, every 5 seconds increases size.";
    public static string Desc_1000Crystals	= "Awarded 1,000 crystals!";
    public static string Desc_Sword		= "Next game, every 3 seconds cuts down a tree.";
    public static string Desc_LootBox		= "+1 Free Present!";
    public static string Desc_Cupcake		= "Summons Pengu at the start of the next game!";

    public static void Set()
    {
	// Fresh lists on each call, so calling Set before every reward never grows them past eight
	// entries.
	Names = new List<string>();
	Descriptions = new List<string>();
	
	Names.Add(Name_Giftbag);
	Descriptions.Add(Desc_Giftbag);
	
	Names.Add(Name_Badge);
	Descriptions.Add(Desc_Badge);
	
	Names.Add(Name_100Crystals);
	Descriptions.Add(Desc_100Crystals);
	
	Names.Add(Name_Potion);
	Descriptions.Add(Desc_Potion);
	
	Names.Add(Name_1000Crystals);
	Descriptions.Add(Desc_1000Crystals);
	
	Names.Add(Name_Sword);
	Descriptions.Add(Desc_Sword);

	// Index 6; a resting angle of 270 plus the 22.5 offset gives 292.5, which divided by 45 lands
	// here.
	Names.Add(Name_LootBox);
	Descriptions.Add(Desc_LootBox);

	Names.Add(Name_Cupcake);
	Descriptions.Add(Desc_Cupcake);
    }
}
