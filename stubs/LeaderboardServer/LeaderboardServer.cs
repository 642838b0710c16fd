// Stand-in for the game's leaderboard server, and for the analytics host: it keeps in memory
// what it is sent and answers from it. The game names its hosts in its URLs; the setting
// http_proxy=http://127.0.0.1:PORT sends every request here, and only the path and query count.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;

public static class LeaderboardServer
{
    /// <summary>Every line the server printed (its analytics hits).</summary>
    public static readonly List<string> Printed = new List<string>();

    public static void Main(string[] args) { Create(args).Run(); }

    public static WebApplication Create(string[] args)
    {
        WebApplicationBuilder builder = WebApplication.CreateBuilder(args);
        builder.Logging.ClearProviders();
        WebApplication app = builder.Build();
        Board board = new Board();
        app.Run(board.Answer);
        return app;
    }

    class Entry
    {
        public string userId;
        public int level, score;
    }

    class Board
    {
        readonly List<Entry> scores = new List<Entry>();
        readonly Dictionary<string, string> names = new Dictionary<string, string>();

        public Task Answer(HttpContext context)
        {
            IQueryCollection query = context.Request.Query;
            string user = query["userId"];
            int.TryParse(query["level"], out int level);
            lock (scores)
            {
                switch (context.Request.Path.Value)
                {
                    case "/smleaderboardv2/SaveScore":
                        if (!string.IsNullOrEmpty(query["name"])) names[user] = query["name"];
                        Entry entry = scores.FirstOrDefault(e => e.userId == user && e.level == level);
                        if (entry == null) scores.Add(entry = new Entry { userId = user, level = level, score = int.MinValue });
                        entry.score = Math.Max(entry.score, int.Parse(query["score"]));
                        return context.Response.WriteAsync("OK");
                    case "/smleaderboardv2/Name":
                        names[user] = query["name"];
                        return context.Response.WriteAsync("OK");
                    case "/smleaderboardv2/GetScore":
                        context.Response.ContentType = "application/json";
                        return context.Response.WriteAsync(JsonSerializer.Serialize(List(query, user)));
                    default:
                        string line = "server: " + context.Request.Path + context.Request.QueryString;
                        lock (Printed) Printed.Add(line);
                        Console.WriteLine(line);
                        return Task.CompletedTask;
                }
            }
        }

        Dictionary<string, object> List(IQueryCollection query, string user)
        {
            List<Entry> board = scores.Where(e => string.IsNullOrEmpty(query["level"]) || e.level.ToString() == query["level"])
                .OrderByDescending(e => e.score).ToList();
            Entry mine = board.FirstOrDefault(e => e.userId == user);
            int position = int.TryParse(query["HS"], out int hs) ? board.Count(e => e.score > hs)
                : mine != null ? board.IndexOf(mine) : board.Count;
            int limit = int.TryParse(query["limit"], out int l) ? l : board.Count;
            Dictionary<string, object> answer = new Dictionary<string, object>
            {
                ["score"] = board.Take(limit).Select(Row).ToList(),
                ["user-position"] = position,
                ["totalUsers"] = board.Count,
                ["user-score"] = mine == null ? 0 : mine.score,
            };
            if (mine != null) answer["userInfo"] = Row(mine);
            return answer;
        }

        Dictionary<string, object> Row(Entry e)
        {
            return new Dictionary<string, object>
            {
                ["name"] = names.TryGetValue(e.userId, out string name) ? name : "",
                ["score"] = e.score,
                ["level"] = e.level,
                ["countryName"] = "NA",
            };
        }
    }
}
