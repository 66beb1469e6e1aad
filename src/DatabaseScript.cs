/*
 * Uses a web leaderboard service over plain HTTP GET requests to add a name and score, delete an
 * entry by name, and download the pipe-delimited list. A download makes two requests in a row. The
 * first list is used to delete duplicate entries for one player, keeping the one with the highest
 * combined value. The list is then fetched again, parsed into Highscore structs and handed to
 * displayHighscores. Each request runs inside a coroutine that polls isDone once per frame. Nested
 * coroutines are stepped with MoveNext, so every delete finishes before the second fetch starts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;

public class DatabaseScript : MonoBehaviour
{
    /// <summary>
    /// Base address of the service. Writes (add and delete) add the private code to the path, and
    /// reads add the public code.
    /// </summary>
    public const string webURL = "http://dreamlo.com/lb/";

    private const string privateCode = "YOUR_DREAMLO_PRIVATE_CODE";
    public const string publicCode = "YOUR_DREAMLO_PUBLIC_CODE";
    /// <summary>
    /// getHighScores writes into this component's playerScores and then notifies it, so it must be
    /// assigned before any download completes.
    /// </summary>
    public ScoreDisplayScript displayHighscores;

    /// <summary>
    /// Replaced on each successful parse; it holds one entry per non-empty line of the response.
    /// </summary>
    public Highscore[] highscoresList;

    void Awake()
    {
    }

    public void Remove(string username)
    {
        StartCoroutine(RemoveScore(username));
    }

    /// <summary>
    /// Deletes the server entry whose name equals username. The name is URL-escaped so that
    /// characters such as '/' stay inside one path segment. The coroutine logs either the error or
    /// the response body, then disposes the request.
    /// </summary>
    IEnumerator RemoveScore(string username)
    {
        UnityWebRequest www = UnityWebRequest.Get(webURL + privateCode + "/delete/" + WWW.EscapeURL(username));
        AsyncOperation async = www.SendWebRequest();
        while (!async.isDone)
        {
            yield return null;
        }
        yield return null;
        if (www.isNetworkError || www.isHttpError)
        {
            Debug.LogError("www - " + www.error);
        }
        else
        {
            Debug.Log(www.downloadHandler.text);
        }
        www.Dispose();

    }

    /// <summary>
    /// Fire-and-forget: the caller gets no result, and a failure is only logged.
    /// </summary>
    public void AddNewHighscore(string username, long score)
    {
        StartCoroutine(UploadNewHighscore(username, score));
    }

    IEnumerator UploadNewHighscore(string username, long score)
    {
        UnityWebRequest www = UnityWebRequest.Get(webURL + privateCode + "/add/" + WWW.EscapeURL(username) + "/" + score);
        AsyncOperation async = www.SendWebRequest();
        while (!async.isDone)
        {
            yield return null;
        }
        yield return null;
        if (www.isNetworkError || www.isHttpError)
        {
            Debug.LogError("www - " + www.error);
        }
        www.Dispose();
    }

    public void DownloadHighscores()
    {

        StartCoroutine("DownloadHighscoresFromDatabase");
    }

    /// <summary>
    /// Fetches the list, removes duplicates against the server, then fetches again so the displayed
    /// list reflects the deletes.
    /// </summary>
    IEnumerator DownloadHighscoresFromDatabase()
    {
        UnityWebRequest www = UnityWebRequest.Get(webURL + publicCode + "/pipe/");
        AsyncOperation async = www.SendWebRequest();
        while (!async.isDone)
        {
            yield return null;
        }
        yield return null;
        // Duplicate removal is skipped when the first fetch fails, but the second fetch still
        // runs.
        if (string.IsNullOrEmpty(www.error))
        {
            // Stepping removeDuplicates one frame at a time inside this coroutine makes its
            // deletes run one after another, all before the refetch.
            IEnumerator e = removeDuplicates(www.downloadHandler.text);
            while (e.MoveNext())
            {
                yield return null;
            }
            yield return null;
        }
        www.Dispose();
        www = UnityWebRequest.Get(webURL + publicCode + "/pipe/");
        async = www.SendWebRequest();
        while (!async.isDone)
        {
            yield return null;
        }
        yield return null;
        // On a failed second fetch, highscoresList and the display keep their previous contents.
        if (string.IsNullOrEmpty(www.error))
        {
            getHighScores(www.downloadHandler.text);
        }
        www.Dispose();
    }

    /// <summary>
    /// Each line is "name|value|...". The name field is split on commas: pieces 0 and 1 joined form
    /// the player key, and pieces 2 to 5 plus the value field are summed. For example,
    /// "Ann,X,1,2,3,4|10" gives key "AnnX" and value 20. A name with fewer than six comma pieces,
    /// or a non-integer part, throws and ends the whole download coroutine.
    /// </summary>
    IEnumerator removeDuplicates(string text)
    {
        string[] entries = text.Split(new char[] { '\n' }, System.StringSplitOptions.RemoveEmptyEntries);
        List<string> names = new List<string>();
        List<int> values = new List<int>();
        // Parallel to names and values: the full name string of the entry currently kept for each
        // key, needed to delete it on the server.
        List<string> removeIDs = new List<string>();
        for (int i = 0; i < entries.Length; i++)
        {
            string[] entryInfo = entries[i].Split(new char[] { '|' });
            string[] usernamePieces = entryInfo[0].Split(new char[] { ',' });
            string username = usernamePieces[0] + usernamePieces[1];
            int value = int.Parse(usernamePieces[2]) + int.Parse(usernamePieces[3])
                + int.Parse(usernamePieces[4]) + int.Parse(usernamePieces[5]) + int.Parse(entryInfo[1]);
            string fullName = entryInfo[0];
            // names holds each key once, so the scan below finds the single kept entry.
            if (names.Contains(username))
            {
                int index = 0;
                for (int a = 0; a < names.Count; a++)
                {
                    if (names[a] == username)
                    {
                        index = a;
                    }
                }
                IEnumerator e = null;
                // If the kept value is higher, the new entry is deleted. On a tie or a lower kept
                // value, the old entry is deleted and the new one takes its place. Example: kept
                // 20 and new 15 deletes the new one; kept 20 and new 20 deletes the old one.
                if (values[index] > value)
                {
                    e = RemoveScore(fullName);
                }
                else
                {
                    e = RemoveScore(removeIDs[index]);
                    removeIDs[index] = fullName;
                    values[index] = value;
                }

                // Waits for this delete to finish before reading the next line.
                while (e.MoveNext())
                {
                    yield return null;
                }
                yield return null;
            }
            else
            {
                removeIDs.Add(fullName);
                values.Add(value);
                names.Add(username);
            }
        }
        yield return null;
    }

    /// <summary>
    /// Parses "name|score|..." lines in server order into Highscore values. The name is kept whole,
    /// commas included. A line without a numeric second field makes long.Parse throw before the
    /// display is touched.
    /// </summary>
    public void getHighScores(string textStream)
    {
        string[] entries = textStream.Split(new char[] { '\n' }, System.StringSplitOptions.RemoveEmptyEntries);
        highscoresList = new Highscore[entries.Length];

        for (int i = 0; i < entries.Length; i++)
        {
            string[] entryInfo = entries[i].Split(new char[] { '|' });
            string username = entryInfo[0];
            long score = long.Parse(entryInfo[1]);
            highscoresList[i] = new Highscore(username, score);
        }
        // Cleared first, so the display holds only this download's entries.
        displayHighscores.playerScores.Clear();
        for (int a = 0; a < highscoresList.Length; a++)
        {
            displayHighscores.playerScores.Add(highscoresList[a]);
        }
        displayHighscores.OnHighscoresDownloaded();
    }
}
/// <summary>
/// Plain value pair of a leaderboard name and score.
/// </summary>
public struct Highscore
{
    public string username;
    public long score;

    public Highscore(string _username, long _score)
    {
        username = _username;
        score = _score;
    }
}
