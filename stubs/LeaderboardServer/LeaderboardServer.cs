/*
 * Stand-in for the online leaderboard service that DatabaseScript calls, which can't be reached
 * here: one board kept in memory while it runs, served on the loopback address only.
 *   dotnet run --project stubs/LeaderboardServer -- PORT
 * It answers whatever the code in the path:
 *   /lb/CODE/add/NAME/SCORE   stores NAME with SCORE, keeping the higher score for a NAME it has
 *   /lb/CODE/delete/NAME      removes NAME
 *   /lb/CODE/pipe/            one NAME|SCORE line an entry, highest score first
 * The game reaches it through http_proxy, so a request line may hold the full address.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;

public static class LeaderboardServer
{
    public static void Main(string[] args)
    {
        Serve(new TcpListener(IPAddress.Loopback, int.Parse(args[0])));
    }

    public static void Serve(TcpListener listener)
    {
        Dictionary<string, long> board = new Dictionary<string, long>();
        listener.Start();
        Console.WriteLine("leaderboard on http://" + listener.LocalEndpoint);
        while (true)
        {
            using (TcpClient client = listener.AcceptTcpClient())
            {
                StreamReader reader = new StreamReader(client.GetStream());
                string[] request = (reader.ReadLine() ?? "").Split(' ');
                while (!string.IsNullOrEmpty(reader.ReadLine()))
                {
                }
                // "", "lb", CODE, call, NAME, SCORE
                string[] path = new Uri(new Uri("http://localhost"), request.Length > 1 ? request[1] : "/").AbsolutePath.Split('/');
                string call = path.Length > 3 ? path[3] : "";
                string name = path.Length > 4 ? WebUtility.UrlDecode(path[4]) : "";
                string status = "200 OK";
                string body = "OK";
                if (call == "add" && path.Length > 5 && long.TryParse(path[5], out long score))
                {
                    board[name] = board.TryGetValue(name, out long old) ? Math.Max(old, score) : score;
                }
                else if (call == "delete")
                {
                    board.Remove(name);
                }
                else if (call == "pipe")
                {
                    body = string.Concat(board.OrderByDescending(e => e.Value).Select(e => e.Key + "|" + e.Value + "\n"));
                }
                else
                {
                    status = "404 Not Found";
                }
                byte[] content = Encoding.UTF8.GetBytes(body);
                client.GetStream().Write(Encoding.ASCII.GetBytes("HTTP/1.1 " + status + "\r\nContent-Type: text/plain\r\nContent-Length: " + content.Length + "\r\nConnection: close\r\n\r\n"));
                client.GetStream().Write(content);
            }
        }
    }
}
