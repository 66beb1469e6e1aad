/*
 * Drives the end-of-run screen and is reachable through a static instance set in Awake. UpdateText
 * copies the run's stats from MainScript into labels, converting vertical displacement to miles.
 * ExtraLife resumes the run once. Home returns to the main menu, swaps the music and grants free
 * spins through PlayerPrefs based on time played and on games played.
 */
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

public class EndGameScript : MonoBehaviour {
    public static EndGameScript instance;

    public Text points;
    public Text trees;
    public Text snowmen;
    public Text crystals;
    public Text distance;

    /// <summary>
    /// Set by ExtraLife; nothing here clears it, so only the first call resumes play.
    /// </summary>
    public bool extraLifeUsed;

    public GameObject FreeSpin;

    private void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Hides this screen, resumes play and refreshes skins; it does nothing after the first use.
    /// </summary>
    public void ExtraLife()
    {
        if (!extraLifeUsed)
        {
            extraLifeUsed = true;
            MainScript.instance.EndGameScreen.SetActive(false);
            MainScript.instance.isPlaying = true;
            SkinManager.UpdateSkins();
        }
    }

    public void UpdateText() {
        points.text = MainScript.instance.PointsText.text;
        snowmen.text = MainScript.snowmenHit.ToString();
        crystals.text = MainScript.crystalsPickedUp.ToString();
        trees.text = MainScript.treesHit.ToString();
        // Halves the y displacement, truncates it to a whole number, then divides by 5280.
        // Example: y = 15000 gives 7500, then 1.420454..., shown as "1.42".
        long distancePixels = (long)MainScript.instance.totalDisplacement.y / 2;
        float distanceMiles = (float)distancePixels / 5280;
        string distanceString = distanceMiles.ToString();
        if (distanceString.Contains("."))
        {
            // The substring starts at the dot, so a length of 3 or more means two or more
            // decimals, which are cut to two. With one decimal a zero is appended: "1.5" becomes
            // "1.50". Whole numbers have no dot and stay as they are.
            if (distanceString.Substring(distanceString.IndexOf(".")).Length >= 3)
            {
                distanceString = distanceString.Substring(0, distanceString.IndexOf(".") + 3);
            }
            else
            {
                distanceString = distanceString.Substring(0, distanceString.IndexOf(".") + 2) + "0";
            }
        }
        
        distance.text = distanceString + " mi";
    }
    public void Home() {
        MainScript.instance.MainMenu.SetActive(true);
        MainScript.instance.EndGameScreen.SetActive(false);
        SoundScript.instance.MainMusic.SetActive(true);
        SoundScript.instance.GameMusic.SetActive(false);

        // Both values are stored as strings, and a non-numeric stored value makes Parse throw.
        int freePlays = int.Parse(PlayerPrefs.GetString("FREESPINS", "0"));
        long timePlayed = long.Parse(PlayerPrefs.GetString("TIMEPLAYED", "0"));
        // Grants one spin for every 660 units of TIMEPLAYED beyond those already granted, and at
        // most one per call. Example: freePlays 2 and timePlayed 2000 gives 3 * 660 = 1980 < 2000,
        // so a spin is granted and freePlays becomes 3.
        if ((freePlays+1) * 660 < timePlayed)
        {
            int spinCount = PlayerPrefs.GetInt("SPINS", 0);
            spinCount++;
            PlayerPrefs.SetInt("SPINS", spinCount);
            freePlays++;
            PlayerPrefs.SetString("FREESPINS", freePlays.ToString());
            this.FreeSpin.SetActive(true);
        } else {
            // The review prompt is considered only when no time-based spin was granted and at
            // least 40 games have been played; Spawn itself shows it only once.
            long gamesPlayed = long.Parse(PlayerPrefs.GetString("GAMES PLAYED", "0"));
            if (gamesPlayed >= 40) {
                ReviewPrompt.Spawn();
            }
        }
        // Bonus spins when the stored games count is exactly "1" or "3". These stack with the
        // time-based grant, and each one also raises the time threshold by bumping freePlays.
        if (PlayerPrefs.GetString("GAMES PLAYED", "0") == "1")
        {
            int spinCount = PlayerPrefs.GetInt("SPINS", 0);
            spinCount++;
            PlayerPrefs.SetInt("SPINS", spinCount);
            freePlays++;
            PlayerPrefs.SetString("FREESPINS", freePlays.ToString());
            this.FreeSpin.SetActive(true);
        }
        if (PlayerPrefs.GetString("GAMES PLAYED", "0") == "3")
        {
            int spinCount = PlayerPrefs.GetInt("SPINS", 0);
            spinCount++;
            PlayerPrefs.SetInt("SPINS", spinCount);
            freePlays++;
            PlayerPrefs.SetString("FREESPINS", freePlays.ToString());
            this.FreeSpin.SetActive(true);
        }
    }

    /// <summary>
    /// Only hides the screen; play state is left unchanged.
    /// </summary>
    public void Close()
    {
        MainScript.instance.EndGameScreen.SetActive(false);
    }
}
