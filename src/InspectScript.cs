/*
 * Player-profile panel, reachable through a static instance set in Awake. OpenInspect toggles the
 * panel and fills its labels with name, rank, skill, games played and time played.
 */
using UnityEngine;
using UnityEngine.UI;


public class InspectScript : MonoBehaviour {

    public static InspectScript instance;

    public GameObject InspectScreen;

    public Text inspect_Name;
    public Text inspect_GamesPlayed;
    public Text inspect_Rank;
    public Text inspect_Skill;
    public Text inspect_TimePlayed;

    void Awake()
    {
        instance = this;
    }

    public void OpenInspect(string text, long rankNumber, long skillRating, long gamesPlayed, long timeplayed)
    {
        // Toggles visibility, so a call while the panel is open hides it, though the labels are
        // still overwritten.
        InspectScreen.SetActive(!InspectScreen.activeSelf);
        inspect_Name.text = text;
        inspect_Rank.text = "World Rank: " + rankNumber;
        inspect_Skill.text = "Skill: " + skillRating;
        inspect_GamesPlayed.text = "Games Played: " + gamesPlayed;
        string timeString = string.Empty;
        // timeplayed is treated as seconds. Above 7200 it shows whole hours, truncated (9000 gives
        // "2 hrs"). Above 3600 up to 7200 it shows "1 hr". Otherwise it shows whole minutes (3600
        // gives "60 min").
        if(timeplayed > (2 * 60 * 60))
        {
            timeString = (timeplayed / (60 * 60)) + " hrs";
        } else if (timeplayed > (60 * 60))
        {
            timeString = "1 hr";
        } else
        {
            timeString = (timeplayed / 60) + " min";
        }

        inspect_TimePlayed.text = "Time Played: " + timeString;
    }
}
