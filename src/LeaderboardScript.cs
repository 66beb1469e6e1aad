using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Toggles the leaderboard screen and starts a highscore download on each call, whether opening or
/// closing.
/// </summary>
public class LeaderboardScript : MonoBehaviour {
    public static LeaderboardScript instance;
    public DatabaseScript dbs;

    public void OpenLeaderboard()
    {
        dbs.DownloadHighscores();
        MainScript.instance.LeaderboardScreen.SetActive(!MainScript.instance.LeaderboardScreen.activeSelf);
    }
}
