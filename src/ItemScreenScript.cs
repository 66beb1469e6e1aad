/*
 * Inventory grid showing each item's owned count from PlayerPrefs, plus a lock overlay on any item
 * whose count reads "0". It refreshes on Start and on every OnEnable, so reopening the screen
 * picks up new counts.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ItemScreenScript : MonoBehaviour {
    public GameObject Description;
    public List<Text> itemCount;
    public List<GameObject> locks;


    void Start()
    {
        SetTexts();
    }

    void OnEnable()
    {
        SetTexts();
    }

    void SetTexts()
    {
            // Needs at least 14 labels, in the index order ItemDescriptionScript uses.
            itemCount[0].text = PlayerPrefs.GetString("SNOWFLAKE COUNT","0");
            itemCount[1].text = PlayerPrefs.GetString("DESTROYTREES COUNT", "0");
            itemCount[2].text = PlayerPrefs.GetString("UNSTOPPABLE COUNT", "0");
            itemCount[3].text = PlayerPrefs.GetString("SLOWTIME COUNT", "0");

            itemCount[4].text = PlayerPrefs.GetString("PENGUINPWR COUNT", "0");
            itemCount[5].text = PlayerPrefs.GetString("SNOWMANMAGNET COUNT", "0");
            itemCount[6].text = PlayerPrefs.GetString("FROSTARMOR COUNT", "0");
            itemCount[7].text = PlayerPrefs.GetString("SNOWGLOBE COUNT", "0");
            itemCount[8].text = PlayerPrefs.GetString("SNOWSHARD COUNT", "0");

            itemCount[9].text = PlayerPrefs.GetString("SIZE COUNT", "0");
            itemCount[10].text = PlayerPrefs.GetString("MULTIPLIER COUNT", "0");
            itemCount[11].text = PlayerPrefs.GetString("SNOWMEN COUNT", "0");
            itemCount[12].text = PlayerPrefs.GetString("CRYSTAL COUNT", "0");
            itemCount[13].text = PlayerPrefs.GetString("GIFT COUNT", "0");

        // The lock test compares the exact text "0"; locks needs at least as many entries as
        // itemCount.
        for (int i = 0; i < itemCount.Count; i++)
        {
            locks[i].SetActive(itemCount[i].text == ("0"));
        }
    }
}
