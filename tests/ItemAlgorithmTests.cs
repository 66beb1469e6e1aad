/*
 * Checks that CalculateItems reads saved item counts from PlayerPrefs. An oversized crystal count
 * is capped at a 100% chance. Tests run one at a time because they share PlayerPrefs and static
 * game state.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ItemAlgorithmTests
{
    [Fact]
    public void SavedCountsClampCrystalsChanceAndSnowglobe()
    {
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetString("CRYSTAL COUNT", "500");
        PlayerPrefs.SetString("SNOWGLOBE COUNT", "50");

        ItemAlgorithmScript.CalculateItems();

        Assert.Equal(1f, ItemAlgorithmScript.Bonus_Crystals);
        Assert.Equal("Chance: 100.00%", ItemAlgorithmScript.Descrip_Crystals);
        Assert.Equal(13000f, ItemAlgorithmScript.Item_Snowglobe);
    }
}
