/*
 * Runs the score screen shown after a game and talks to one of two online leaderboards, picked by
 * the selector passed to the constructor: 1 sends synchronous form posts to the server named by
 * SC_Server, and 2 sends signed GET requests to the GameJolt API. Update reads mouse, keyboard and
 * gamepad each frame, submits the game-over total once the player enters a name, and fetches the
 * best scores. Draw paints the panel, the input boxes and whichever list the mode filled. The
 * form-post path blocks the game thread and scans the reply text into the instance scores list,
 * while the GameJolt path finishes on worker threads and swaps a new list into static GJ_scores.
 * Both paths report through the static success and displaySuccess flags, which Update times out
 * and Draw turns into a banner, and every instance shares them.
 */
using System;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using System.Net;
using System.Collections.Generic;
using System.Text;
using System.Security.Cryptography;
using System.Timers;
using System.Linq;
using System.ComponentModel;
using Newtonsoft.Json;
using PuzzleGame.GameManagment.Scoroid;

namespace PuzzleGame.GameManagment.Scoreoid
{
    public class ScoreSystem
    {
        #region Variables for the Local Scoring System

        /// <summary>
        /// Next position handed out by the form-post parser, which restarts it at 1. The GameJolt
        /// parser counts from 0 with its own counter.
        /// </summary>
        static int scorecounter = 1;
        /// <summary>
        /// Shared outcome of the last request in either mode. A request sets displaySuccess to
        /// start the banner, and success chooses between SUCCESS and CONNECTION ERROR. Both are
        /// static, so GameJolt worker threads write them while Update and Draw read them on the
        /// game thread.
        /// </summary>
        public static bool success = true, displaySuccess = false;
        /// <summary>
        /// Scan cursors of the form-post parser (the GameJolt parser keeps its own). textDrawer1
        /// walks backwards through the response, and textDrawer2 walks forward from it to the end
        /// of a value.
        /// </summary>
        static int textDrawer1 = 0, textDrawer2 = 0;
        /// <summary>
        /// Switches Draw from the Loading text to the score list. Either parser sets it once it has
        /// built a list, and because it is static, one finished fetch turns the list on for every
        /// instance.
        /// </summary>
        static bool listDrawer = false;
        /// <summary>
        /// Tracks which of the three fields of the current record the form-post parser has found. A
        /// row is added only when all three are true, and then all three are cleared together.
        /// </summary>
        static bool scoreBool = false, usernameBool = false, difficultyBool = false;
        int Selector; //The selector is the variable that decides which set of features will be used.
        int loader;
        /// <summary>
        /// Set when gamepad B goes down. The screen closes on the frame B is seen released, so
        /// holding B closes it once rather than on every frame.
        /// </summary>
        bool controllerquit = false;
        /// <summary>
        /// Scratch slot for swapping two Position values in SC_GetScores.
        /// </summary>
        int numberHolder;
        /// <summary>
        /// Cleared by each way out that Update handles: Escape, a released B button and the exit
        /// button.
        /// </summary>
        public bool Active;
        /// <summary>
        /// Frame counter for both the result banner and SC_textPrinter. Both add to the same
        /// counter, so when both are on it passes 100 in about half the frames.
        /// </summary>
        int successTimer = 0;
        ScoreButtons exitButton;
        Texture2D exitTextureOn, exitTextureOff, exitShaddow, rectTexture;
        /// <summary>
        /// A 15 by 15 box at the cursor, rebuilt each Update. Buttons test it with Intersects, so a
        /// hit reaches 14 pixels left of and above a button. With enterButton at x 445, a cursor at
        /// x 431 hits (box right edge 446) and one at x 430 misses (right edge 445).
        /// </summary>
        Rectangle mousePos = new Rectangle(Mouse.GetState().X, Mouse.GetState().Y, 15, 15);
        /// <summary>
        /// The Enter Score button. Draw writes its label 5 pixels in from the corner and outlines
        /// it with DrawRectangle.
        /// </summary>
        Rectangle enterButton = new Rectangle(445, 455, 120, 25);
        Rectangle scoreButton = new Rectangle(500, 300, 100, 50);
        Rectangle checkScoresButton = new Rectangle(445, 345, 120, 25);
        /// <summary>
        /// starting makes the next Update fetch the list once in the chosen mode, and every exit
        /// path sets it back so that reopening the screen fetches again. Update clears
        /// SC_textPrinter after the same 100-frame count as the banner.
        /// </summary>
        bool starting = true, SC_textPrinter = false;
        /// <summary>
        /// True while the name box (and in mode 2 the token box) takes input. It turns false after
        /// a submit, and the Refresh button takes over. Every exit path restores it.
        /// </summary>
        public bool accountLoginPage = true;
        /// <summary>
        /// Its text is sent, escaped, as the username in every request.
        /// </summary>
        TextBoxWriter accountName = new TextBoxWriter("Username", new Rectangle(395, 390, 220, 25), false);
        /// <summary>
        /// Token box, updated and drawn only in mode 2. On submit its text becomes the GameJolt
        /// user token.
        /// </summary>
        TextBoxWriter accountPassword = new TextBoxWriter("Token", new Rectangle(395, 420, 220, 25), false);
        /// <summary>
        /// Rows parsed by SC_GetScores for mode 1. Draw lists them by their Position.
        /// </summary>
        public List<Scores> scores = new List<Scores>();
        string SC_ApiKey = "YOUR_SCOREOID_API_KEY";
        string SC_GameID = "YOUR_SCOREOID_GAME_ID";
        /// <summary>
        /// Reader over the last form-post reply. SC_PostRequest disposes it after reading.
        /// </summary>
        System.IO.StreamReader SC_streamText;
        /// <summary>
        /// Values of the record that the form-post parser is assembling, kept until all three flags
        /// are set.
        /// </summary>
        static string UserNameHolder, ScoreHolder, difficultyHolder;
        /// <summary>
        /// Body of the last form-post reply, or an error element built from the exception. Each SC_
        /// request method reads it right after SC_PostRequest. An empty body leaves the earlier
        /// answer in place.
        /// </summary>
        string holdText;
        #endregion

        /// <summary>
        /// Fixes the mode for the life of the screen. Mode 1 draws only the name box and lowers it
        /// from y 390 to 400. Mode 2 keeps it at 390, above the token box at 420.
        /// </summary>
        public ScoreSystem(int selector)
        {
            Selector = selector;
            if (selector == 1)
                accountName.rect.Y = 400;
        }

        /// <summary>
        /// Loads the exit button's textures through the game's content manager. It must run before
        /// Update or Draw, which use exitButton and rectTexture.
        /// </summary>
        public void LoadContent()
        {
            exitTextureOn = PuzzleGame1.Instance().Content.Load<Texture2D>("Assets/Textures/ScoreScreen/Buttons/scoreExit_on");
            exitTextureOff = PuzzleGame1.Instance().Content.Load<Texture2D>("Assets/Textures/ScoreScreen/Buttons/scoreExit_off");
            exitShaddow = PuzzleGame1.Instance().Content.Load<Texture2D>("Assets/Textures/ScoreScreen/Buttons/exitShaddow");
            exitButton = new ScoreButtons(exitTextureOn, exitTextureOff, exitShaddow);
            // The 1x1 white texture DrawRectangle stretches, made once.
            rectTexture = new Texture2D(PuzzleGame1.Instance().GraphicsDevice, 1, 1);
            rectTexture.SetData(new[] { Color.White });
        }

        #region Local Scoring System Requests
        /// <summary>
        /// Address of the score server: the SCORE_SERVER setting when it is set (such as the local
        /// stand-in), else the online service.
        /// </summary>
        static string SC_Server()
        {
            return Environment.GetEnvironmentVariable("SCORE_SERVER") ?? "https://www.scoreoid.com";
        }

        /// <summary>
        /// Reports whether a host name resolves, and each SC_ request method calls it before
        /// posting. The answer counts only if the first resolved address prints as more than six
        /// characters. An empty result or a lookup error lands in the catch and reads as offline.
        /// The lookup is synchronous, so it runs inside the calling frame.
        /// </summary>
        public static bool SC_isConnected()
        {
            try
            {
                // With SCORE_SERVER set, the check resolves that server's host instead.
                string host = Environment.GetEnvironmentVariable("SCORE_SERVER") == null ? "www.google.com" : new Uri(SC_Server()).Host;
                IPAddress[] addresses = Dns.GetHostAddresses(host);
                if (addresses[0].ToString().Length > 6)
                    return true;
                return false;
            }
            catch
            {
                return false;
            }
        }

        //Posts the form data to the given url and keeps the answer in holdText.
        private void SC_PostRequest(string url, string postData)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            // Each post opens its own HTTP/1.0 connection without keep-alive, so no connection is
            // held between calls.
            request.KeepAlive = false;
            request.ProtocolVersion = HttpVersion.Version10;
            request.Method = "POST";
            // ContentLength must equal the number of bytes written, so both come from the same
            // array. ASCII is enough, since the name is escaped and the rest is plain ASCII.
            byte[] data = Encoding.ASCII.GetBytes(postData);
            request.ContentType = "application/x-www-form-urlencoded";
            request.ContentLength = data.Length;
            HttpWebResponse response;
            try
            {
                Stream requestStream = request.GetRequestStream();
                requestStream.Write(data, 0, data.Length);
                requestStream.Close();
                // GetResponse throws WebException for non-success status codes.
                response = (HttpWebResponse)request.GetResponse();
            }
            catch (WebException e)
            {
                // A refused, failed or timed-out request is kept as an error answer, so the caller
                // treats it as a refusal, and the error banner is shown.
                holdText = "<error>" + e.Message + "</error>";
                success = false;
                displaySuccess = true;
                return;
            }
            Console.WriteLine(response.StatusCode);
            // Only a non-empty body replaces holdText. Success is left for the caller to judge
            // from that text.
            SC_streamText = new StreamReader(response.GetResponseStream());
            if (!SC_streamText.EndOfStream)
                holdText = SC_streamText.ReadToEnd();
            SC_streamText.Dispose();
            Console.WriteLine(holdText);
        }

        /// <summary>
        /// Asks the server whether the typed name exists, and blocks until the reply arrives. A
        /// reply holding an error element counts as no. In that case success is false but
        /// displaySuccess stays off, so no banner shows and Update can fall back to
        /// SC_createPlayer. Only the offline case raises the banner here.
        /// </summary>
        public bool SC_checkPlayerName()
        {
            if (SC_isConnected())
            {
                SC_PostRequest(SC_Server() + "/api/getPlayer",
                    "api_key=" + SC_ApiKey + "&game_id=" + SC_GameID + "&response=XML&username=" + Uri.EscapeDataString(accountName.text));
                if (holdText.Contains("</error>"))
                {
                    success = false;
                    return false;
                }
                success = true;
                return true;
            }
            success = false;
            displaySuccess = true;
            return false;
        }

        /// <summary>
        /// Registers the typed name as a new player, with the same reply rule and banner handling
        /// as SC_checkPlayerName. The name is escaped with Uri.EscapeDataString, so a name
        /// containing &amp; or = stays one form field.
        /// </summary>
        public bool SC_createPlayer()
        {
            if (SC_isConnected())
            {
                SC_PostRequest(SC_Server() + "/api/createPlayer",
                    "api_key=" + SC_ApiKey + "&game_id=" + SC_GameID + "&username=" + Uri.EscapeDataString(accountName.text));
                if (holdText.Contains("</error>"))
                {
                    success = false;
                    return false;
                }
                success = true;
                return true;
            }
            success = false;
            displaySuccess = true;
            return false;
        }

        /// <summary>
        /// Requests the player's scores. Only the success flag is taken from the reply, and its
        /// body is left in holdText. Both branches start the banner.
        /// </summary>
        public void SC_getPlayerScore()
        {
            if (SC_isConnected())
            {
                SC_PostRequest(SC_Server() + "/api/getPlayerScores",
                    "api_key=" + SC_ApiKey + "&game_id=" + SC_GameID + "&response=XML&username=" + Uri.EscapeDataString(accountName.text));
                success = !holdText.Contains("</error>");
                displaySuccess = true;
                return;
            }
            success = false;
            displaySuccess = true;
        }

        /// <summary>
        /// Submits Score under the typed name, tagged with the main game loop's current LEVEL as
        /// difficulty. SC_GetScores for the same level therefore sees it. The result sets the
        /// banner either way.
        /// </summary>
        public void SC_createScore(int Score)
        {
            if (SC_isConnected())
            {
                SC_PostRequest(SC_Server() + "/api/createScore",
                    "api_key=" + SC_ApiKey + "&game_id=" + SC_GameID + "&response=XML&username=" + Uri.EscapeDataString(accountName.text) +
                    "&score=" + Score + "&difficulty=" + PuzzleGame1.Instance().mainScreen.mainGameLoop.LEVEL);
                success = !holdText.Contains("</error>");
                displaySuccess = true;
                return;
            }
            success = false;
            displaySuccess = true;
        }

        /// <summary>
        /// Fetches up to ten best scores for the current LEVEL, ordered by score. It rebuilds
        /// scores from the raw reply without an XML parser. It walks the text backwards one
        /// character at a time and picks out the difficulty, score and username attribute values.
        /// It emits a row once all three are seen and finally reorders Position by score. A refused
        /// request leaves the old list in place.
        /// </summary>
        public void SC_GetScores()
        {
            if (SC_isConnected())
            {
                SC_PostRequest(SC_Server() + "/api/getBestScores",
                    "api_key=" + SC_ApiKey + "&game_id=" + SC_GameID + "&response=XML&limit=10&difficulty=" +
                    PuzzleGame1.Instance().mainScreen.mainGameLoop.LEVEL + "&order_by=score");
                if (holdText.Contains("</error>"))
                {
                    success = false;
                }
                else
                {
                    // Clearing first means a reply with no records yields an empty list rather
                    // than the old one.
                    scores.Clear();
                    // Positions restart at 1 and follow scan order, so before the reorder below
                    // the last record in the reply is numbered 1.
                    scorecounter = 1;
                    textDrawer1 = holdText.Length;
                    // textDrawer1 is the index just past a candidate attribute name. The loop
                    // stops above 15, so the widest look-back, textDrawer1 - 12, never goes below
                    // 4.
                    while (textDrawer1 > 15)
                    {
                        // Matches when the 11 characters ending one before textDrawer1 spell
                        // difficulty=, which leaves the quote at textDrawer1 - 1 and the value
                        // starting at textDrawer1. For difficulty="2" platform= with d at index
                        // 100, textDrawer1 is 112. textDrawer2 stops at 113, where the following
                        // text begins with a space and platform, and the value is Substring(112,
                        // 1), which is "2".
                        if (holdText.Substring(textDrawer1 - 12, 11) == "difficulty=")
                        {
                            textDrawer2 = textDrawer1;
                            // Each terminator must appear somewhere after its value. If none does,
                            // the forward search runs past the end and Substring throws
                            // ArgumentOutOfRangeException.
                            while (holdText.Substring(textDrawer2 + 1, 9) != " platform")
                                textDrawer2++;
                            difficultyHolder = holdText.Substring(textDrawer1, textDrawer2 - textDrawer1);
                            difficultyBool = true;
                        }
                        // The score value runs up to the quote that precedes a space, a
                        // self-closing end and the next tag's opening bracket. Score therefore has
                        // to be the last attribute of its element.
                        if (holdText.Substring(textDrawer1 - 7, 6) == "score=")
                        {
                            textDrawer2 = textDrawer1;
                            while (holdText.Substring(textDrawer2 + 1, 4) != " /><")
                                textDrawer2++;
                            ScoreHolder = holdText.Substring(textDrawer1, textDrawer2 - textDrawer1);
                            scoreBool = true;
                        }
                        // The username value runs up to the quote before the email attribute, so
                        // email must follow username in each element.
                        if (holdText.Substring(textDrawer1 - 10, 9) == "username=")
                        {
                            textDrawer2 = textDrawer1;
                            while (holdText.Substring(textDrawer2 + 1, 6) != " email")
                                textDrawer2++;
                            UserNameHolder = holdText.Substring(textDrawer1, textDrawer2 - textDrawer1);
                            usernameBool = true;
                        }
                        // Because the scan runs backwards, the three values found first belong to
                        // the last element. A row is emitted as soon as the third value arrives,
                        // and the flags restart for the element before it.
                        if (difficultyBool && scoreBool && usernameBool)
                        {
                            scores.Add(new Scores(UserNameHolder, ScoreHolder, difficultyHolder, scorecounter));
                            difficultyBool = scoreBool = usernameBool = false;
                            scorecounter++;
                        }
                        textDrawer1--;
                    }
                    // Runs one pass over every ordered pair. When the lower Position holds the
                    // lower score, or the higher Position holds the higher score, the two
                    // Positions are swapped. With A at 1 scoring 50 and B at 2 scoring 80, the
                    // pair (A, B) swaps them and leaves B at 1. Each Score must parse as an Int32,
                    // or Convert throws. Only Position values move; the list keeps its parsed
                    // order.
                    foreach (Scores first in scores)
                    {
                        foreach (Scores second in scores)
                        {
                            if (first.Position < second.Position && Convert.ToInt32(first.Score) < Convert.ToInt32(second.Score))
                            {
                                numberHolder = first.Position;
                                first.Position = second.Position;
                                second.Position = numberHolder;
                            }
                            if (first.Position > second.Position && Convert.ToInt32(first.Score) > Convert.ToInt32(second.Score))
                            {
                                numberHolder = first.Position;
                                first.Position = second.Position;
                                second.Position = numberHolder;
                            }
                        }
                    }
                    // Success also turns listDrawer on, so Draw replaces Loading with the rows.
                    success = true;
                    listDrawer = true;
                }
                displaySuccess = true;
                return;
            }
            success = false;
            displaySuccess = true;
        }
        #endregion

        #region Variables for the GameJolt Scoring System

        //The event in the API
        public static event EventHandler GJ_NA_ConnectionChanged;

        //The variables used for setting up the system.
        public static event PropertyChangedEventHandler GJ_S_GameIDChanged;
        /// <summary>
        /// Session flags. auto lets the timer ping, pingOnSessionChange pings when the status
        /// changes, and closed makes GJ_SC_Ping return at once after GJ_SC_Close.
        /// </summary>
        static bool GJ_SC_auto = false, GJ_SC_pingOnSessionChange = false, GJ_SC_closed = false;
        public static bool GJ_SC_AutomaticallyPing
        {
            get { return GJ_SC_auto; }
            set { GJ_SC_auto = value; }
        }

        public static bool GJ_SC_PingOnStatusChange
        {
            get { return GJ_SC_pingOnSessionChange; }
            set { GJ_SC_pingOnSessionChange = value; }
        }
        
        private readonly static string GJ_SC_url_open = "https://gamejolt.com/api/game/v1/sessions/open/?format=dump";
        private readonly static string GJ_SC_url_ping = "https://gamejolt.com/api/game/v1/sessions/ping/?format=dump";
        private readonly static string GJ_SC_url_close = "https://gamejolt.com/api/game/v1/sessions/close/?format=dump";
        /// <summary>
        /// Ping period in milliseconds for System.Timers.Timer: 5000 gives one ping every five
        /// seconds.
        /// </summary>
        private readonly static float GJ_SC_defaultinterval = 5000.0f;
        private static string GJ_S_gid = "YOUR_GAMEJOLT_GAME_ID";
        private static string GJ_S_key = "YOUR_GAMEJOLT_PRIVATE_KEY";

        public static string GJ_S_GameID //this is the id of the game. Set this once or your game won't work.
        {
            get { return GJ_S_gid; }
            // Raises GJ_S_GameIDChanged only when the value actually changes, with the new ID as
            // sender.
            set { if (GJ_S_gid != value) { GJ_S_gid = value; if (GJ_S_GameIDChanged != null) GJ_S_GameIDChanged(GJ_S_gid, new PropertyChangedEventArgs("GameID")); } }
        }

        public static event PropertyChangedEventHandler GJ_S_GameKeyChanged;
        public static string GJ_S_GameKey //The key used to connect with gamejolt. 
        {
            get { return GJ_S_key; }
            // The sender of GJ_S_GameKeyChanged is the game ID, not the new key.
            set { if (GJ_S_key != value) { GJ_S_key = value; if (GJ_S_GameKeyChanged != null) GJ_S_GameKeyChanged(GJ_S_gid, new PropertyChangedEventArgs("GameKey")); } }
        }

        public static event PropertyChangedEventHandler GJ_S_UsernameChanged;
        static string GJ_S_user = null;
        public static string GJ_S_Username  //Do not directly set this. Use the function SetUser instead.
        {
            get { return GJ_S_user; }
            // A changed name raises GJ_S_UsernameChanged. If the user was validated, it also
            // clears validation and raises GJ_S_UserValidationChanged, so GJ_S_AllowAPICalls stays
            // false until a new authentication succeeds.
            set { if (GJ_S_user != value) { GJ_S_user = value; if (GJ_S_UsernameChanged != null) GJ_S_UsernameChanged(GJ_S_gid, new PropertyChangedEventArgs("Username")); if (GJ_S_validated) { GJ_S_validated = false; GJ_S_UserValidationChanged(null, new PropertyChangedEventArgs("Validated")); } } }
        }

        public static event PropertyChangedEventHandler GJ_S_TokenChanged;
        static string GJ_S_token = null;
        public static string GJ_S_Token //Do not directly set this. Use the function SetUser instead.
        {
            get { return GJ_S_token; }
            // Follows the same rule as the username: a new token drops validation.
            set { if (GJ_S_token != value) { GJ_S_token = value; if (GJ_S_TokenChanged != null) GJ_S_TokenChanged(GJ_S_gid, new PropertyChangedEventArgs("Token")); if (GJ_S_validated) { GJ_S_validated = false; GJ_S_UserValidationChanged(null, new PropertyChangedEventArgs("Validated")); } } }
        }

        public static event EventHandler GJ_S_OnValidatedUser;
        public static event PropertyChangedEventHandler GJ_S_UserValidationChanged;
        static bool GJ_S_validated = false;
        public static bool GJ_S_Validated //Have you verified the user?
        {
            get { return GJ_S_validated; }
        }

        /// <summary>
        /// True only when there is a game ID, a key and a validated user.
        /// </summary>
        public static bool GJ_S_AllowAPICalls
        {
            get { return (GJ_S_gid != null && GJ_S_key != null && GJ_S_Validated); }
        }
        
        /// <summary>
        /// Stores the name and token. Unless authenticate is false, it then hooks the two result
        /// handlers and starts an asynchronous auth request. GJ_S_Validated turns true only when
        /// the reply callback, on a worker thread, reports success.
        /// </summary>
        public static void GJ_S_SetUser(string name, string token, bool authenticate = true) //Use this to Set the GameJolt API account to be used with scoring and achievements.
        {
            // Cleared before the setters run, so they see no validated user and raise no
            // GJ_S_UserValidationChanged for this change.
            GJ_S_validated = false;
            GJ_S_Username = name; 
            GJ_S_Token = token; 
            if (authenticate) 
            {
                GJ_UC_OnAuthenticationComplete += GJ_S_EAuthSuccess;
                GJ_UC_OnAuthenticationError += GJ_S_EAuthFailure;
                GJ_UC_AuthenticateUser(); 
            }
        }
        private static void GJ_S_EAuthSuccess(object sender, EventArgs e) { GJ_S_validated = true; }
        private static void GJ_S_EAuthFailure(object sender, EventArgs e) { GJ_S_validated = false; }
        /// <summary>
        /// Returns the MD5 of the URL followed by the game key, as UTF-8, written as lowercase
        /// two-digit hex per byte. MD5's 16 bytes give a 32-character signature. Callers hash the
        /// URL before appending the signature parameter, so that parameter must stay last and
        /// nothing may change the URL after signing.
        /// </summary>
        public static string GJ_S_Signiture(string url) //You shouldn't ever have to use this, as all the signitures are automatically calculated in all the functions.
        {
            MD5 md5 = MD5.Create();
            byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(url + GJ_S_GameKey));
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < hash.Length; i++)
            {
                sb.Append(hash[i].ToString("x2"));
            }
            return sb.ToString();
        }

        //These values are for preventing a logjam on the API. Every API call uses a weballso some people may not want to constantly be connected to the web.
        private static int GJ_NA_usingConnections = 0;
        /// <summary>
        /// Runs at the start of each reply callback and adds one back, while GJ_NA_StartConnection,
        /// run before each request, takes one away. The count is zero when nothing is pending and
        /// equals minus the number of requests in flight otherwise. Each change raises
        /// GJ_NA_ConnectionChanged with a null sender and null arguments.
        /// </summary>
        public static void GJ_NA_FinishConnection()
        {
            GJ_NA_usingConnections++;
            if (GJ_NA_ConnectionChanged != null) GJ_NA_ConnectionChanged(null, null);
        }
        public static void GJ_NA_StartConnection()
        {
            GJ_NA_usingConnections--;
            if (GJ_NA_ConnectionChanged != null) GJ_NA_ConnectionChanged(null, null);
        }
        public static int GJ_NA_Connections { get { return GJ_NA_usingConnections; } }
        public static bool GJ_NA_UsingConnection { get { return GJ_NA_usingConnections <= 0; } }

        /// <summary>
        /// Active or Idle, sent as the status field of each ping.
        /// </summary>
        public enum SessionStatus { Active, Idle };
        public SessionStatus Gj_SC_Status
        {
            get { return GJ_SC_status; }
            // Pings at once on a real change, but only if GJ_SC_PingOnStatusChange is on.
            set { if (GJ_SC_status != value) { GJ_SC_status = value; if (GJ_SC_pingOnSessionChange) GJ_SC_Ping(); } }
        }
        private SessionStatus GJ_SC_status;
        public float GJ_SC_Interval
        {
            get { return GJ_SC_interval; }
            // Writes through to the running timer, so GJ_SC_SessionClient must have created the
            // timer first.
            set { if (GJ_SC_interval != value) { GJ_SC_interval = value; GJ_SC_timer.Interval = GJ_SC_interval; } }
        }
        private float GJ_SC_interval;
        private System.Timers.Timer GJ_SC_timer;
        /// <summary>
        /// Starts a session. It resets the status to Active and the flags, then creates a timer
        /// that pings every GJ_SC_interval milliseconds while GJ_SC_AutomaticallyPing is true, and
        /// sends the open request. Elapsed runs on thread-pool threads, so pings come from outside
        /// the game thread.
        /// </summary>
        public void GJ_SC_SessionClient()
        {
            GJ_SC_status = SessionStatus.Active;
            GJ_SC_pingOnSessionChange = false;
            GJ_SC_closed = false;
            GJ_SC_auto = true;
            GJ_SC_interval = GJ_SC_defaultinterval;
            GJ_SC_timer = new System.Timers.Timer(GJ_SC_interval);
            GJ_SC_timer.Elapsed += delegate(object sender, ElapsedEventArgs arg) { if (GJ_SC_auto) GJ_SC_Ping(); };
            GJ_SC_timer.Start();
            GJ_SC_Open();
        }
        /// <summary>
        /// Sets a new status through the property, so a ping may follow, and returns the status
        /// from before the call. When ns equals the current status nothing changes. From Active,
        /// GJ_SC_NewStatus(Idle) returns Active and leaves the status at Idle.
        /// </summary>
        public SessionStatus GJ_SC_NewStatus(SessionStatus ns)
        {
            if (ns != GJ_SC_status)
            {
                SessionStatus t = Gj_SC_Status;
                Gj_SC_Status = ns;
                return t;
            }
            return GJ_SC_status;
        }
        /// <summary>
        /// Clears closed so pings resume, then sends the open request for the stored user.
        /// </summary>
        private void GJ_SC_Open()
        {
            GJ_SC_closed = false;
            string url = GJ_SC_url_open;
            url += "&game_id=" + GJ_S_GameID;
            url += "&username=" + GJ_S_Username;
            url += "&user_token=" + GJ_S_Token;
            GJ_SC_BeginResult(url);
        }
        /// <summary>
        /// Stops the timer and marks the session closed before sending the close request, so later
        /// timer ticks and direct pings return without a request. The timer must exist, so
        /// GJ_SC_SessionClient has to run first.
        /// </summary>
        public void GJ_SC_Close()
        {
            GJ_SC_closed = true;
            GJ_SC_timer.Stop();
            string url = GJ_SC_url_close;
            url += "&game_id=" + GJ_S_GameID;
            url += "&username=" + GJ_S_Username;
            url += "&user_token=" + GJ_S_Token;
            GJ_SC_BeginResult(url);
        }
        public void GJ_SC_Ping()
        {
            if (GJ_SC_closed) return;
            string url = GJ_SC_url_ping;
            url += "&game_id=" + GJ_S_GameID;
            url += "&username=" + GJ_S_Username;
            url += "&user_token=" + GJ_S_Token;
            url += "&status=" + ((GJ_SC_status == SessionStatus.Active) ? "active" : "idle");
            GJ_SC_BeginResult(url);
        }
        /// <summary>
        /// Shared sender for open, ping and close. It signs the URL, counts the request as pending
        /// and starts an asynchronous GET whose reply EndFetchResult handles on a worker thread.
        /// The request object travels along as AsyncState.
        /// </summary>
        private void GJ_SC_BeginResult(string url)
        {
            string newurl = url + "&signature=" + GJ_S_Signiture(url);
            GJ_NA_StartConnection();
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(newurl);
            request.Method = "GET";
            request.BeginGetResponse(new AsyncCallback(EndFetchResult), request);
        }
        private void EndFetchResult(IAsyncResult result)
        {
            // Every callback settles the pending count first, before looking at the reply.
            GJ_NA_FinishConnection();
            if (result.IsCompleted)
            {
                HttpWebRequest request1 = (HttpWebRequest)result.AsyncState;
                // Ending the request and closing its response frees the connection. The session
                // calls do not read the answer, so a failed one is dropped.
                try
                {
                    request1.EndGetResponse(result).Close();
                }
                catch (WebException)
                {
                }
            }
        }

        /// <summary>
        /// Carries the fetched trophy list to GJ_TC_OnFetchComplete handlers.
        /// </summary>
        public class GJ_TC_TrophyEventArgs : EventArgs
        {
            private List<Trophy> GJ_TC_trophies;
            public List<Trophy> GJ_TC_Trophies { get { return GJ_TC_trophies; } set { GJ_TC_trophies = value; } }
            public GJ_TC_TrophyEventArgs(List<Trophy> t) { GJ_TC_trophies = t; }
        }
        /// <summary>
        /// JSON shape of a trophy fetch: a response object holding a success string and a trophies
        /// array. Newtonsoft maps each field by its JsonProperty name, not by the C# name.
        /// </summary>
        [JsonObject]
        public class TrophyResult
        {
            [JsonProperty("response")]
            public TrophyResponse Response { get; set; }
        }
        [JsonObject]
        public class TrophyResponse
        {
            [JsonProperty("success")]
            public string Success { get; set; }
            [JsonProperty("trophies")]
            public List<Trophy> Trophies { get; set; }
        }
        [JsonObject]
        public class Trophy
        {
            [JsonProperty("id")]
            public string ID { get; set; }
            [JsonProperty("title")]
            public string Title { get; set; }
            [JsonProperty("description")]
            public string Description { get; set; }
            [JsonProperty("difficulty")]
            public string DifficultyString { get; set; }
            [JsonProperty("image_url")]
            public string ImageURL { get; set; }
            [JsonProperty("achieved")]
            public string AchievedString { get; set; }
            /// <summary>
            /// Only a value starting with t or T counts as achieved, so true reads as achieved and
            /// false as not.
            /// </summary>
            public bool Achieved { get { return (AchievedString.ToLower()[0] == 't') ? true : false; } }
            /// <summary>
            /// Sends the achieve request only for a trophy not already marked achieved.
            /// </summary>
            public void Achieve() { if (!Achieved) GJ_TC_AchieveTrophy(ID); }
        }
        private readonly static string GJ_TC_url_fetch = "https://gamejolt.com/api/game/v1/trophies/?format=json";
        private readonly static string GJ_TC_url_achieve = "https://gamejolt.com/api/game/v1/trophies/add-achieved/?format=dump";
        public delegate void TrophyEventHandler(object sender, GJ_TC_TrophyEventArgs e);
        public static event TrophyEventHandler GJ_TC_OnFetchComplete;
        public static event EventHandler GJ_TC_OnFetchError;
        public static event EventHandler GJ_TC_OnAchievementComplete;
        public static event EventHandler GJ_TC_OnAchievementError;
        /// <summary>
        /// Joins the ids with commas and drops the trailing one, so ids 4 and 7 become 4,7. It then
        /// fetches those trophies whatever their achieved state. A null list fetches all trophies;
        /// an empty list throws.
        /// </summary>
        public void GJ_TC_FetchTrophies(List<string> GJ_TC_tid)
        {
            string tids = null;
            if (GJ_TC_tid != null)
            {
                foreach (string s in GJ_TC_tid)
                    tids += s + ",";
                tids = tids.Substring(0, tids.Count() - 1);
            }
            GJ_TC_FetchTrophies(null, tids);
        }
        /// <summary>
        /// Builds the signed fetch URL. When given, achieved limits the fetch to achieved or
        /// unachieved trophies, and trophy_id limits it to the listed ids. Values are appended
        /// unescaped.
        /// </summary>
        public void GJ_TC_FetchTrophies(bool? GJ_TC_achieved = null, string GJ_TC_tid = null)
        {
            string new_url = GJ_TC_url_fetch;
            new_url += "&game_id=" + GJ_S_GameID;
            new_url += "&username=" + GJ_S_Username;
            new_url += "&user_token=" + GJ_S_Token;
            if (GJ_TC_achieved != null) new_url += "&achieved=" + (((bool)GJ_TC_achieved) ? "true" : "false");
            if (GJ_TC_tid != null) new_url += "&trophy_id=" + GJ_TC_tid;
            GJ_TC_BeginFetchResult(new_url);
        }
        /// <summary>
        /// Marks one trophy achieved for the stored user. It is static so that Trophy.Achieve can
        /// call it without an instance. GJ_TC_EndAchievedResult judges the reply.
        /// </summary>
        public static void GJ_TC_AchieveTrophy(string GJ_TC_trophy)
        {
            string new_url = GJ_TC_url_achieve;
            new_url += "&game_id=" + GJ_S_GameID;
            new_url += "&username=" + GJ_S_Username;
            new_url += "&user_token=" + GJ_S_Token;
            new_url += "&trophy_id=" + GJ_TC_trophy;
            GJ_TC_BeginAchievedResult(new_url);
        }
        private void GJ_TC_BeginFetchResult(string Gj_TC_url)
        {
            string newurl = Gj_TC_url + "&signature=" + GJ_S_Signiture(Gj_TC_url);
            GJ_NA_StartConnection();
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(newurl);
            request.Method = "GET";
            request.BeginGetResponse(new AsyncCallback(GJ_TC_EndFetchResult), request);
        }
        private void GJ_TC_EndFetchResult(IAsyncResult GJ_TC_result)
        {
            GJ_NA_FinishConnection();
            if (GJ_TC_result.IsCompleted)
            {
                HttpWebRequest request1 = (HttpWebRequest)GJ_TC_result.AsyncState;
                // Reads the whole JSON body and deserializes it. The result goes to
                // GJ_TC_CallFetchCompleted on this worker thread, so its handlers run off the game
                // thread.
                string result = new StreamReader(request1.EndGetResponse(GJ_TC_result).GetResponseStream()).ReadToEnd();
                TrophyResult GJ_TC_trophies = JsonConvert.DeserializeObject<TrophyResult>(result);
                GJ_TC_CallFetchCompleted(GJ_TC_trophies);
            }
        }
        private void GJ_TC_CallFetchCompleted(TrophyResult GJ_TC_result)
        {
            // Success needs a parsed result whose success string starts with t. Anything else
            // raises GJ_TC_OnFetchError with the result, which may be null, as sender.
            if (GJ_TC_result != null && GJ_TC_result.Response.Success.ToLower()[0] == 't')
            {
                if (GJ_TC_OnFetchComplete != null) GJ_TC_OnFetchComplete(GJ_TC_result, new GJ_TC_TrophyEventArgs(GJ_TC_result.Response.Trophies));
            }
            else
            {
                if (GJ_TC_OnFetchError != null) GJ_TC_OnFetchError(GJ_TC_result, new EventArgs());
            }
        }
        private static void GJ_TC_BeginAchievedResult(string url)
        {
            string newurl = url + "&signature=" + GJ_S_Signiture(url);
            GJ_NA_StartConnection();
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(newurl);
            request.Method = "GET";
            request.BeginGetResponse(new AsyncCallback(GJ_TC_EndAchievedResult), request);
        }
        private static void GJ_TC_EndAchievedResult(IAsyncResult GJ_TC_result)
        {
            GJ_NA_FinishConnection();
            if (GJ_TC_result.IsCompleted)
            {
                HttpWebRequest request1 = (HttpWebRequest)GJ_TC_result.AsyncState;
                string result = new StreamReader(request1.EndGetResponse(GJ_TC_result).GetResponseStream()).ReadToEnd();
                // A reply starting with s or S counts as achieved. The raw reply is the sender of
                // either event.
                if (result.ToLower()[0] == 's') { if (GJ_TC_OnAchievementComplete != null) GJ_TC_OnAchievementComplete(result, new EventArgs()); }
                else { if (GJ_TC_OnAchievementError != null) GJ_TC_OnAchievementError(result, new EventArgs()); }
            }
        }
        /// <summary>
        /// Its list is static, so constructing a new instance replaces the list that every instance
        /// returns.
        /// </summary>
        public class GJ_SC_ScoresEventArgs : EventArgs
        {
            private static List<string> GJ_SC_scores;
            public static List<string> GJ_SC_Scores { get { return GJ_SC_scores; } set { GJ_SC_scores = value; } }
            public GJ_SC_ScoresEventArgs(List<string> t) { GJ_SC_scores = t; }
        }

        public class GJ_SC_TrophyResult
        {
            [JsonProperty("response")]
            public GJ_SC_TrophyResponse Response { get; set; }
        }
        [JsonObject]
        public class GJ_SC_TrophyResponse
        {
            [JsonProperty("success")]
            public string Success { get; set; }
            [JsonProperty("scores")]
            public List<string> Scores { get; set; }
        }
        [JsonObject]
        public class GJ_SC_Trophy
        {
            [JsonProperty("id")]
            public string GJ_SC_ID { get; set; }
            [JsonProperty("title")]
            public string GJ_SC_Title { get; set; }
            [JsonProperty("description")]
            public string GJ_SC_Description { get; set; }
            [JsonProperty("difficulty")]
            public string GJ_SC_DifficultyString { get; set; }
            [JsonProperty("image_url")]
            public string GJ_SC_ImageURL { get; set; }
            [JsonProperty("achieved")]
            public string GJ_SC_AchievedString { get; set; }
            public bool GJ_SC_Achieved { get { return (GJ_SC_AchievedString.ToLower()[0] == 't') ? true : false; } }
            public void GJ_SC_Achieve() { if (!GJ_SC_Achieved) GJ_TC_AchieveTrophy(GJ_SC_ID); }
        }
        private readonly static string GJ_SC_url_fetch = "https://gamejolt.com/api/game/v1/scores/?format=json";
        private readonly static string GJ_SC_url_add = "https://gamejolt.com/api/game/v1/scores/add/?format=dump";
         public delegate void GJ_SC_TrophyEventHandler(object sender, GJ_SC_ScoresEventArgs e);
        public static event GJ_SC_TrophyEventHandler GJ_SC_OnFetchComplete;
        public static event EventHandler GJ_SC_OnFetchError;
        public static event EventHandler GJ_SC_OnAchievementComplete;
        public static event EventHandler GJ_SC_OnAchievementError;
        /// <summary>
        /// Last list produced by GJ_SC_EndFetchResult. GJ_SC_CallFetchCompleted replaces it whole,
        /// and Draw reads it in mode 2.
        /// </summary>
        public static List<Scores> GJ_scores = new List<Scores>();
        public static void GJ_SC_FetchTrophies(List<string> GJ_SC_tid)
        {
            string tids = null;
            if (GJ_SC_tid != null)
            {
                foreach (string s in GJ_SC_tid)
                    tids += s + ",";
                tids = tids.Substring(0, tids.Count() - 1);
            }
            GJ_SC_FetchScores();
        }
        /// <summary>
        /// Asks for the game's score table. Only the game ID is sent, so it needs no user and works
        /// before login. Completion arrives in GJ_SC_EndFetchResult.
        /// </summary>
        public static void GJ_SC_FetchScores()
        {
            string new_url = GJ_SC_url_fetch;
            new_url += "&game_id=" + GJ_S_GameID;
            GJ_SC_BeginFetchResult(new_url);
        }
        /// <summary>
        /// Submits GJ_SC_score for the stored user, using the same string for score and sort.
        /// Update passes the game-over total as digits. The reply comes back through
        /// GJ_SC_EndAchievedResult, which sets the banner.
        /// </summary>
        public static void GJ_SC_AddScore(string GJ_SC_score)
        {
            string new_url = GJ_SC_url_add;
            new_url += "&game_id=" + GJ_S_GameID;
            new_url += "&username=" + GJ_S_Username;
            new_url += "&user_token=" + GJ_S_Token;
            new_url += "&score=" + GJ_SC_score;
            new_url += "&sort=" + GJ_SC_score;
            GJ_SC_BeginAchievedResult(new_url);
        }
        private static void GJ_SC_BeginFetchResult(string GJ_SC_url)
        {
            string newurl = GJ_SC_url + "&signature=" + GJ_S_Signiture(GJ_SC_url);
            GJ_NA_StartConnection();
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(newurl);
            request.Method = "GET";
            request.BeginGetResponse(new AsyncCallback(GJ_SC_EndFetchResult), request);
        }
        private static void GJ_SC_EndFetchResult(IAsyncResult GJ_SC_result)
        {
            // Replies can arrive on several worker threads at once, so this parse keeps its own
            // cursors, holders and flags instead of the shared static ones.
            int textDrawer1, textDrawer2, scorecounter;
            string UserNameHolder = null, ScoreHolder = null;
            bool scoreBool = false, usernameBool = false, difficultyBool = false;
            GJ_NA_FinishConnection();
            if (GJ_SC_result.IsCompleted)
            {
                HttpWebRequest request1 = (HttpWebRequest)GJ_SC_result.AsyncState;
                string result = "";
                // A failed fetch is reported as one, with the error banner.
                try
                {
                    using (StreamReader reader = new StreamReader(request1.EndGetResponse(GJ_SC_result).GetResponseStream()))
                        result = reader.ReadToEnd();
                }
                catch (WebException)
                {
                    GJ_SC_CallFetchCompleted(null);
                    return;
                }
                request1 = null;
                Console.WriteLine(result);
                List<Scores> scores = new List<Scores>();
                if (result != null)
                {
                    scores.Clear();
                    // Positions start at 0 here, so the last record in the reply sits at Draw's y
                    // of 125.
                    scorecounter = 0;
                    textDrawer1 = result.Length;
                    while (textDrawer1 > 15)
                    {
                        // This format has no difficulty field to read, so the flag is forced on
                        // and a row needs only a score and a user.
                        difficultyBool = true;
                        // Matches when the 8 characters just before textDrawer1 are score, quote,
                        // colon, quote, so the value starts at textDrawer1 and runs to the quote
                        // before the sort key. For score":"42","sort the value is 42.
                        if (result.Substring(textDrawer1 - 8, 8) == "score\":\"")
                        {
                            textDrawer2 = textDrawer1;
                            while (result.Substring(textDrawer2, 7) != "\",\"sort")
                                textDrawer2++;
                            ScoreHolder = result.Substring(textDrawer1, textDrawer2 - textDrawer1);
                            scoreBool = true;
                        }
                        // Uses the same scheme for the user key; the name runs up to the quote
                        // before user_id.
                        if (result.Substring(textDrawer1 - 7, 7) == "user\":\"")
                        {
                            textDrawer2 = textDrawer1;
                            while (result.Substring(textDrawer2, 10) != "\",\"user_id")
                                textDrawer2++;
                            UserNameHolder = result.Substring(textDrawer1, textDrawer2 - textDrawer1);
                            usernameBool = true;
                        }
                        if (difficultyBool && scoreBool && usernameBool)
                        {
                            // A row equal in name and score to one already kept is skipped, but
                            // scorecounter still advances, so later positions jump. If rows 0 and
                            // 1 are kept and a repeat at 2 is skipped, the next row gets 3.
                            bool addScore = false;

                            foreach (Scores a in scores)
                                if (a.Username == UserNameHolder && a.Score == ScoreHolder && a.Difficulty == "0")
                                    addScore = true;
                            if (!addScore)
                                scores.Add(new Scores(UserNameHolder, ScoreHolder, "0", scorecounter));
                            difficultyBool = scoreBool = usernameBool = false;
                            scorecounter++;
                        }
                        textDrawer1--;
                    }
                }
                // The new list is sent on even when no record matched, so an empty reply shows an
                // empty board.
                GJ_SC_CallFetchCompleted(scores);

            }
        }
        /// <summary>
        /// A null list means the request failed: GJ_SC_OnFetchError is raised and the error banner
        /// is set. A list sets the success banner, echoes each row to the console and makes Draw
        /// show the board.
        /// </summary>
        private static void GJ_SC_CallFetchCompleted(List<Scores> GJ_SC_result)
        {
            if (GJ_SC_result != null)
            {
                success = true;
                displaySuccess = true;
                foreach (Scores s in GJ_SC_result)
                {
                    Console.WriteLine(s.Username + ": " + s.Score);
                }
                // The new list replaces the old one, which Draw may still be looping over, so the
                // old list is left as it is.
                GJ_scores = GJ_SC_result;
                listDrawer = true;
            }
            else
            {
                if (GJ_SC_OnFetchError != null) GJ_SC_OnFetchError(GJ_SC_result, new EventArgs());
                success = false;
                displaySuccess = true;
            }
        }
        /// <summary>
        /// Signed GET for score submission, counted as pending like every other request.
        /// </summary>
        private static void GJ_SC_BeginAchievedResult(string url)
        {
            string newurl = url + "&signature=" + GJ_S_Signiture(url);
            GJ_NA_StartConnection();
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(newurl);
            request.Method = "GET";
            request.BeginGetResponse(new AsyncCallback(GJ_SC_EndAchievedResult), request);
        }
        private static void GJ_SC_EndAchievedResult(IAsyncResult GJ_SC_result)
        {
            GJ_NA_FinishConnection();
            if (GJ_SC_result.IsCompleted)
            {
                HttpWebRequest request1 = (HttpWebRequest)GJ_SC_result.AsyncState;
                string result;
                // A failed request shows the error banner.
                try
                {
                    using (StreamReader reader = new StreamReader(request1.EndGetResponse(GJ_SC_result).GetResponseStream()))
                        result = reader.ReadToEnd();
                }
                catch (WebException)
                {
                    success = false;
                    displaySuccess = true;
                    return;
                }
                // A reply starting with s or S counts as accepted and sets the success banner.
                // Anything else raises GJ_SC_OnAchievementError and sets the error banner.
                if (result.ToLower()[0] == 's')
                {
                    if (GJ_SC_OnAchievementComplete != null) GJ_SC_OnAchievementComplete(result, new EventArgs()); success = true;
                    displaySuccess = true;
                }
                else
                {
                    if (GJ_SC_OnAchievementError != null) GJ_SC_OnAchievementError(result, new EventArgs());
                    success = false;
                    displaySuccess = true;
                }
            }
        }
        public string GJ_UNAE_Message { get { return "You must Authenticate the current user before you use other methods of the API.\n\nIf you need help authenticating your users, please consult the CodePlex site at: https://gamejolttrophies.codeplex.com/"; } }
        public void GJ_UNAE_UserNotAuthenticatedException() { }

        #region user
        /// <summary>
        /// JSON shape of a user fetch. Newtonsoft maps each field by its JsonProperty name.
        /// </summary>
        [JsonObject]
        public class UserResult
        {
            [JsonProperty("response")]
            public UserResponse Response { get; set; }
        }
        [JsonObject]
        public class UserResponse
        {
            [JsonProperty("success")]
            public string Success { get; set; }
            [JsonProperty("users")]
            public List<User> Users { get; set; }
        }
        [JsonObject]
        public class User
        {
            [JsonProperty("id")]
            public string GJ_UC_ID { get; set; }
            [JsonProperty("type")]
            public string GJ_UC_Type { get; set; }
            [JsonProperty("username")]
            public string GJ_UC_Name { get; set; }
            [JsonProperty("avatar_url")]
            public string GJ_UC_AvatarURL { get; set; }
            [JsonProperty("last_logged_in")]
            public string GJ_UC_LastLogin { get; set; }
            [JsonProperty("status")]
            public string Gj_UC_Status { get; set; }
            /// <summary>
            /// True only when all three developer fields came back non-null.
            /// </summary>
            public bool GJ_UC_IsDeveloper { get { return (GJ_UC_DeveloperDescription != null && GJ_UC_DeveloperWebsite != null && GJ_UC_DeveloperName != null); } }
            [JsonProperty("developer_name")]
            public string GJ_UC_DeveloperName { get; set; }
            [JsonProperty("developer_website")]
            public string GJ_UC_DeveloperWebsite { get; set; }
            [JsonProperty("developer_description")]
            public string GJ_UC_DeveloperDescription { get; set; }
        }
        public class GJ_UC_UserEventArgs : EventArgs
        {
            private List<User> GJ_UC_users;
            public List<User> GJ_UC_Users { get { return GJ_UC_users; } set { GJ_UC_users = value; } }
            public GJ_UC_UserEventArgs(List<User> u) { GJ_UC_users = u; }
        }
        public delegate void UserEventHandler(object sender, GJ_UC_UserEventArgs e);
        private readonly static string GJ_UC_url_fetch = "https://gamejolt.com/api/game/v1/users/?format=json";
        private readonly static string GJ_UC_url_auth = "https://gamejolt.com/api/game/v1/users/auth/?format=dump";
        public static event UserEventHandler GJ_UC_OnFetchComplete;
        public static event EventHandler GJ_UC_OnFetchError;
        public static event EventHandler GJ_UC_OnAuthenticationComplete;
        public static event EventHandler GJ_UC_OnAuthenticationError;
        /// <summary>
        /// Fetches the stored user's profile. A call with no argument binds here rather than to the
        /// instance overload, because C# prefers the candidate that needs no default values.
        /// </summary>
        public static void GJ_UC_FetchUser()
        {
            string new_url = GJ_UC_url_fetch;
            new_url += "&game_id=" + GJ_S_GameID;
            new_url += "&username=" + GJ_S_Username;
            GJ_UC_BeginFetchResult(new_url);
        }
        /// <summary>
        /// Fetches the named user, or the stored user when GJ_UC_un is null.
        /// </summary>
        public void GJ_UC_FetchUser(string GJ_UC_un = null)
        {
            string new_url = GJ_UC_url_fetch;
            new_url += "&game_id=" + GJ_S_GameID;
            if (GJ_UC_un != null) new_url += "&username=" + GJ_UC_un; else new_url += "&username=" + GJ_S_Username;
            GJ_UC_BeginFetchResult(new_url);
        }
        /// <summary>
        /// Joins the ids with commas and drops the trailing one, so ids 3 and 9 are sent as 3,9. An
        /// empty list makes Substring(0, -1) throw ArgumentOutOfRangeException.
        /// </summary>
        public void GJ_UC_FetchUsersByID(List<string> GJ_UC_ids)
        {
            string ids = "";
            foreach (string s in GJ_UC_ids)
                ids += s + ",";
            ids = ids.Substring(0, ids.Count() - 1);
            GJ_UC_FetchUserByID(ids);
        }
        /// <summary>
        /// With a null id no user_id is sent, and only the game ID goes out.
        /// </summary>
        public void GJ_UC_FetchUserByID(string GJ_UC_id = null)
        {
            string new_url = GJ_UC_url_fetch;
            new_url += "&game_id=" + GJ_S_GameID;
            if (GJ_UC_id != null) new_url += "&user_id=" + GJ_UC_id;
            GJ_UC_BeginFetchResult(new_url);
        }
        /// <summary>
        /// Authenticates the stored name and token. GJ_S_SetUser's handlers turn the reply into
        /// GJ_S_Validated.
        /// </summary>
        public static void GJ_UC_AuthenticateUser()
        {
            string new_url = GJ_UC_url_auth;
            new_url += "&game_id=" + GJ_S_GameID;
            new_url += "&username=" + GJ_S_Username;
            new_url += "&user_token=" + GJ_S_Token;
            GJ_UC_BeginAuthResult(new_url);
       }
        /// <summary>
        /// Authenticates the given name and token without storing them, so GJ_S_Username and
        /// GJ_S_Token keep their values. The same completion events fire.
        /// </summary>
        public void GJ_UC_AuthenticateUser(string GJ_UC_un, string token)
        {
            string new_url = GJ_UC_url_auth;
            new_url += "&game_id=" + GJ_S_GameID;
            new_url += "&username=" + GJ_UC_un;
            new_url += "&user_token=" + token;
            GJ_UC_BeginAuthResult(new_url);
        }
        private static void GJ_UC_BeginFetchResult(string GJ_UC_url)
        {
            string newurl = GJ_UC_url + "&signature=" + GJ_S_Signiture(GJ_UC_url);
            GJ_NA_StartConnection();
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(newurl);
            request.Method = "GET";
            request.BeginGetResponse(new AsyncCallback(GJ_UC_EndFetchResult), request);
        }
        private static void GJ_UC_EndFetchResult(IAsyncResult GJ_UC_result)
        {
            GJ_NA_FinishConnection();
            if (GJ_UC_result.IsCompleted)
            {
                HttpWebRequest request1 = (HttpWebRequest)GJ_UC_result.AsyncState;
                string result;
                // A failed fetch is reported as one.
                try
                {
                    using (StreamReader reader = new StreamReader(request1.EndGetResponse(GJ_UC_result).GetResponseStream()))
                        result = reader.ReadToEnd();
                }
                catch (WebException)
                {
                    GJ_UC_CallFetchCompleted(null);
                    return;
                }
                // The deserialized JSON goes to GJ_UC_CallFetchCompleted, which needs its success
                // string to start with t.
                UserResult GJ_UC_users = JsonConvert.DeserializeObject<UserResult>(result);
                GJ_UC_CallFetchCompleted(GJ_UC_users);
            }
        }
        private static void GJ_UC_CallFetchCompleted(UserResult GJ_UC_result)
        {
            if (GJ_UC_result != null && GJ_UC_result.Response.Success.ToLower()[0] == 't')
            {
                if (GJ_UC_OnFetchComplete != null) GJ_UC_OnFetchComplete(GJ_UC_result, new GJ_UC_UserEventArgs(GJ_UC_result.Response.Users));
            }
            else
            {
                if (GJ_UC_OnFetchError != null) GJ_UC_OnFetchError(GJ_UC_result, new EventArgs());
            }
        }
        private static void GJ_UC_BeginAuthResult(string GJ_UC_url)
        {
            string newurl = GJ_UC_url + "&signature=" + GJ_S_Signiture(GJ_UC_url);
            GJ_NA_StartConnection();
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(newurl);
            request.Method = "GET";
            request.BeginGetResponse(new AsyncCallback(GJ_UC_EndAuthResult), request);
        }
        private static void GJ_UC_EndAuthResult(IAsyncResult GJ_UC_result)
        {
            GJ_NA_FinishConnection();
            if (GJ_UC_result.IsCompleted)
            {
                HttpWebRequest request1 = (HttpWebRequest)GJ_UC_result.AsyncState;
                string result;
                // A failed request counts as a failed authentication.
                try
                {
                    using (StreamReader reader = new StreamReader(request1.EndGetResponse(GJ_UC_result).GetResponseStream()))
                        result = reader.ReadToEnd();
                }
                catch (WebException)
                {
                    if (GJ_UC_OnAuthenticationError != null) GJ_UC_OnAuthenticationError(null, new EventArgs());
                    return;
                }
                // A reply starting with s or S raises GJ_UC_OnAuthenticationComplete with the
                // reply as sender. Anything else raises the error event.
                if (result.ToLower()[0] == 's') { if (GJ_UC_OnAuthenticationComplete != null) GJ_UC_OnAuthenticationComplete(result, new EventArgs()); }
                else { if (GJ_UC_OnAuthenticationError != null) GJ_UC_OnAuthenticationError(result, new EventArgs()); }
            }
        }
        #endregion
        #endregion

        #region Loops
        /// <summary>
        /// Runs once per frame. It polls input, handles the three ways out, times the banner, then
        /// drives the login-and-list flow of the chosen mode. Mode 1 calls block the frame until
        /// the server answers; mode 2 calls return at once and finish on worker threads.
        /// </summary>
        public void Update(GameTime gameTime)
        {
            mousePos = new Rectangle(Mouse.GetState().X, Mouse.GetState().Y, 15, 15);

            // Escape closes the screen at once. Its state reset matches the exit button's, except
            // that nothing else in the game is reset.
            if (Keyboard.GetState().IsKeyDown(Keys.Escape))
            {
                accountName.gamepadOn = false;
                starting = true;
                Active = false;
                accountLoginPage = true;
            }
            // Advances the total-score spinner with the game-over total each frame.
            PuzzleGame1.Instance().mainScreen.gameOverScreen.totalScoreSpinner.Update(gameTime, PuzzleGame1.Instance().mainScreen.gameOverScreen.totalScore);
            #region GamePad Switches
            if (GamePad.GetState(PlayerIndex.One).Buttons.B == ButtonState.Pressed)
            {
                controllerquit = true;
            }
            if (controllerquit)
            {
                if (GamePad.GetState(PlayerIndex.One).Buttons.B == ButtonState.Released)
                {
                    accountName.gamepadOn = false;
                    starting = true;
                    Active = false;
                    accountLoginPage = true;
                    controllerquit = false;
                }
            }
            #endregion

            // The banner lasts 101 updates: successTimer passes 100 on the 101st increment and
            // then resets. At 60 updates a second that is about 1.7 seconds.
            if (displaySuccess)
            {
                successTimer++;
                if (successTimer > 100)
                {
                    successTimer = 0;
                    displaySuccess = false;
                }
            }
            if (SC_textPrinter)
            {
                successTimer++;
                if (successTimer > 100)
                {
                    successTimer = 0;
                    SC_textPrinter = false;
                }
            }
            // Places the exit button 95 pixels left of mid-screen at y 625. With a 1024-wide
            // viewport it sits at x 417.
            exitButton.setPosition(new Vector2(PuzzleGame1.Instance().graphics.GraphicsDevice.Viewport.Width / 2 - 95, 625));
            exitButton.DrawBool = true;
            exitButton.Update(gameTime);
            // The click flag is cleared at once so the press is handled only once. The rest resets
            // the game-over screen, stops the music and starts the curtain fade before closing
            // this screen.
            if (exitButton.isClicked || PuzzleGame1.Instance().mainScreen.xboxControls.quit)
            {
                exitButton.isClicked = false;
                PuzzleGame1.Instance().mainScreen.GameSounds.PlaySound("clickGo");
                MediaPlayer.Stop();
                PuzzleGame1.Instance().mainScreen.gameOverScreen.ResetBools();
                PuzzleGame1.Instance().mainScreen.gameOverScreen.totalScoreSpinner.resetTotal();
                PuzzleGame1.Instance().mainScreen._pointsListener.ResetTotal();
                PuzzleGame1.Instance().mainScreen._curtain.StartFadeIn(gameTime);
                accountName.gamepadOn = false;
                starting = true;
                Active = false;
                accountLoginPage = true;
                PuzzleGame1.Instance().mainScreen.gameOverScreen.betaBool = false;
            }

            #region Local Scoring System
            if (Selector == 1)
            {
                // On the screen's first frame, fetches the board before any input.
                if (starting)
                {
                    SC_GetScores();
                    starting = false;
                }
                if (accountLoginPage)
                {
                    accountName.active = true;
                    accountName.update(gameTime);
                    // Enter is taken as the left button held over the Enter box, or Start held,
                    // checked every frame.
                    if ((enterButton.Intersects(mousePos) && Mouse.GetState().LeftButton == ButtonState.Pressed) ||
                        GamePad.GetState(PlayerIndex.One).Buttons.Start == ButtonState.Pressed)
                    {
                        // An existing name goes straight to score submission. Otherwise the name
                        // is registered first, and the score follows only if that works. Either
                        // success leaves the login page; a failure keeps it so the entry can be
                        // tried again.
                        if (SC_checkPlayerName())
                        {
                            accountName.gamepadOn = false;
                            SC_createScore(PuzzleGame1.Instance().mainScreen.gameOverScreen.totalScore);
                            accountLoginPage = false;
                        }
                        else if (SC_createPlayer())
                        {
                            accountName.gamepadOn = false;
                            SC_createScore(PuzzleGame1.Instance().mainScreen.gameOverScreen.totalScore);
                            accountLoginPage = false;
                        }
                    }
                }
                else
                {
                    // Refresh reruns SC_GetScores for the current level.
                    if ((checkScoresButton.Intersects(mousePos) && Mouse.GetState().LeftButton == ButtonState.Pressed) ||
                        GamePad.GetState(PlayerIndex.One).Buttons.Y == ButtonState.Pressed)
                    {
                        accountName.gamepadOn = false;
                        SC_GetScores();
                    }
                }
            }
            #endregion
            #region GameJolt Scoring System
            if (Selector == 2)
            {
                // Starts the asynchronous board fetch and turns on automatic pings.
                if (starting) { GJ_SC_FetchScores(); starting = false; GJ_SC_AutomaticallyPing = true; }
                if (accountLoginPage)
                {
                    // The name box takes focus unless the token box has it.
                    if (accountPassword.active == false)
                        accountName.active = true;
                    accountName.update(gameTime);
                    accountPassword.update(gameTime);
                    if (accountName.active)
                    {
                        // Start on the name box hands focus to the token box.
                        if (GamePad.GetState(PlayerIndex.One).Buttons.Start == ButtonState.Pressed)
                        {
                            accountPassword.active = true;
                            accountName.active = false;
                            accountName.gamepadOn = false;
                        }
                    }
                    if (
                        (enterButton.Intersects(mousePos) && Mouse.GetState().LeftButton == ButtonState.Pressed) ||
                        (GamePad.GetState(PlayerIndex.One).Buttons.Start == ButtonState.Pressed && accountPassword.active))
                    {
                        accountPassword.gamepadOn = false;
                        // Writes the backing fields directly, so no change events fire and
                        // GJ_S_Validated keeps its value. The submit then uses these values as
                        // they are.
                        GJ_S_user = accountName.text;
                        GJ_S_token = accountPassword.text;
                        // The game-over total goes out as a decimal string. The page switches to
                        // Refresh at once, before the reply arrives.
                        GJ_SC_AddScore(PuzzleGame1.Instance().mainScreen.gameOverScreen.totalScore + "");
                        accountLoginPage = false;
                    }
                }
                else
                {
                    // Refresh refetches the whole board asynchronously. Draw keeps the old list
                    // until the new one arrives.
                    if ((checkScoresButton.Intersects(mousePos) && Mouse.GetState().LeftButton == ButtonState.Pressed) ||
                        (GamePad.GetState(PlayerIndex.One).Buttons.Y == ButtonState.Pressed))
                    {
                        accountName.gamepadOn = false;
                        GJ_SC_FetchScores();
                    }
                }
            }
            #endregion
        }
        #endregion
        #region Draw Function
        /// <summary>
        /// Outlines r with 2-pixel lines in the score colour, using the 1x1 white texture. The right
        /// and bottom lines start at r.Right and r.Bottom, so they sit just outside. For the Enter
        /// box (445,455,120,25) the right line covers x 565 to 566.
        /// </summary>
        public void DrawRectangle(Rectangle r, SpriteBatch classSprite)
        {
            int borderWidth = 2;
            classSprite.Draw(rectTexture, new Rectangle(r.Left, r.Top, borderWidth, r.Height), PuzzleGame1.Instance().mainScreen.gameOverScreen.scoreColor);
            classSprite.Draw(rectTexture, new Rectangle(r.Right, r.Top, borderWidth, r.Height), PuzzleGame1.Instance().mainScreen.gameOverScreen.scoreColor);
            classSprite.Draw(rectTexture, new Rectangle(r.Left, r.Top, r.Width, borderWidth), PuzzleGame1.Instance().mainScreen.gameOverScreen.scoreColor);
            classSprite.Draw(rectTexture, new Rectangle(r.Left, r.Bottom, r.Width, borderWidth), PuzzleGame1.Instance().mainScreen.gameOverScreen.scoreColor);
        }
        /// <summary>
        /// Paints the score screen from background to overlay: titles, input boxes and buttons, the
        /// banner, the board or Loading text, then the bottom panel with the total-score spinner
        /// and the exit button. Textures, positions and colours come from the game-over screen.
        /// </summary>
        public void Draw(SpriteBatch classSprite)
        {
            classSprite.Draw(PuzzleGame1.Instance().mainScreen.gameOverScreen.backGround, new Vector2(PuzzleGame1.Instance().mainScreen.gameOverScreen.GameViewport.Width / 2 - PuzzleGame1.Instance().mainScreen.gameOverScreen.backGround.Width / 2, 0), Color.White);
            classSprite.Draw(PuzzleGame1.Instance().mainScreen.gameOverScreen.scoreScreenBackground, PuzzleGame1.Instance().mainScreen.gameOverScreen.backgroundPosition, Color.White);
            Vector2 title1Midpoint = PuzzleGame1.score12FontRegular.MeasureString(PuzzleGame1.Instance().mainScreen.gameOverScreen.title1) / 2;
            Vector2 title2Midpoint = PuzzleGame1.score12FontRegular.MeasureString(PuzzleGame1.Instance().mainScreen.gameOverScreen.title2) / 2;
            classSprite.DrawString(PuzzleGame1.score12FontRegular, PuzzleGame1.Instance().mainScreen.gameOverScreen.title1, PuzzleGame1.Instance().mainScreen.gameOverScreen.title1Position, PuzzleGame1.Instance().mainScreen.gameOverScreen.scoreColor, 0, title1Midpoint, 1f, SpriteEffects.None, 1);
            classSprite.DrawString(PuzzleGame1.score12FontRegular, PuzzleGame1.Instance().mainScreen.gameOverScreen.title2, PuzzleGame1.Instance().mainScreen.gameOverScreen.title2Position, PuzzleGame1.Instance().mainScreen.gameOverScreen.scoreColor, 0, title2Midpoint, 1f, SpriteEffects.None, 1);

            accountName.Draw(classSprite);
            // Only mode 2 shows the token box.
            if (Selector == 2)
            {
                accountPassword.Draw(classSprite);
                DrawRectangle(accountPassword.rect, classSprite);
            }
            DrawRectangle(accountName.rect, classSprite);
            classSprite.DrawString(PuzzleGame1.score12FontRegular, "Enter Score", new Vector2(enterButton.X + 5, enterButton.Y + 5), PuzzleGame1.Instance().mainScreen.gameOverScreen.scoreColor);
            classSprite.DrawString(PuzzleGame1.score12FontRegular, "Refresh", new Vector2(checkScoresButton.X + 5, checkScoresButton.Y + 5), PuzzleGame1.Instance().mainScreen.gameOverScreen.scoreColor);
            DrawRectangle(enterButton, classSprite);
            DrawRectangle(checkScoresButton, classSprite);
            classSprite.Draw(PuzzleGame1.Instance().mainScreen.gameOverScreen.divisionTexture, PuzzleGame1.Instance().mainScreen.gameOverScreen.scoreStartPosition, null, PuzzleGame1.Instance().mainScreen.gameOverScreen.scoreColor, 0.0f, new Vector2(PuzzleGame1.Instance().mainScreen.gameOverScreen.divisionTexture.Width / 2, 0), 1f, SpriteEffects.None, 1);
            classSprite.DrawString(PuzzleGame1.score12FontRegular, "High Scores", new Vector2(450, PuzzleGame1.Instance().mainScreen.gameOverScreen.scoreStartPosition.Y - 25), PuzzleGame1.Instance().mainScreen.gameOverScreen.scoreColor);
            // success picks the text, SUCCESS in the score colour or CONNECTION ERROR in red. Both
            // are centred on x 505 at y 320.
            if (displaySuccess)
            {
                if (success)
                {
                    classSprite.DrawString(PuzzleGame1.score12FontRegular, "SUCCESS", new Vector2(505 - (PuzzleGame1.score12FontRegular.MeasureString("SUCCESS") / 2).X, 320), PuzzleGame1.Instance().mainScreen.gameOverScreen.scoreColor);
                }
                if (!success)
                {
                    classSprite.DrawString(PuzzleGame1.score12FontRegular, "CONNECTION ERROR", new Vector2(505 - (PuzzleGame1.score12FontRegular.MeasureString("CONNECTION ERROR") / 2).X, 320), Color.Red);
                }
            }
            classSprite.Draw(PuzzleGame1.Instance().mainScreen.gameOverScreen.divisionTexture, PuzzleGame1.Instance().mainScreen.gameOverScreen.pentlyStartPosition, null, PuzzleGame1.Instance().mainScreen.gameOverScreen.scoreColor, 0.0f, new Vector2(PuzzleGame1.Instance().mainScreen.gameOverScreen.divisionTexture.Width / 2, 0), 1f, SpriteEffects.None, 1);
            if (listDrawer)
            {
                #region Local Scoring System
                if (Selector == 1)
                {
                    foreach (Scores s in scores)
                    {
                        if (s.Username != null)
                        {
                            // Rows are placed by Position, 15 pixels apart from y 125, so Position
                            // 1 lands at 140 and Position 10 at 275. Names go at x 300 and scores
                            // at x 575.
                            classSprite.DrawString(PuzzleGame1.score12FontRegular, s.Username, new Vector2(300, 125 + s.Position * 15), PuzzleGame1.Instance().mainScreen.gameOverScreen.scoreColor);
                        }
                        if (s.Score != null)
                        {
                            classSprite.DrawString(PuzzleGame1.score12FontRegular, s.Score, new Vector2(575, 125 + s.Position * 15), PuzzleGame1.Instance().mainScreen.gameOverScreen.scoreColor);
                        }
                    }
                }
                #endregion
                #region GameJolt Scoring System
                if (Selector == 2)
                {
                    // Mode 2 positions start at 0, so its first row sits at y 125.
                    foreach (Scores s in GJ_scores)
                    {
                        if (s.Username != null)
                        {
                            classSprite.DrawString(PuzzleGame1.score12FontRegular, s.Username, new Vector2(300, 125 + s.Position * 15), PuzzleGame1.Instance().mainScreen.gameOverScreen.scoreColor);
                        }
                        if (s.Score != null)
                        {
                            classSprite.DrawString(PuzzleGame1.score12FontRegular, s.Score, new Vector2(575, 125 + s.Position * 15), PuzzleGame1.Instance().mainScreen.gameOverScreen.scoreColor);
                        }
                    }
                }
                #endregion
            }
            else { classSprite.DrawString(PuzzleGame1.score12FontRegular, "Loading...", new Vector2(400, 225), PuzzleGame1.Instance().mainScreen.gameOverScreen.scoreColor); }
            classSprite.Draw(PuzzleGame1.Instance().mainScreen.gameOverScreen.scoreScreenElement1, PuzzleGame1.Instance().mainScreen.gameOverScreen.backgroundPosition, new Color(128, 128, 128, 170));
            classSprite.Draw(PuzzleGame1.Instance().mainScreen.gameOverScreen.scoreScreenElement2, PuzzleGame1.Instance().mainScreen.gameOverScreen.backgroundPosition, Color.White);
            classSprite.Draw(PuzzleGame1.Instance().mainScreen.gameOverScreen.scoreBottom, PuzzleGame1.Instance().mainScreen.gameOverScreen.bottomPanelPos, Color.White);
            classSprite.Draw(PuzzleGame1.Instance().mainScreen.gameOverScreen.scoreBottomScreen, PuzzleGame1.Instance().mainScreen.gameOverScreen.bottomPanelPos, Color.White);
            classSprite.Draw(PuzzleGame1.Instance().mainScreen.gameOverScreen.scoreBottomScreenFrame, PuzzleGame1.Instance().mainScreen.gameOverScreen.bottomPanelPos, Color.White);
            classSprite.Draw(PuzzleGame1.Instance().mainScreen.gameOverScreen.scoreBottomScreenFrame2, PuzzleGame1.Instance().mainScreen.gameOverScreen.bottomPanelPos, Color.White);
            classSprite.Draw(PuzzleGame1.Instance().mainScreen.gameOverScreen.scoreBottomOverlay, PuzzleGame1.Instance().mainScreen.gameOverScreen.bottomPanelPos, Color.White);
            Vector2 totalScoreMidpoint = PuzzleGame1.score16FontRegular.MeasureString("Total Score") / 2;
            classSprite.DrawString(PuzzleGame1.score16FontRegular, "Total Score", PuzzleGame1.Instance().mainScreen.gameOverScreen.totalScoreText, PuzzleGame1.Instance().mainScreen.gameOverScreen.scoreColor, 0, totalScoreMidpoint, 1f, SpriteEffects.None, 1);
            PuzzleGame1.Instance().mainScreen.gameOverScreen.totalScoreSpinner.Draw(classSprite);
            classSprite.Draw(PuzzleGame1.Instance().mainScreen.gameOverScreen.scoreBottomScreenShadow, PuzzleGame1.Instance().mainScreen.gameOverScreen.bottomPanelPos, Color.White);
            classSprite.Draw(PuzzleGame1.Instance().mainScreen.gameOverScreen.scoreBottomScreenGlare, PuzzleGame1.Instance().mainScreen.gameOverScreen.bottomPanelPos + new Vector2(0, -10), Color.White);
            exitButton.Draw(classSprite);
        }
        #endregion
    }
}
