/*
 * Fills the leaderboard's text rows from playerScores with rank, the part of the username before
 * its first comma, and the score, and it blanks any rows left over. Inspect takes the third to
 * fifth comma pieces of a row's username as numbers.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ScoreDisplayScript : MonoBehaviour {
    public List<Highscore> playerScores = new List<Highscore>();
    public List<Text> rows;

    public void OnHighscoresDownloaded()
    {
        for (int i = 0; i < rows.Count; i++)
        {
            rows[i].text = string.Empty;
            if (i < playerScores.Count)
            {
                rows[i].text = (i + 1) + ". " + playerScores[i].username.Split(',')[0] + " " + playerScores[i].score;
            }
        }
    }

    public void Inspect(int row)
    {
        string[] pieces = playerScores[row].username.Split(',');
        InspectScript.instance.OpenInspect(pieces[0], row + 1, long.Parse(pieces[2]), long.Parse(pieces[3]), long.Parse(pieces[4]));
    }
}
