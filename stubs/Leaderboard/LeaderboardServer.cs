// Stand-in for the online leaderboard the game posts to (ScoreSystem with selector 1): a plain
// HTTP server on this machine that keeps players and scores in memory while it runs and answers
// the four form posts the game makes in the XML its parser reads.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;

namespace Leaderboard
{
    public class LeaderboardServer : IDisposable
    {
        class Entry
        {
            public string Username;
            public int Score;
            public string Difficulty;
        }

        readonly HttpListener listener = new HttpListener();
        readonly HashSet<string> players = new HashSet<string>();
        readonly List<Entry> scores = new List<Entry>();

        /// <param name="prefix">Where to listen, such as http://127.0.0.1:5123/</param>
        public LeaderboardServer(string prefix)
        {
            listener.Prefixes.Add(prefix);
        }

        public void Start()
        {
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (HttpListenerException)
                {
                    return;
                }
                string body;
                using (var reader = new StreamReader(context.Request.InputStream))
                {
                    body = reader.ReadToEnd();
                }
                byte[] answer = Encoding.UTF8.GetBytes(Answer(context.Request.Url.AbsolutePath, ParseForm(body)));
                context.Response.ContentType = "text/xml";
                context.Response.ContentLength64 = answer.Length;
                context.Response.OutputStream.Write(answer, 0, answer.Length);
                context.Response.Close();
            }
        }

        static Dictionary<string, string> ParseForm(string body)
        {
            var form = new Dictionary<string, string>();
            foreach (string pair in body.Split('&', StringSplitOptions.RemoveEmptyEntries))
            {
                int equals = pair.IndexOf('=');
                string name = equals < 0 ? pair : pair.Substring(0, equals);
                form[WebUtility.UrlDecode(name)] = equals < 0 ? "" : WebUtility.UrlDecode(pair.Substring(equals + 1));
            }
            return form;
        }

        static string Field(Dictionary<string, string> form, string name)
        {
            string value;
            return form.TryGetValue(name, out value) ? value : "";
        }

        string Answer(string path, Dictionary<string, string> form)
        {
            string username = Field(form, "username");
            lock (players)
            {
                switch (path)
                {
                    case "/api/getPlayer":
                        if (!players.Contains(username))
                            return "<error>Player not found</error>";
                        return "<players><player username=\"" + Escape(username) + "\" /></players>";

                    case "/api/createPlayer":
                        if (username.Trim().Length == 0)
                            return "<error>A username is required</error>";
                        if (!players.Add(username))
                            return "<error>Username already taken</error>";
                        return "<success>The player has been created</success>";

                    case "/api/createScore":
                        int score;
                        if (!players.Contains(username))
                            return "<error>Player not found</error>";
                        if (!int.TryParse(Field(form, "score"), out score))
                            return "<error>A whole-number score is required</error>";
                        scores.Add(new Entry { Username = username, Score = score, Difficulty = Field(form, "difficulty") });
                        return "<success>The score has been saved</success>";

                    case "/api/getBestScores":
                        int limit;
                        if (!int.TryParse(Field(form, "limit"), out limit))
                            limit = 10;
                        string difficulty = Field(form, "difficulty");
                        // No whitespace between elements: the game's parser looks for ` /><`
                        // after each score.
                        var xml = new StringBuilder("<scores>");
                        foreach (Entry e in scores.Where(e => e.Difficulty == difficulty).OrderByDescending(e => e.Score).Take(limit))
                        {
                            xml.Append("<score username=\"" + Escape(e.Username) + "\" email=\"\" difficulty=\"" + Escape(e.Difficulty) +
                                       "\" platform=\"\" score=\"" + e.Score + "\" />");
                        }
                        return xml.Append("</scores>").ToString();

                    default:
                        return "<error>Unknown request</error>";
                }
            }
        }

        static string Escape(string text)
        {
            return WebUtility.HtmlEncode(text);
        }

        public void Dispose()
        {
            listener.Close();
        }
    }
}
