/*
 * Runs the real game through the shared GameFixture to check board behaviour end to end: refilling
 * after a scored group, shields reaching the system's bar or meeting a trojan, the survival offset
 * between games, and how fast the system's top notch flashes. Every read or write of game state
 * goes through game.Do, so it runs on the game thread between frames. Each wait is a polling
 * WaitUntil whose timeout fails the test with the text given. All tests share one game, so each
 * starts with StartArcadeRound or ToMenu from whatever screen the last test left. Situations are
 * set up by rewriting nodes' type and texture directly rather than by playing moves.
 */
using System.Linq;
using PuzzleGame.GameObjects;
using Xunit;

namespace PuzzleGame.Tests
{
    /// <summary>
    /// The Game collection gives every class in it the same GameFixture, so these tests share one
    /// running game and its static state, such as SurvivalMode.survivalOffset.
    /// </summary>
    [Collection("Game")]
    public class BoardTests
    {
        readonly GameFixture game;

        public BoardTests(GameFixture game)
        {
            this.game = game;
        }

        [Fact]
        public void GeneratorsFillTheBoardAndRefillAScoredGroup()
        {
            game.StartArcadeRound(1);

            // Assert.Subset only requires that every colour on the board is one of the four, not
            // that all four appear.
            var colours = game.Do(g => GameFixture.Scene.nodesList.Select(n => n.type).Distinct().ToList());
            Assert.Subset(new[] { "Red", "Yellow", "Green", "Blue" }.ToHashSet(), colours.ToHashSet());

            // A released shield comes with the refill, from generator 4.
            game.Do(g => GameFixture.Scene.pointManager.deployShield = true);
            // MakeCentreGroup recolours the 2x2 centre (columns 3-4, rows 3-4) to the goal colour
            // and returns the score read in that same Do, so any later rise comes from that group.
            int scoreBefore = game.MakeCentreGroup();

            // The three waits follow the order of events: the score rises, the count drops below
            // 36, then returns to 36 with every node settled. Waiting only on the last could pass
            // at once, before the group ever left.
            game.WaitUntil(g => GameFixture.Scene.pointManager.TotalPlayerScore > scoreBefore, 10, "the group to score");
            game.WaitUntil(g => GameFixture.Scene.nodesList.Count < 36, 10, "the group to leave the board");
            game.WaitUntil(g => GameFixture.Scene.nodesList.Count == 36 && GameFixture.Scene.nodesList.TrueForAll(n => n.isSettled), 30, "the columns to refill");
            // Column 3 was one of the two cleared columns, so six nodes there again shows it was
            // refilled to full height.
            Assert.Equal(6, game.Do(g => GameFixture.Scene.nodesList.Count(n => n.gridPoint.X == 3)));
            var shields = game.Do(g => GameFixture.Scene.nodesList.Where(n => n.type == "shieldNode").Select(n => n.gridPoint.X).ToList());
            // Exactly one shield is on the settled board, in column 4, the other cleared column,
            // so column 3's refill carried none.
            Assert.Equal(new[] { 4 }, shields);
        }

        [Fact]
        public void AShieldPushedIntoTheRightGrabberGoesToTheSystemsLastShield()
        {
            // Arcade level 3: the system holds a single shield.
            game.StartArcadeRound(3);
            Assert.Equal(1, game.Do(g => GameFixture.Scene.enemyScoreBar.shieldList.Count));

            // A shield node brought into the right grabber's cell.
            game.Do(g =>
            {
                var node = GameFixture.Scene.nodesList.First(n => n.gridPoint == new Microsoft.Xna.Framework.Point(6, 4));
                node.type = "shieldNode";
                node.texture = Scene.shieldNode;
            });

            // A count of 2 shows the node was added to the system's bar; the next check shows it
            // also left the board.
            game.WaitUntil(g => GameFixture.Scene.enemyScoreBar.shieldList.Count == 2, 10, "the system to take the shield");
            Assert.DoesNotContain("shieldNode", game.Do(g => GameFixture.Scene.nodesList.Select(n => n.type).ToList()));
        }

        [Fact]
        public void AShieldBesideATrojanTakesItAndBothColumnsRefill()
        {
            game.StartArcadeRound(3);
            // Read before the pair is placed, so the wait below looks for exactly one more.
            int shieldsBefore = game.Do(g => GameFixture.Scene.pointManager.noOfEnemyShields);

            // A trojan and a shield side by side on the fifth row.
            game.Do(g =>
            {
                // Both nodes are changed inside one Do, so no frame sees one without the other.
                var trojan = GameFixture.Scene.nodesList.First(n => n.gridPoint == new Microsoft.Xna.Framework.Point(2, 5));
                trojan.type = "trojanNode";
                trojan.texture = Scene.trojanNode;
                var shield = GameFixture.Scene.nodesList.First(n => n.gridPoint == new Microsoft.Xna.Framework.Point(3, 5));
                shield.type = "shieldNode";
                shield.texture = Scene.shieldNode;
            });

            game.WaitUntil(g => GameFixture.Scene.pointManager.noOfEnemyShields == shieldsBefore + 1, 10, "the pair to meet");
            // Both removed nodes must be replaced, bringing the count back to 36 with all of them
            // settled.
            game.WaitUntil(g => GameFixture.Scene.nodesList.Count == 36 && GameFixture.Scene.nodesList.TrueForAll(n => n.isSettled), 30, "the columns to refill");
            // The check after this one also fails if any cell still points at a removed node or at
            // a node whose grid point differs from its own.
            Assert.DoesNotContain(game.Do(g => GameFixture.Scene.nodesList.Select(n => n.type).ToList()), t => t == "trojanNode" || t == "shieldNode");
            // Every cell holds the node that sits in it.
            Assert.True(game.Do(g => GameFixture.Scene.NodeRectList.TrueForAll(r => r.thisNode != null && GameFixture.Scene.nodesList.Contains(r.thisNode) && r.thisNode.gridPoint == r.gridPoint)));
        }

        [Fact]
        public void ASurvivalGamesOffsetDoesNotCarryIntoTheNextGame()
        {
            // A survival game, started with P from the menu, where the system's score falls low.
            game.ToMenu();
            game.Key("p");
            // Requiring GAMEMODE 2 and a non-empty board keeps this from passing on an arcade game
            // screen.
            game.WaitUntil(g => g.mainScreen.currentScreen == GameManagment.GameScreenController.Screens.Game && GameFixture.Scene.GAMEMODE == 2 && GameFixture.Scene.nodesList.Count > 0, 30, "the survival game");
            game.Do(g => GameFixture.Scene.pointManager.TotalEnemyScore = 1);
            game.WaitUntil(g => SurvivalMode.survivalOffset == 0, 10, "the offset to fall");
            // Zeroing the timer ends the game, so the game-over screen is reached with the offset
            // still at 0.
            game.Do(g => GameFixture.Scene.timer.seconds = 0);
            game.WaitUntil(g => g.mainScreen.currentScreen == GameManagment.GameScreenController.Screens.Gameover, 20, "the game-over screen");

            game.StartArcadeRound(1);
            // survivalOffset is static, so it would still be 0 here unless starting the new game
            // sets it back to 1.
            Assert.Equal(1, game.Do(g => SurvivalMode.survivalOffset));
        }

        [Fact]
        public void TheSystemsTopNotchFlashesFastWhenItsMonitorPanics()
        {
            game.StartArcadeRound(1);

            // The system's firewall drained low: its monitor turns red while the player's does not.
            game.Do(g => GameFixture.Scene.pointManager.TotalEnemyScore = 1);
            game.WaitUntil(g => GameFixture.Scene.banners.enemyMonitorCol == 3 && GameFixture.Scene.banners.playerMonitorCol != 2, 20, "the system's monitor to panic");

            // The top notch changes colour every few frames, not once in about a second.
            int changes = 0;
            // The top notch is found again by isTop on every read, so the samples follow whichever
            // notch is top at that moment.
            var last = game.Do(g => GameFixture.Scene.enemyScoreBar.scoreBar.notchList.Find(n => n.isTop).color);
            // Each Do waits for its result before the next one is queued, and Driver runs queued
            // actions in Update, so the 40 samples come from 40 different updates. At least 4
            // changes means one about every 10 updates or faster.
            for (int frame = 0; frame < 40; frame++)
            {
                var colour = game.Do(g => GameFixture.Scene.enemyScoreBar.scoreBar.notchList.Find(n => n.isTop).color);
                if (colour != last)
                {
                    changes++;
                }
                last = colour;
            }
            Assert.True(changes >= 4, changes + " colour changes in 40 frames");
        }
    }
}
