/*
 * Play tests on a started game. They place frogs and lane entities directly with SetPosition, then
 * call the same steps a frame makes (MovePlayer, UpdatePlayerStatus, EnvMgr.MoveAll, RunOneFrame)
 * and check state, positions, texture names and lives. Cell turns a grid row and column into
 * pixels, 75 per column and 50 per row from (10, 10), so Cell(13, 6) is (460, 660), the one-player
 * start.
 */
using System.Linq;
using FroggerLike.entities;
using FroggerLike.entities.custom;
using FroggerLike.tools;
using Microsoft.Xna.Framework;
using Xunit;

namespace FroggerLike.Tests
{
    public class PlayTests : GameTest
    {
        [Fact]
        public void OnePlayerGameBuildsLevelOne()
        {
            StartGame(1);

            Assert.Equal(gameState.running, Game.GameState);
            Assert.False(Menu(menuType.gameMenu).Visible);
            Assert.Equal(1, Game.LvlMgr.LevelNumber);
            // Thirteen home elements fill the top row at Y 0, and thirteen grass tiles fill the
            // row at Y 650.
            Assert.Equal(13, Game.EnvMgr.MyHomeElements.Count(home => home.Position.Y == 0));
            Assert.Equal(13, Game.EnvMgr.MyEnvElements.Count(tile => tile.EntityTexture.Name == "gfx/tiles/tile_grass" && tile.Position.Y == 650));
            // Level one gives six road lanes on the entity manager, four river flows on the
            // environment manager and twelve river strips.
            Assert.Equal(6, Game.LvlMgr.EMgr.FlowMgrs.Count);
            Assert.Equal(4, Game.EnvMgr.FlowMgrs.Count);
            Assert.Equal(12, Game.EnvMgr.riverFlow.Count);
            Assert.Equal(Cell(13, 6), Assert.Single(Game.LvlMgr.EMgr.MyFrogs).Position);
            Assert.Contains(Game.GameLogicMgr, Game.Components);
        }

        [Fact]
        public void HopMovesFiftyPixelsAndTurnsTheSprite()
        {
            StartGame(1);

            // A hop up moves one row, 50 pixels; the hop left also moves 50 pixels, not the 75
            // between Cell columns, so the expected spot is written as an offset.
            Game.LvlMgr.EMgr.MovePlayer(0, directionObject.top);
            Assert.Equal(Cell(12, 6), Frog(0).Position);
            Assert.Equal("gfx/sprites/sprite_frog1_t", Frog(0).EntityTexture.Name);

            Game.LvlMgr.EMgr.MovePlayer(0, directionObject.left);
            Assert.Equal(Cell(12, 6) - new Vector2(50, 0), Frog(0).Position);
            Assert.Equal("gfx/sprites/sprite_frog1_l", Frog(0).EntityTexture.Name);
        }

        [Fact]
        public void CarTakesALifeAndPlayWaitsWithTheFrogBackOnItsStart()
        {
            StartGame(1);
            // Cell(7, 3) is (235, 360), on the first road's row, where RunOver drops that road's
            // first car onto the frog.
            Frog(0).SetPosition(Cell(7, 3));

            RunOver(0);

            // After a hit, play waits in loseLife, the dead frog shows at the bottom-left corner
            // 52 pixels above the 700 bottom, and the live frog is already back, alive, on its
            // start cell.
            Assert.Equal(gameState.loseLife, Game.GameState);
            Assert.True(Game.DeadFrog[0].Visible);
            Assert.Equal(new Vector2(0, 700 - 52), Game.DeadFrog[0].Position);
            Assert.Equal(Cell(13, 6), Frog(0).Position);
            Assert.Equal(status.alive, Frog(0).Status);
            // Four lives are left, so the next one taken leaves three.
            Assert.Equal(3, Game.GameLogicMgr.RetrieveLifePlayer(1));
        }

        [Fact]
        public void DeadFrogShowsThroughTheScorePanel()
        {
            StartGame(1);
            // Under the panel and the marker, below the panel's text.
            Color before = DrawnPixel(110, 692);

            // The pixel read before the hit lies below the dead frog's top edge at Y 648, so it
            // only changes if the frame drawn after the hit paints the dead frog over the score
            // panel.
            RunOver(0);
            Game.RunOneFrame();

            Assert.NotEqual(before, DrawnPixel(110, 692));
        }

        private Color DrawnPixel(int x, int y)
        {
            // GetBackBufferData copies the single pixel of a 1 by 1 rectangle into index 0, from
            // what the last RunOneFrame drew.
            Color[] pixel = new Color[1];
            Game.GraphicsDevice.GetBackBufferData(new Rectangle(x, y, 1, 1), pixel, 0, 1);
            return pixel[0];
        }

        [Fact]
        public void GameStartedFromTheQuitMenuDrawsTheDeadFrog()
        {
            // Cancelling the quit menu puts the game into running without the main menu's start
            // options; the hit and the next frame must still work from there.
            Game.SetMenu(menuType.exitMenu);
            Choose(0);
            Game.RunOneFrame();

            RunOver(0);

            Assert.True(Game.DeadFrog[0].Visible);
            // Record.Exception returns null when the frame throws nothing.
            Assert.Null(Record.Exception(() => Game.RunOneFrame()));
        }

        [Fact]
        public void FrogRidesATrunkSafely()
        {
            StartGame(1);
            // Frog at Cell(2, 6) = (460, 110) sits over a trunk placed at (400, 100) on the first
            // river flow.
            WorldEntity trunk = Game.EnvMgr.FlowMgrs[0].MyEntities[0];
            trunk.SetPosition(new Vector2(400, 100));
            Frog(0).SetPosition(Cell(2, 6));

            // The first status check boards the frog. MoveAll with a 100 ms frame moves the trunk
            // 8 pixels, and the frog with it, and the second check keeps it aboard and in play.
            Game.UpdatePlayerStatus(0);
            Game.EnvMgr.MoveAll(new GameTime(System.TimeSpan.FromSeconds(2), System.TimeSpan.FromMilliseconds(100)));
            Game.UpdatePlayerStatus(0);

            Assert.True(Frog(0).IsOnTransport);
            Assert.Equal(Cell(2, 6) + new Vector2(8, 0), Frog(0).Position);
            Assert.Equal(new Vector2(408, 100), trunk.Position);
            Assert.Equal(gameState.running, Game.GameState);

            // Going left, a trunk carries its rider near the right edge and holds it at the left one.
            Transport leftTrunk = (Transport)Game.EnvMgr.FlowMgrs[2].MyEntities[0];
            // Adding the frog to TransportedEntities by hand makes this trunk carry it without any
            // status check.
            leftTrunk.TransportedEntities.Add(Frog(0));
            // Near the right edge the rider moves the same 8 pixels, 912 to 904, while at X 5 it
            // stays put.
            foreach (var (x, expected) in new[] { (912f, 904f), (5f, 5f) })
            {
                Frog(0).SetPosition(new Vector2(x, 210));
                leftTrunk.MoveX(100, 0, directionObject.left);
                Assert.Equal(expected, Frog(0).Position.X);
            }
        }

        [Fact]
        public void ReachingHomeLoadsTheNextLevel()
        {
            StartGame(1);
            // Cell(1, 6) is one row below the homes, so a single hop up reaches row 0.
            Frog(0).SetPosition(Cell(1, 6));

            Game.LvlMgr.EMgr.MovePlayer(0, directionObject.top);
            Game.UpdatePlayerStatus(0);

            // Reaching home moves both the game and the level manager to level 2, with the first
            // road's speed set to 0.1, and the frog back on its start cell.
            Assert.Equal(2, Game.Level);
            Assert.Equal(2, Game.LvlMgr.LevelNumber);
            Assert.Equal(0.1f, Game.LvlMgr.EMgr.FlowMgrs[0].FlowSpeed);
            Assert.Equal(Cell(13, 6), Frog(0).Position);
            Assert.Equal(gameState.running, Game.GameState);
        }

        [Fact]
        public void HomeOnLevelFiveShowsTheHighScoresThenTheMainMenuAtLevelOne()
        {
            StartGame(1);
            // Setting HideMainMenu, Level and calling Reset rebuilds the game at level 5 without
            // showing the main menu; the frog is then put straight on the home row.
            Game.HideMainMenu = true;
            Game.Level = 5;
            Game.Reset();
            Frog(0).SetPosition(Cell(0, 6));

            Game.UpdatePlayerStatus(0);

            // On level five, home shows the high-score menu instead of loading another level, and
            // leaving that menu rebuilds at level 1.
            Assert.Equal(gameState.highScore, Game.GameState);
            Assert.Equal(5, Game.LvlMgr.LevelNumber);
            Assert.True(Menu(menuType.highScore).Visible);

            Choose(0);

            Assert.Equal(gameState.mainMenu, Game.GameState);
            Assert.True(Menu(menuType.gameMenu).Visible);
            Assert.Equal(1, Game.LvlMgr.LevelNumber);
        }

        [Fact]
        public void LastLifeLostShowsGameOverThenTheMainMenu()
        {
            StartGame(1);
            // Lives start at five: each call takes one and returns what is left, 4 on the first
            // call, so four calls leave one for the car to take.
            for (int i = 0; i < 4; i++)
            {
                Game.GameLogicMgr.RetrieveLifePlayer(1);
            }
            Frog(0).SetPosition(Cell(7, 3));

            RunOver(0);

            Assert.Equal(gameState.gameOver, Game.GameState);
            Assert.True(Menu(menuType.gameOver).Visible);
            // Game over resets Level to 1.
            Assert.Equal(1, Game.Level);

            Choose(0);

            Assert.Equal(gameState.mainMenu, Game.GameState);
            Assert.True(Menu(menuType.gameMenu).Visible);
        }

        [Fact]
        public void TwoPlayerGameHasTwoFrogsTwoPanelsAndEitherLastLifeEndsIt()
        {
            StartGame(2);

            // The two frogs start on the bottom row at columns 4 and 8, and a second score panel
            // is added as a component.
            Assert.Equal(new[] { Cell(13, 4), Cell(13, 8) }, Game.LvlMgr.EMgr.MyFrogs.Select(frog => frog.Position));
            Assert.Contains(Game.Components, c => c is WorldEntity panel && panel.EntityTexture.Name == "gfx/menus/back_score_p2");
            Game.LvlMgr.EMgr.MovePlayer(1, directionObject.left);
            Assert.Equal(Cell(13, 8) - new Vector2(50, 0), Frog(1).Position);
            Assert.Equal("gfx/sprites/sprite_frog2_l", Frog(1).EntityTexture.Name);

            // A hit in a two-player game is expected to send only that frog home while play stays
            // in running, not in loseLife.
            Frog(1).SetPosition(Cell(7, 3));
            RunOver(1);
            Assert.Equal(Cell(13, 8), Frog(1).Position);
            Assert.Equal(gameState.running, Game.GameState);

            // The first hit and these three calls take four of player 2's five lives, so the next
            // hit takes the last and ends the game for both players.
            for (int i = 0; i < 3; i++)
            {
                Game.GameLogicMgr.RetrieveLifePlayer(2);
            }
            Frog(1).SetPosition(Cell(7, 3));
            RunOver(1);
            Assert.Equal(gameState.gameOver, Game.GameState);
        }

        [Fact]
        public void LevelJumpRebuildsTheGameAtThatLevel()
        {
            StartGame(1);

            // F3 in play.
            Game.HideMainMenu = true;
            // Level 3 gives the first road a speed of 0.12, against 0.1 on level 2.
            Game.Level = 3;
            Game.Reset();

            Assert.Equal(3, Game.LvlMgr.LevelNumber);
            Assert.Equal(0.12f, Game.LvlMgr.EMgr.FlowMgrs[0].FlowSpeed);
            Assert.False(Menu(menuType.gameMenu).Visible);
            Assert.Equal(gameState.running, Game.GameState);
        }

        [Fact]
        public void FrameCounterShowsTheFramesOfTheLastSecondAboveEverything()
        {
            FPSManager counter = Game.Components.OfType<FPSManager>().Single();
            var watch = System.Diagnostics.Stopwatch.StartNew();
            // Running frames for 1.2 s lets Update pass a whole second at least once, so FrameRate
            // holds a real count; the range is wide because frame speed depends on the machine.
            while (watch.ElapsedMilliseconds < 1200)
            {
                Game.RunOneFrame();
            }

            Assert.InRange(counter.FrameRate, 1, 1000);
            // Every other drawable component must have a lower DrawOrder, so the counter draws
            // last.
            Assert.All(Game.Components.OfType<DrawableGameComponent>().Where(c => c != counter), c => Assert.True(c.DrawOrder < counter.DrawOrder));
        }
    }
}
