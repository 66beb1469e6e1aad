/*
 * Drives the leaderboard end to end. A loopback HTTP server stores the game's score posts and
 * serves them back, while frames are stepped until the game's requests land. Another test feeds
 * score text straight into the database parser and opens one row in the inspect screen. A theory
 * pins how seconds played are worded.
 */
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using Xunit;

public class LeaderboardTests
{
    [Fact]
    public void OpeningTheLeaderboardRemovesAPlayersLowerEntryAndShowsTheRest()
    {
        // Port 0 lets the OS choose a free port, which is read back to build the server address.
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        new Thread(() => LeaderboardServer.Serve(listener)) { IsBackground = true }.Start();
        string server = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port;
        // HTTP clients that honour http_proxy now send the game's requests to the local server.
        System.Environment.SetEnvironmentVariable("http_proxy", server);
        PlayerPrefs.DeleteAll();
        Play.Start();
        DatabaseScript database = Scenes.Find("Database").GetComponent<DatabaseScript>();
        string Board() => new HttpClient().GetStringAsync(server + "/lb/code/pipe/").Result;
        void FramesUntil(System.Func<bool> done)
        {
            // Runs at most 2000 frames with a 5 ms sleep each, so the background server thread has
            // time to answer; it stops early once the condition holds.
            for (int i = 0; i < 2000 && !done(); i++)
            {
                Engine.Frame();
                Thread.Sleep(5);
            }
        }

        database.AddNewHighscore("bob,3,1,1,1,1", 100);
        database.AddNewHighscore("ann,7,10,5,300,1", 95);
        database.AddNewHighscore("ann,7,12,6,7300,1", 90);
        database.AddNewHighscore("ann,7,500,1,1,1", 80);
        // Waits until all four posts are stored, counting one newline-terminated line per entry.
        FramesUntil(() => Board().Count(c => c == '\n') == 4);
        Scenes.Find("Leaderboard").GetComponent<LeaderboardScript>().OpenLeaderboard();
        ScoreDisplayScript scores = Scenes.Find("LeaderboardScreen").GetComponent<ScoreDisplayScript>();
        FramesUntil(() => scores.rows[0].text != "");

        Assert.True(scores.gameObject.activeSelf);
        // After opening, ann's 95 and 80 entries are gone, leaving one line per player.
        Assert.Equal("bob,3,1,1,1,1|100\nann,7,12,6,7300,1|90\n", Board());
        Assert.Equal(new[] { "1. bob 100", "2. ann 90", "" }, scores.rows.Take(3).Select(t => t.text));
    }

    [Fact]
    public void RowClickInspectsThatPlayer()
    {
        PlayerPrefs.DeleteAll();
        Play.Start();
        // Each entry is comma fields, then a pipe and the score. Row 1 is ann, whose fields give
        // skill 12, 6 games and 7300 seconds, as the inspect texts below show.
        Scenes.Find("Database").GetComponent<DatabaseScript>().getHighScores("bob,3,8,2,100,0|95\nann,7,12,6,7300,1|90\n");
        Scenes.Find("LeaderboardScreen").GetComponent<ScoreDisplayScript>().Inspect(1);

        InspectScript inspect = InspectScript.instance;
        Assert.True(inspect.InspectScreen.activeSelf);
        Assert.Equal(new[] { "ann", "World Rank: 2", "Skill: 12", "Games Played: 6", "Time Played: 2 hrs" },
            new[] { inspect.inspect_Name, inspect.inspect_Rank, inspect.inspect_Skill, inspect.inspect_GamesPlayed, inspect.inspect_TimePlayed }.Select(t => t.text));
    }

    [Theory]
    [InlineData(7300, "Time Played: 2 hrs")]
    [InlineData(7200, "Time Played: 1 hr")]
    [InlineData(3599, "Time Played: 59 min")]
    public void TimePlayedIsShownInHoursOneHourOrMinutes(long seconds, string shown)
    {
        PlayerPrefs.DeleteAll();
        Play.Start();
        InspectScript.instance.OpenInspect("ann", 1, 1, 1, seconds);
        Assert.Equal(shown, InspectScript.instance.inspect_TimePlayed.text);
    }
}
