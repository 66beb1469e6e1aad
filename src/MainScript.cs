/*
 * Runs one round of the game. StartGame hides the menu, swaps the music, zeroes the static run
 * counters and notes the start time. EndGame stops play, adds to the saved counts of games and
 * seconds played, and shows the end screen. Other scripts reach this class through the static
 * instance set in Awake, and it reaches SoundScript, EndGameScript, ItemBuffScript and SkinManager
 * through their static instances. The other public methods are single in-game actions on the
 * snowball, the penguin and the trees.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MainScript : MonoBehaviour {
    public static MainScript instance;

    public Text PointsText;
    public bool isPlaying;
    public bool paused;
    public Vector3 totalDisplacement;

    public GameObject MainMenu;
    public GameObject EndGameScreen;
    public GameObject LeaderboardScreen;
    public GameObject snowExplosion;

    public GameObject Snowball;
    public List<GameObject> Trees;
    public GameObject Pengu;

    public static int snowmenHit;
    public static int crystalsPickedUp;
    public static int treesHit;
    public static float velocity;
    public static Vector3 SnowballPosition_Trail;

    float startTime;

    void Awake()
    {
        instance = this;
    }

    public void StartGame()
    {
        MainMenu.SetActive(false);
        SoundScript.instance.MainMusic.SetActive(false);
        SoundScript.instance.GameMusic.SetActive(true);
        snowmenHit = 0;
        crystalsPickedUp = 0;
        treesHit = 0;
        totalDisplacement = Vector3.zero;
        EndGameScript.instance.extraLifeUsed = false;
        startTime = Time.time;
        isPlaying = true;
        ItemBuffScript.instance.Set();
        SkinManager.UpdateSkins();
    }

    public void Pause()
    {
        paused = !paused;
    }

    public void EndGame()
    {
        isPlaying = false;
        SkinManager.HideAllSkins();
        // A run that goes on after its extra life is one game, its time counted once.
        if (!EndGameScript.instance.extraLifeUsed)
        {
            // Counts are kept as strings and parsed as long, with "0" when the key is missing. A
            // malformed saved value makes long.Parse throw before the end screen is shown.
            long gamesPlayed = long.Parse(PlayerPrefs.GetString("GAMES PLAYED", "0")) + 1;
            PlayerPrefs.SetString("GAMES PLAYED", gamesPlayed.ToString());
        }
        // Seconds are cut to a whole number, so a run of 12.7 s adds 12. Resetting startTime means
        // a run that goes on after its extra life adds only its new time at the next EndGame.
        long timePlayed = long.Parse(PlayerPrefs.GetString("TIMEPLAYED", "0")) + (long)(Time.time - startTime);
        PlayerPrefs.SetString("TIMEPLAYED", timePlayed.ToString());
        startTime = Time.time;
        EndGameScreen.SetActive(true);
        EndGameScript.instance.UpdateText();
    }

    public void SummonPingu()
    {
        Pengu.SetActive(true);
    }

    public void DrinkPotion()
    {
        Snowball.transform.localScale += Vector3.one * 0.1f;
    }

    public void CutTree()
    {
        if (Trees.Count == 0)
        {
            return;
        }
        // Trees are cut from the front of the list, and the emptiness check above keeps an empty
        // list from throwing.
        GameObject tree = Trees[0];
        Trees.RemoveAt(0);
        // The explosion copy is placed at the tree's local position under the tree's own parent,
        // and it is removed 1.2 seconds of game time later.
        GameObject p = Instantiate(snowExplosion, tree.transform.localPosition, Quaternion.identity, tree.transform.parent);
        Destroy(p, 1.2f);
        Destroy(tree);
    }
}
