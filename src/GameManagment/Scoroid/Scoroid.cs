/*
 * Runs a score-entry and high-score screen drawn over art owned by the game-over screen. Update
 * reads the mouse, keyboard and first gamepad each frame, and Draw renders the username form, a
 * status banner and the leaderboard. On the first Update after each activation it fetches the top
 * ten scores for the current level. Enter Score looks up the typed username, creates the player if
 * that lookup fails, then posts the game-over total. Every request is a blocking form POST whose
 * XML reply lands in holdText and is tested for an error closing tag; the outcome goes to the
 * static success flag and displaySuccess, which Update clears after about 100 frames. LoadContent
 * must run before Update or Draw, because it builds exitButton and rectTexture.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net.NetworkInformation;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using System.Net;
using System.IO;

namespace PuzzleGame.GameManagment.Scoroid
{
    /// <summary>
    /// All state lives in fields, so the network methods, Update and Draw talk through them rather
    /// than through return values: holdText carries the last reply, scores holds the parsed
    /// leaderboard, and success with displaySuccess drive the banner.
    /// </summary>
    class Scoroid
    {
       //MOUSE
       private Rectangle mousePos = new Rectangle(Mouse.GetState().X, Mouse.GetState().Y, 15, 15);
        
        //Text redering 
        private StreamReader streamText;

        /// <summary>
        /// Raw body of the most recent reply. It is left unchanged when a reply body is empty, so
        /// the error test then reads the previous reply's text.
        /// </summary>
        private string holdText;
        /// <summary>
        /// Scan index that GetScores moves backward from the end of holdText; it points just past
        /// the opening quote of a matched attribute.
        /// </summary>
        private int textDrawer1;
        /// <summary>
        /// Walks forward from textDrawer1 to the last character of the attribute value.
        /// </summary>
        private int textDrawer2;
        
        /// <summary>
        /// Most recently found values during the backward scan; they are copied into a Scores entry
        /// once all three have been seen.
        /// </summary>
        private string UserNameHolder;
        private string ScoreHolder;
        private string difficultyHolder;

        /// <summary>
        /// Stays false until the first successful GetScores parse, so Draw shows "Loading..." until
        /// then. Nothing here sets it back, so a later failed fetch keeps the old list on screen.
        /// </summary>
        private bool listDrawer;

        /// <summary>
        /// Set when the matching attribute is found; when all three are set, one entry is added and
        /// all three are cleared.
        /// </summary>
        private bool scoreBool;
        private bool usernameBool;
        private bool difficultyBool;
        /// <summary>
        /// Shares successTimer with displaySuccess, so both run off one counter.
        /// </summary>
        private bool textPrinter = false;

        //ScoreButtons
        public bool Active = false;
        /// <summary>
        /// True while the username form is live and Enter Score is handled; it becomes false once a
        /// score is posted, which switches input to the Refresh button.
        /// </summary>
        public bool accountLoginPage = true;
        /// <summary>
        /// Filled by GetScores and cleared only at the start of a successful parse, so a failed
        /// fetch leaves the previous entries in place.
        /// </summary>
        public List<Scores> scores = new List<Scores>();
        /// <summary>
        /// Scratch value for swapping two Position numbers during the ordering pass.
        /// </summary>
        private int numberHolder;
        /// <summary>
        /// Position given to the next parsed entry; it resets to 1 on every parse.
        /// </summary>
        private int scorecounter = 1;
        private ScoreButtons exitButton;
        /// <summary>
        /// Makes the next Update fetch scores. Every exit path sets it back to true so the next
        /// visit refetches.
        /// </summary>
        private bool starting = true;

        /// <summary>
        /// Sent unescaped in the form body of every request, together with GameID.
        /// </summary>
        private string ApiKey;
        private string GameID;

        /// <summary>
        /// displaySuccess shows the banner, and successTimer counts the Update frames it has been
        /// visible.
        /// </summary>
        private bool displaySuccess = false;
        private int successTimer = 0;

        private Texture2D exitTextureOn;
        private Texture2D exitTextureOff;
        private Texture2D exitShaddow;
        private Texture2D rectTexture;

        /// <summary>
        /// Records that B was pressed, so the screen closes on the frame B is released rather than
        /// the frame it goes down.
        /// </summary>
        private bool controllerquit = false;

        /// <summary>
        /// enterButton and checkScoresButton are hit-tested in Update and outlined in Draw, with
        /// their labels drawn 5 pixels inside the top-left corner.
        /// </summary>
        private Rectangle enterButton = new Rectangle(445, 445, 120, 25); 
        private Rectangle scoreButton = new Rectangle(500, 300, 100, 50);
        private Rectangle checkScoresButton = new Rectangle(445, 345, 120, 25);

        /// <summary>
        /// Its text becomes the username field of every request, URL-escaped, with null sent as an
        /// empty string.
        /// </summary>
        private TextBoxWriter accountName = new TextBoxWriter("Username", new Rectangle(395, 395, 220, 25), false);

        private int loader = 0;

        /// <summary>
        /// Static, so it is shared by every instance; every request path writes it, and Draw reads
        /// it to choose between SUCCESS and CONNECTION ERROR.
        /// </summary>
        public static bool success = true;

        /// <summary>
        /// Stores only the credentials; textures are loaded separately in LoadContent.
        /// </summary>
        public Scoroid(string APIKey, string GameId)
        {
            ApiKey = APIKey;
            GameID = GameId;
        }


        /// <summary>
        /// Loads the exit-button textures and builds rectTexture, a 1x1 white pixel that
        /// DrawRectangle stretches and tints into outlines.
        /// </summary>
        public void LoadContent()
        {
            exitTextureOn = PuzzleGame1.Instance().Content.Load<Texture2D>("Assets/Textures/ScoreScreen/Buttons/scoreExit_on");
            exitTextureOff = PuzzleGame1.Instance().Content.Load<Texture2D>("Assets/Textures/ScoreScreen/Buttons/scoreExit_off");
            exitShaddow = PuzzleGame1.Instance().Content.Load<Texture2D>("Assets/Textures/ScoreScreen/Buttons/exitShaddow");

            exitButton = new ScoreButtons(exitTextureOn, exitTextureOff, exitShaddow);

            rectTexture = new Texture2D(PuzzleGame1.Instance().GraphicsDevice, 1, 1);
            rectTexture.SetData(new[] { Color.White });
        }

        /// <summary>
        /// Decides connectivity with a blocking DNS lookup of a fixed host. Any exception returns
        /// false, including the IndexOutOfRangeException from addresses[0] when the lookup returns
        /// no addresses.
        /// </summary>
        public static bool isConnected()
        {
            try
            {
                string host_IP_Address = "www.google.com";
                IPAddress[] addresses = Dns.GetHostAddresses(host_IP_Address);
                String IP = addresses[0].ToString();

                if (IP.Length > 6) //not even an indication as to whether its nonsense but length probably filters out most
                {
                    //we have an active internet connection
                    return true;
                }
                else
                {
                    //we dont have an active internet connection
                    return false;
                }
            }
            catch
            {
                //we dont have an active internet connection
                return false;
            }
        }

        /// <summary>
        /// Returns true only when a reply arrives without "&lt;/error&gt;"; Update treats false as
        /// "player not found" and calls createPlayer. An error reply sets success false but not
        /// displaySuccess, so no banner shows in that case.
        /// </summary>
        public bool checkPlayerName()
        {
            if (isConnected())
            {

                // Only the username is escaped. ASCII encoding below matches it byte for byte,
                // because escaped data is pure ASCII.
                string data =
                    "api_key=" + ApiKey + "&game_id=" + GameID + "&response=XML" + "&username=" + Uri.EscapeDataString(accountName.text ?? "");

                string requestURL = "https://www.scoreoid.com/api/getPlayer";

                //Creates the post
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(requestURL);
                // KeepAlive off with HTTP/1.0 makes each request open and close its own
                // connection.
                request.KeepAlive = false;
                request.ProtocolVersion = HttpVersion.Version10;
                request.Method = "POST";
                byte[] postBytes = Encoding.ASCII.GetBytes(data);

                //Sets the header values
                request.ContentType = "application/x-www-form-urlencoded";
                // ContentLength must equal the number of bytes written to the request stream, or
                // the request fails.
                request.ContentLength = postBytes.Length;
                HttpWebResponse response;
                try
                {
                    // GetRequestStream and GetResponse throw WebException for refused connections,
                    // timeouts and non-success status codes, so every one of those cases ends in
                    // the catch below.
                    Stream requestStream = request.GetRequestStream();

                    //Sends the responce
                    requestStream.Write(postBytes, 0, postBytes.Length);
                    requestStream.Close();

                    //Reads response
                    response = (HttpWebResponse)request.GetResponse();
                }
                catch (WebException)
                {
                    // A refused, failed or timed-out request shows the error banner, as when offline.
                    success = false;
                    displaySuccess = true;
                    return false;
                }

                //Checks to see if it went threw
                System.Console.WriteLine(response.StatusCode);

                //Reads the response
                streamText = new StreamReader(response.GetResponseStream());

                // When the body is empty, ReadToEnd is skipped and holdText keeps its earlier
                // value.
                if (!streamText.EndOfStream)
                {
                    holdText = streamText.ReadToEnd();
                }


                // Disposing the reader also closes the response stream it wraps.
                streamText.Dispose();

                //Prints the out put of the response into console for testing
                System.Console.WriteLine(holdText);

                // Failure is detected only by the substring "</error>" anywhere in the reply; any
                // other text counts as success.
                if (holdText.Contains("</error>"))
                {
                    success = false;
                    return false;
                }
                else
                {
                    success = true;
                    return true;
                }
            }
            else
            {
                success = false;
                displaySuccess = true;
                return false;
            }
           
        }

        /// <summary>
        /// Same request shape as checkPlayerName but without response=XML. Its result decides
        /// whether Update goes on to post the score.
        /// </summary>
        public bool createPlayer()
        {
            if (isConnected())
            {

                // Carries only the credentials and the username; no score is sent here.
                string data =
                    "api_key=" + ApiKey + "&game_id=" + GameID + "&username=" + Uri.EscapeDataString(accountName.text ?? "");

                string requestURL = "https://www.scoreoid.com/api/createPlayer";

                //Creates the post
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(requestURL);
                request.KeepAlive = false;
                request.ProtocolVersion = HttpVersion.Version10;
                request.Method = "POST";
                byte[] postBytes = Encoding.ASCII.GetBytes(data);

                //Sets the header values
                request.ContentType = "application/x-www-form-urlencoded";
                request.ContentLength = postBytes.Length;
                HttpWebResponse response;
                try
                {
                    Stream requestStream = request.GetRequestStream();

                    //Sends the responce
                    requestStream.Write(postBytes, 0, postBytes.Length);
                    requestStream.Close();

                    //Reads response
                    response = (HttpWebResponse)request.GetResponse();
                }
                catch (WebException)
                {
                    // A refused, failed or timed-out request shows the error banner, as when offline.
                    success = false;
                    displaySuccess = true;
                    return false;
                }

                //Checks to see if it went threw
                System.Console.WriteLine(response.StatusCode);

                //Reads the response
                streamText = new StreamReader(response.GetResponseStream());

                if (!streamText.EndOfStream)
                {
                    holdText = streamText.ReadToEnd();
                }


                streamText.Dispose();

                //Prints the out put of the response into console for testing
                System.Console.WriteLine(holdText);

                if (holdText.Contains("</error>"))
                {
                    success = false;
                    return false;
                }
                else
                {
                    success = true;
                    return true;
                }
            }
            else
            {
                success = false;
                displaySuccess = true;
                return false;
            }
            
        }

        /// <summary>
        /// Runs the same request pattern and shows the banner either way. The reply is only tested
        /// for an error and otherwise stays unparsed in holdText.
        /// </summary>
        public void getPlayerScore()
        {
            if (isConnected())
            {

                string data =
                    "api_key=" + ApiKey + "&game_id=" + GameID + "&response=XML" + "&username=" + Uri.EscapeDataString(accountName.text ?? "");

                string requestURL = "https://www.scoreoid.com/api/getPlayerScores";

                //Creates the post
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(requestURL);
                request.KeepAlive = false;
                request.ProtocolVersion = HttpVersion.Version10;
                request.Method = "POST";
                byte[] postBytes = Encoding.ASCII.GetBytes(data);

                //Sets the header values
                request.ContentType = "application/x-www-form-urlencoded";
                request.ContentLength = postBytes.Length;
                HttpWebResponse response;
                try
                {
                    Stream requestStream = request.GetRequestStream();

                    //Sends the responce
                    requestStream.Write(postBytes, 0, postBytes.Length);
                    requestStream.Close();

                    //Reads response
                    response = (HttpWebResponse)request.GetResponse();
                }
                catch (WebException)
                {
                    // A refused, failed or timed-out request shows the error banner, as when offline.
                    success = false;
                    displaySuccess = true;
                    return;
                }

                //Checks to see if it went threw
                System.Console.WriteLine(response.StatusCode);

                //Reads the response
                streamText = new StreamReader(response.GetResponseStream());

                if (!streamText.EndOfStream)
                {
                    holdText = streamText.ReadToEnd();
                }


                streamText.Dispose();

                //Prints the out put of the response into console for testing
                System.Console.WriteLine(holdText);

                if (holdText.Contains("</error>"))
                {
                    success = false;
                }
                else
                {
                    success = true;
                }
                // The banner is shown whether the request succeeded or not.
                displaySuccess = true;
            }
            else
            {
                success = false;
                displaySuccess = true;
            }
        }

        /// <summary>
        /// Posts Score with the current game level as difficulty. Update passes the game-over
        /// screen's totalScore after a successful player check or creation.
        /// </summary>
        public void createScore(int Score)
        {
            if (isConnected())
            {

                // Sends difficulty from mainGameLoop.LEVEL, the same value GetScores filters by,
                // so a posted score appears in the list for the level just played.
                string data =
                    "api_key=" + ApiKey + "&game_id=" + GameID + "&response=XML" + "&username=" + Uri.EscapeDataString(accountName.text ?? "") + "&score=" + Score + "&difficulty=" + PuzzleGame1.Instance().mainScreen.mainGameLoop.LEVEL;

                string requestURL = "https://www.scoreoid.com/api/createScore";


                //Creates the post
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(requestURL);
                request.KeepAlive = false;
                request.ProtocolVersion = HttpVersion.Version10;
                request.Method = "POST";
                byte[] postBytes = Encoding.ASCII.GetBytes(data);

                //Sets the header values
                request.ContentType = "application/x-www-form-urlencoded";
                request.ContentLength = postBytes.Length;
                HttpWebResponse response;
                try
                {
                    Stream requestStream = request.GetRequestStream();

                    //Sends the responce
                    requestStream.Write(postBytes, 0, postBytes.Length);
                    requestStream.Close();

                    //Reads response
                    response = (HttpWebResponse)request.GetResponse();
                }
                catch (WebException)
                {
                    // A refused, failed or timed-out request shows the error banner, as when offline.
                    success = false;
                    displaySuccess = true;
                    return;
                }

                //Checks to see if it went threw
                System.Console.WriteLine(response.StatusCode);

                //Reads the response
                streamText = new StreamReader(response.GetResponseStream());

                if (!streamText.EndOfStream)
                {
                    holdText = streamText.ReadToEnd();
                }


                streamText.Dispose();

                //Prints the out put of the response into console for testing
                System.Console.WriteLine(holdText);

                if (holdText.Contains("</error>"))
                {
                    success = false;
                }
                else
                {
                    success = true;
                }
                displaySuccess = true;
            }
            else
            {
                success = false;
                displaySuccess = true;
            }
         }


        /// <summary>
        /// Fetches the best ten scores for the current level, parses them into scores, and ranks
        /// them by assigning Position numbers.
        /// </summary>
        public void GetScores()
        {
            if (isConnected())
            {
                // The best ten entries for the current LEVEL, ordered by score.
                string data =
                    "api_key=" + ApiKey + "&game_id=" + GameID + "&response=XML" + "&limit=10" +"&difficulty=" + PuzzleGame1.Instance().mainScreen.mainGameLoop.LEVEL + "&order_by=score";

                string requestURL = "https://www.scoreoid.com/api/getBestScores";


                //Creates the post
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(requestURL);
                request.KeepAlive = false;
                request.ProtocolVersion = HttpVersion.Version10;
                request.Method = "POST";
                byte[] postBytes = Encoding.ASCII.GetBytes(data);

                //Sets the header values
                request.ContentType = "application/x-www-form-urlencoded";
                request.ContentLength = postBytes.Length;
                HttpWebResponse response;
                try
                {
                    Stream requestStream = request.GetRequestStream();

                    //Sends the responce
                    requestStream.Write(postBytes, 0, postBytes.Length);
                    requestStream.Close();

                    //Reads response
                    response = (HttpWebResponse)request.GetResponse();
                }
                catch (WebException)
                {
                    // A refused, failed or timed-out request shows the error banner, as when offline.
                    success = false;
                    displaySuccess = true;
                    return;
                }

                //Checks to see if it went threw
                System.Console.WriteLine(response.StatusCode);

                //Reads the response
                streamText = new StreamReader(response.GetResponseStream());

                if (!streamText.EndOfStream)
                {
                    holdText = streamText.ReadToEnd();
                }

                streamText.Dispose();

                //Prints the out put of the response into console for testing
                System.Console.WriteLine(holdText);
                if (holdText.Contains("</error>"))
                {
                    success = false;
                }
                else
                {

                    // Only a reply with no error reaches here, so the list is cleared and rebuilt
                    // from scratch.
                    scores.Clear();
                    scorecounter = 1;
                    // Scans from the end toward the start. Stopping at 15 keeps the start of each
                    // Substring(textDrawer1 - 12, ...) at zero or above.
                    textDrawer1 = holdText.Length;
                    while (textDrawer1 > 15)
                    {

                        // A match means the key sits at textDrawer1-12..textDrawer1-2 with the
                        // quote at textDrawer1-1. For example, in difficulty="3" platform the
                        // value starts at '3'. textDrawer2 stops on the '3', because the next 9
                        // characters are the closing quote plus " platfor", then " platform". That
                        // gives the value Substring(textDrawer1, 1) = "3".
                        if (holdText.Substring(textDrawer1 - 12, 11) == "difficulty=")
                        {
                            textDrawer2 = textDrawer1;
                            while (holdText.Substring(textDrawer2 + 1, 9) != " platform")
                            {
                                textDrawer2 = textDrawer2 + 1;
                            }
                            difficultyHolder = holdText.Substring(textDrawer1, textDrawer2 - textDrawer1);
                            difficultyBool = true;
                        }

                        // The score value must be followed by a quote and then " /><" for the
                        // inner walk to end.
                        if (holdText.Substring(textDrawer1 - 7, 6) == "score=")
                        {
                            textDrawer2 = textDrawer1;
                            while (holdText.Substring(textDrawer2 + 1, 4) != " /><")
                            {
                                textDrawer2 = textDrawer2 + 1;
                            }
                            ScoreHolder = holdText.Substring(textDrawer1, textDrawer2 - textDrawer1);
                            scoreBool = true;
                        }

                        // The username value must be followed by a quote and then " email" for the
                        // inner walk to end.
                        if (holdText.Substring(textDrawer1 - 10, 9) == "username=")
                        {
                            textDrawer2 = textDrawer1;
                            while (holdText.Substring(textDrawer2 + 1, 6) != " email")
                            {
                                textDrawer2 = textDrawer2 + 1;
                            }
                            UserNameHolder = holdText.Substring(textDrawer1, textDrawer2 - textDrawer1);
                            usernameBool = true;
                        }

                        // Entries are completed in backward scan order, so the set of attributes
                        // nearest the end of the reply gets Position 1 before ranking.
                        if (difficultyBool == true && scoreBool == true && usernameBool == true)
                        {
                            scores.Add(new Scores(UserNameHolder, ScoreHolder, difficultyHolder, scorecounter));
                            difficultyBool = false;
                            scoreBool = false;
                            usernameBool = false;
                            scorecounter++;
                        }

                        textDrawer1 = textDrawer1 - 1;
                    }

                    // Only Position numbers are swapped; the list order stays the same, and Draw
                    // uses Position for placement. Example: A has Position 1 and score 50, B has
                    // Position 2 and score 80. Comparing A with B, A has the lower number but the
                    // smaller score, so they swap, giving B Position 1.
                    foreach (Scores s1 in scores)
                    {
                        foreach (Scores s2 in scores)
                        {
                            if (s1.Position < s2.Position)
                            {
                                if (Convert.ToInt32(s1.Score) < Convert.ToInt32(s2.Score))
                                {
                                    numberHolder = s1.Position;
                                    s1.Position = s2.Position;
                                    s2.Position = numberHolder;
                                }
                            }
                            // This is the mirror case: a higher Position number with a larger
                            // score also trades numbers, moving the larger score up.
                            if (s1.Position > s2.Position)
                            {
                                if (Convert.ToInt32(s1.Score) > Convert.ToInt32(s2.Score))
                                {
                                    numberHolder = s1.Position;
                                    s1.Position = s2.Position;
                                    s2.Position = numberHolder;
                                }
                            }
                        }
                    }
                    // listDrawer lets Draw show the rows from now on.
                    success = true;
                    listDrawer = true;
                }
                displaySuccess = true;
            }
            else
            {
                success = false;
                displaySuccess = true;
            }
        }

        /// <summary>
        /// Order per frame: pending fetch, quit inputs, the total-score spinner, form or Refresh
        /// input, banner timer, then the exit button.
        /// </summary>
        public void Update(GameTime gameTime)
        {
            // This GetScores blocks the frame until the request finishes or fails.
            if (starting)
            {
                GetScores();
                starting = false;
            }

            mousePos = new Rectangle(Mouse.GetState().X, Mouse.GetState().Y, 15, 15);

            GamePadState gamePadState = GamePad.GetState(PlayerIndex.One);
            GamePadButtons gamePadButtons = gamePadState.Buttons;

            // A press only arms controllerquit; the screen closes in the block below once B reads
            // released.
            if (gamePadButtons.B == ButtonState.Pressed)
            {
                controllerquit = true;
            }

            if (controllerquit == true)
            {
                GamePadState gamePadState2 = GamePad.GetState(PlayerIndex.One);
                GamePadButtons gamePadButtons2 = gamePadState2.Buttons;
                if (gamePadButtons2.B == ButtonState.Released)
                {
                    accountName.gamepadOn = false;
                    starting = true;
                    Active = false;
                    accountLoginPage = true;
                    controllerquit = false;
                }

            }
            KeyboardState keystate = Keyboard.GetState();

            // Escape and B reset only this screen's flags. The exit button path further down also
            // resets the game-over screen, the points total and the curtain.
            if (keystate.IsKeyDown(Keys.Escape))
            {
                accountName.gamepadOn = false;
                starting = true;
                Active = false;
                accountLoginPage = true;
            }


            // The spinner animates toward totalScore on every frame, on either page.
            PuzzleGame1.Instance().mainScreen.gameOverScreen.totalScoreSpinner.Update(gameTime, PuzzleGame1.Instance().mainScreen.gameOverScreen.totalScore);

            if (accountLoginPage == true)
            {
                accountName.active = true;
                accountName.update(gameTime);

                // The press is tested each frame, not as an edge, so holding the button or Start
                // repeats the requests each frame until one succeeds and the page switches.
                if ((enterButton.Intersects(mousePos) && Mouse.GetState().LeftButton == ButtonState.Pressed) || GamePad.GetState(PlayerIndex.One).Buttons.Start == ButtonState.Pressed)
                {
                    if (checkPlayerName())
                    {
                        accountName.gamepadOn = false;
                        createScore(PuzzleGame1.Instance().mainScreen.gameOverScreen.totalScore);
                        accountLoginPage = false;
                    }
                    else
                    {
                        // A false from checkPlayerName may also mean offline or a failed request;
                        // createPlayer then fails the same way and the page stays as it is.
                        if (createPlayer())
                        {
                            accountName.gamepadOn = false;
                            createScore(PuzzleGame1.Instance().mainScreen.gameOverScreen.totalScore);
                            accountLoginPage = false;
                        }
                    }
                }
            }
            else if ((checkScoresButton.Intersects(mousePos) && Mouse.GetState().LeftButton == ButtonState.Pressed) || GamePad.GetState(PlayerIndex.One).Buttons.Y == ButtonState.Pressed)
            {
                // Reachable only after a score was posted, since this branch runs when
                // accountLoginPage is false; holding the input refetches every frame.
                accountName.gamepadOn = false;
                GetScores();
            }






            // The counter starts at 0 and must pass 100, so the banner stays for 101 frames, about
            // 1.7 seconds at XNA's default 60 updates per second. Setting displaySuccess again
            // while the banner is up does not reset the counter, so that banner can end sooner.
            if (displaySuccess == true)
            {
                successTimer++;
                if (successTimer > 100)
                {
                    successTimer = 0;
                    displaySuccess = false;
                }
            
            }

            // When both flags are true, successTimer rises twice per frame.
            if (textPrinter == true)
            {
                successTimer++;
                if (successTimer > 100)
                {
                    successTimer = 0;
                    textPrinter = false;
                }

            }

            // The button is placed 95 pixels left of the viewport's centre, at y = 625.
            exitButton.setPosition(new Vector2(PuzzleGame1.Instance().graphics.GraphicsDevice.Viewport.Width / 2 - 95, 625));
            exitButton.DrawBool = true;
            exitButton.Update(gameTime);

            // Either the exit button or the shared controller quit flag leaves the screen and
            // clears game-over state for the next round.
            if (exitButton.isClicked || PuzzleGame1.Instance().mainScreen.xboxControls.quit)
            {
                // isClicked is cleared here so the click is not handled again on the next frame.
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
        }

        /// <summary>
        /// The 1x1 white texture made in LoadContent is tinted by the score colour; the four strips
        /// each make a two-pixel border edge.
        /// </summary>
        public void DrawRectangle(Rectangle r, SpriteBatch classSprite)
        {
            // Worked example: for enterButton (445, 445, 120, 25), the left strip covers x
            // 445-446, the right strip starts at Right = 565 and covers 565-566, and the bottom
            // strip starts at y 470. The right and bottom edges therefore sit just outside the
            // rectangle.
            int borderWidth = 2;


            classSprite.Draw(rectTexture, new Rectangle(r.Left, r.Top, borderWidth, r.Height), PuzzleGame1.Instance().mainScreen.gameOverScreen.scoreColor); //левая
            classSprite.Draw(rectTexture, new Rectangle(r.Right, r.Top, borderWidth, r.Height), PuzzleGame1.Instance().mainScreen.gameOverScreen.scoreColor); //правая
            classSprite.Draw(rectTexture, new Rectangle(r.Left, r.Top, r.Width, borderWidth), PuzzleGame1.Instance().mainScreen.gameOverScreen.scoreColor); //верхняя
            classSprite.Draw(rectTexture, new Rectangle(r.Left, r.Bottom, r.Width, borderWidth), PuzzleGame1.Instance().mainScreen.gameOverScreen.scoreColor); //нижняя

        }

        public void Draw(SpriteBatch classSprite)
        {
            // The backdrop is centred horizontally in the game-over viewport and drawn at the top.
            classSprite.Draw(PuzzleGame1.Instance().mainScreen.gameOverScreen.backGround, new Vector2(PuzzleGame1.Instance().mainScreen.gameOverScreen.GameViewport.Width / 2 - PuzzleGame1.Instance().mainScreen.gameOverScreen.backGround.Width / 2, 0), Color.White);
            classSprite.Draw(PuzzleGame1.Instance().mainScreen.gameOverScreen.scoreScreenBackground, PuzzleGame1.Instance().mainScreen.gameOverScreen.backgroundPosition, Color.White);




            //Perm Text
            Vector2 FontOrigin = PuzzleGame1.score12FontRegular.MeasureString(PuzzleGame1.Instance().mainScreen.gameOverScreen.title1) / 2;
            // Using half the measured size as the origin centres each title on its position.
            classSprite.DrawString(PuzzleGame1.score12FontRegular, PuzzleGame1.Instance().mainScreen.gameOverScreen.title1, PuzzleGame1.Instance().mainScreen.gameOverScreen.title1Position, PuzzleGame1.Instance().mainScreen.gameOverScreen.scoreColor, 0, FontOrigin, 1.0f, SpriteEffects.None, 1);

            Vector2 FontOrigin2 = PuzzleGame1.score12FontRegular.MeasureString(PuzzleGame1.Instance().mainScreen.gameOverScreen.title2) / 2;
            classSprite.DrawString(PuzzleGame1.score12FontRegular, PuzzleGame1.Instance().mainScreen.gameOverScreen.title2, PuzzleGame1.Instance().mainScreen.gameOverScreen.title2Position, PuzzleGame1.Instance().mainScreen.gameOverScreen.scoreColor, 0, FontOrigin2, 1.0f, SpriteEffects.None, 1);

            accountName.Draw(classSprite);
            // The text box gets the same two-pixel tinted outline as the buttons.
            DrawRectangle(accountName.rect, classSprite);
            classSprite.DrawString(PuzzleGame1.score12FontRegular, "Enter Score", new Vector2(enterButton.X + 5, enterButton.Y + 5), PuzzleGame1.Instance().mainScreen.gameOverScreen.scoreColor);
            classSprite.DrawString(PuzzleGame1.score12FontRegular, "Refresh", new Vector2(checkScoresButton.X + 5, checkScoresButton.Y + 5), PuzzleGame1.Instance().mainScreen.gameOverScreen.scoreColor);
            DrawRectangle(enterButton, classSprite);
            DrawRectangle(checkScoresButton, classSprite);


            classSprite.Draw(PuzzleGame1.Instance().mainScreen.gameOverScreen.divisionTexture, PuzzleGame1.Instance().mainScreen.gameOverScreen.scoreStartPosition, null, PuzzleGame1.Instance().mainScreen.gameOverScreen.scoreColor, 0f, new Vector2(PuzzleGame1.Instance().mainScreen.gameOverScreen.divisionTexture.Width / 2, 0), 1.0f, SpriteEffects.None, 1);
            classSprite.DrawString(PuzzleGame1.score12FontRegular, "High Scores", new Vector2(450, PuzzleGame1.Instance().mainScreen.gameOverScreen.scoreStartPosition.Y - 25), PuzzleGame1.Instance().mainScreen.gameOverScreen.scoreColor);
            // Draw only reads the flags set by the request methods; Update's timer decides how
            // long the banner lasts.
            if (displaySuccess == true)
            {
                
                if (success == true)
                {
                    // The text is centred at x = 505 with the font it is drawn in.
                    classSprite.DrawString(PuzzleGame1.score12FontRegular, "SUCCESS", new Vector2(505 - (PuzzleGame1.score12FontRegular.MeasureString("SUCCESS") / 2).X, 320), PuzzleGame1.Instance().mainScreen.gameOverScreen.scoreColor);
                }
                if (success == false)
                {
                    classSprite.DrawString(PuzzleGame1.score12FontRegular, "CONNECTION ERROR", new Vector2(505 - (PuzzleGame1.score12FontRegular.MeasureString("CONNECTION ERROR") / 2).X, 320), Color.Red);
                }
            }
            classSprite.Draw(PuzzleGame1.Instance().mainScreen.gameOverScreen.divisionTexture, PuzzleGame1.Instance().mainScreen.gameOverScreen.pentlyStartPosition, null, PuzzleGame1.Instance().mainScreen.gameOverScreen.scoreColor, 0f, new Vector2(PuzzleGame1.Instance().mainScreen.gameOverScreen.divisionTexture.Width / 2, 0), 1.0f, SpriteEffects.None, 1);
            
            

           
            // Rows go at y = 125 + Position * 15, so Position 1 lands at 140 and Position 10 at
            // 275. Usernames are drawn at x 300 and scores at x 575.
            if (listDrawer == true)
            {
                foreach (Scores p in scores)
                {
                    if (p.Username != null)
                    {
                        classSprite.DrawString(PuzzleGame1.score12FontRegular, p.Username, new Vector2(300, 125 + (p.Position * 15)), PuzzleGame1.Instance().mainScreen.gameOverScreen.scoreColor);
                    }
                    if (p.Score != null)
                    {
                        classSprite.DrawString(PuzzleGame1.score12FontRegular, p.Score, new Vector2(575, 125 + (p.Position * 15)), PuzzleGame1.Instance().mainScreen.gameOverScreen.scoreColor);
                    }
                    
                }
            }
            else
            {
                // Shown until the first successful fetch sets listDrawer.
                classSprite.DrawString(PuzzleGame1.score12FontRegular, "Loading...", new Vector2(400, 225), PuzzleGame1.Instance().mainScreen.gameOverScreen.scoreColor);
            }



            
            // The first overlay is drawn in mid gray at alpha 170, so it lets the layers beneath
            // show through.
            classSprite.Draw(PuzzleGame1.Instance().mainScreen.gameOverScreen.scoreScreenElement1, PuzzleGame1.Instance().mainScreen.gameOverScreen.backgroundPosition, new Color(128,128, 128, 170));
            classSprite.Draw(PuzzleGame1.Instance().mainScreen.gameOverScreen.scoreScreenElement2, PuzzleGame1.Instance().mainScreen.gameOverScreen.backgroundPosition, Color.White);

            classSprite.Draw(PuzzleGame1.Instance().mainScreen.gameOverScreen.scoreBottom, PuzzleGame1.Instance().mainScreen.gameOverScreen.bottomPanelPos, Color.White);
            classSprite.Draw(PuzzleGame1.Instance().mainScreen.gameOverScreen.scoreBottomScreen, PuzzleGame1.Instance().mainScreen.gameOverScreen.bottomPanelPos, Color.White);
            classSprite.Draw(PuzzleGame1.Instance().mainScreen.gameOverScreen.scoreBottomScreenFrame, PuzzleGame1.Instance().mainScreen.gameOverScreen.bottomPanelPos, Color.White);
            classSprite.Draw(PuzzleGame1.Instance().mainScreen.gameOverScreen.scoreBottomScreenFrame2, PuzzleGame1.Instance().mainScreen.gameOverScreen.bottomPanelPos, Color.White);
            classSprite.Draw(PuzzleGame1.Instance().mainScreen.gameOverScreen.scoreBottomOverlay, PuzzleGame1.Instance().mainScreen.gameOverScreen.bottomPanelPos, Color.White);
            
            // The label is centred on totalScoreText using half its measured size in the 16-point
            // font.
            Vector2 FontOrigin3 = PuzzleGame1.score16FontRegular.MeasureString("Total Score") / 2;
            classSprite.DrawString(PuzzleGame1.score16FontRegular, "Total Score", PuzzleGame1.Instance().mainScreen.gameOverScreen.totalScoreText, PuzzleGame1.Instance().mainScreen.gameOverScreen.scoreColor, 0, FontOrigin3, 1.0f, SpriteEffects.None, 1);

            PuzzleGame1.Instance().mainScreen.gameOverScreen.totalScoreSpinner.Draw(classSprite);
            classSprite.Draw(PuzzleGame1.Instance().mainScreen.gameOverScreen.scoreBottomScreenShadow, PuzzleGame1.Instance().mainScreen.gameOverScreen.bottomPanelPos, Color.White);
            // The glare is drawn 10 pixels above the bottom panel position.
            classSprite.Draw(PuzzleGame1.Instance().mainScreen.gameOverScreen.scoreBottomScreenGlare, PuzzleGame1.Instance().mainScreen.gameOverScreen.bottomPanelPos + new Vector2(0, -10), Color.White);

            // The exit button is drawn last, so it sits above the panel layers.
            exitButton.Draw(classSprite);



        }
    }
}
