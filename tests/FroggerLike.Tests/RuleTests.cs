/*
 * Rule tests that call the managers' and entities' own methods with chosen positions and times:
 * collision edges, the Nenuphare pad's timers, the life lookup, hop limits at the screen edges,
 * lane spawning and clearing, and loading one level from the levels file. At builds a GameTime
 * whose total time is the given milliseconds and whose frame is 16 ms, so timers can be fed exact
 * instants.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FroggerLike.entities;
using FroggerLike.entities.custom;
using FroggerLike.managers;
using Microsoft.Xna.Framework;
using Xunit;

namespace FroggerLike.Tests
{
    public class RuleTests : GameTest
    {
        private static GameTime At(double milliseconds)
        {
            return new GameTime(TimeSpan.FromMilliseconds(milliseconds), TimeSpan.FromMilliseconds(16));
        }

        [Fact]
        public void ContactCountsAtTheEdgesOnly()
        {
            StartGame(1);
            // With the car at (100, 360), contact runs from X 70 to the car's right edge (100 +
            // DimX) and from Y 360 to 390, both ends included; one pixel past any bound is a miss.
            WorldEntity car = Game.LvlMgr.EMgr.FlowMgrs[0].MyEntities[0];
            car.SetPosition(new Vector2(100, 360));
            Frog frog = Frog(0);
            float right = 100 + car.DimX;

            foreach (var (x, y, touches) in new[] { (70f, 360f, true), (69f, 360f, false), (right, 390f, true), (right + 1, 360f, false), (100f, 391f, false), (100f, 359f, false) })
            {
                frog.SetPosition(new Vector2(x, y));
                Assert.Equal(touches, Game.ColMgr.checkPositionCollide(frog, car));
            }
        }

        [Fact]
        public void PadSinksOnItsTimerDropsItsRiderAndRises()
        {
            StartGame(1);
            // ChangeState(true) and LastChange = 0 leave the pad up with its timer counted from
            // time 0. The frog at Cell(3, 6) = (460, 160) over the pad at (440, 150) boards it.
            Nenuphare pad = (Nenuphare)Game.EnvMgr.FlowMgrs[1].MyEntities[0];
            pad.ChangeState(true);
            pad.LastChange = 0;
            pad.SetPosition(new Vector2(440, 150));
            Frog(0).SetPosition(Cell(3, 6));
            Game.UpdatePlayerStatus(0);
            Assert.True(Frog(0).IsOnTransport);

            // The pad is still up at TimeUp + 999 ms and sinks and hides at TimeUp + 1000.
            Game.EnvMgr.AnimateNenu(At(pad.TimeUp + 999));
            Assert.True(pad.IsUp);
            Game.EnvMgr.AnimateNenu(At(pad.TimeUp + 1000));
            Assert.False(pad.IsUp);
            Assert.False(pad.Visible);

            // With the pad down, the next status check costs a life and sends the frog back to its
            // start.
            Game.UpdatePlayerStatus(0);
            Assert.Equal(gameState.loseLife, Game.GameState);
            Assert.Equal(Cell(13, 6), Frog(0).Position);

            // The pad rises at TimeUp + 1000 + TimeDown + 500, one millisecond after the check
            // that finds it still down.
            Game.EnvMgr.AnimateNenu(At(pad.TimeUp + 1000 + pad.TimeDown + 499));
            Assert.False(pad.IsUp);
            Game.EnvMgr.AnimateNenu(At(pad.TimeUp + 1000 + pad.TimeDown + 500));
            Assert.True(pad.IsUp);

            // A pad that starts down is not drawn either.
            for (int i = 0; i < 20; i++)
            {
                // Twenty new pads check that Visible matches IsUp for each one at creation.
                Nenuphare newPad = new Nenuphare(Game, "gfx/sprites/sprite_nenu");
                Assert.Equal(newPad.IsUp, newPad.Visible);
            }
        }

        [Fact]
        public void LifeOfAPlayerPastTheListIsZeroAndTakesNothing()
        {
            StartGame(1);

            // Player 3 is past the list and yields 0. Players 1 and 2 each still go from five to
            // 4, so the list holds two players even in a one-player game.
            Assert.Equal(0, Game.GameLogicMgr.RetrieveLifePlayer(3));
            Assert.Equal(4, Game.GameLogicMgr.RetrieveLifePlayer(1));
            Assert.Equal(4, Game.GameLogicMgr.RetrieveLifePlayer(2));
        }

        [Fact]
        public void HopKeepsTheFrogOnScreenAtEachEdge()
        {
            StartGame(1);
            Frog frog = Frog(0);

            // A left hop from X 20 stops at 0, and a hop up from Y 10 stays at 10.
            frog.SetPosition(new Vector2(20, 10));
            frog.MakeStepIndex(directionObject.left, 1);
            Assert.Equal(new Vector2(0, 10), frog.Position);
            frog.MakeStepIndex(directionObject.top, 1);
            Assert.Equal(new Vector2(0, 10), frog.Position);

            // A right hop from X 880 stops at 903, 30 short of the 933 width, and a hop down from
            // Y 660 stays at 660.
            frog.SetPosition(new Vector2(880, 660));
            frog.MakeStepIndex(directionObject.right, 1);
            Assert.Equal(new Vector2(903, 660), frog.Position);
            frog.MakeStepIndex(directionObject.bottom, 1);
            Assert.Equal(new Vector2(903, 660), frog.Position);
        }

        [Fact]
        public void LaneSpawnsOnItsDelayAtItsEdgeAndClearsOnlyWhatIsFlagged()
        {
            StartGame(1);
            // These lanes are built by hand with a 1000 ms delay and are not part of the level.
            FlowManager leftLane = new FlowManager(Game, "gfx/sprites/sprite_f40") { Type = entityType.car, YPosition = 7, DelayGeneration = 1000, FlowDirection = directionObject.left };
            FlowManager rightLane = new FlowManager(Game, "gfx/sprites/sprite_trunk") { Type = entityType.trunk, YPosition = 2, DelayGeneration = 1000, FlowDirection = directionObject.right };

            // The first call at 5000 spawns one entity; the call at 5999 is under the delay and
            // adds none, and the call at 6000 adds the second.
            leftLane.GenerateAllTimed(At(5000));
            leftLane.GenerateAllTimed(At(5999));
            rightLane.GenerateAllTimed(At(5000));
            // A left-going lane spawns at the right edge, X 933, and a right-going one at X -130.
            // The lane's Y is its row times 50 (360 and 100), 10 above where Cell puts a frog on
            // that row.
            Assert.Equal(new Vector2(933, 360), Assert.Single(leftLane.MyEntities).Position);
            Assert.Equal(new Vector2(-130, 100), Assert.Single(rightLane.MyEntities).Position);
            leftLane.GenerateAllTimed(At(6000));
            Assert.Equal(2, leftLane.MyEntities.Count);

            // ClearAllEntities drops only the flagged entity, from the lane and from
            // Game.Components, and keeps the other in both.
            WorldEntity gone = leftLane.MyEntities[0];
            gone.ToBeDestroyed = true;
            leftLane.ClearAllEntities();
            Assert.DoesNotContain(gone, leftLane.MyEntities);
            Assert.DoesNotContain(gone, Game.Components);
            Assert.Contains(Assert.Single(leftLane.MyEntities), Game.Components);
        }

        [Fact]
        public void LevelsFileGivesOnlyTheAskedLevelsRowsAndFlows()
        {
            EnvironmentManager env = new EnvironmentManager(Game);
            EntityManager entities = new EntityManager(Game);

            // Built for level 4, the LevelManager fills the two fresh managers; the object itself
            // is not kept.
            new LevelManager(Game, env, entities, 4);

            // The car lanes take rows 7 to 12, with speeds climbing by 0.01 every second lane, and
            // the second lane's texture ends in "_r".
            Assert.Equal(new[] { 7, 8, 9, 10, 11, 12 }, entities.FlowMgrs.Select(lane => lane.YPosition));
            Assert.All(entities.FlowMgrs, lane => Assert.Equal(entityType.car, lane.Type));
            Assert.Equal(new[] { 0.14f, 0.14f, 0.15f, 0.15f, 0.16f, 0.16f }, entities.FlowMgrs.Select(lane => lane.FlowSpeed));
            Assert.EndsWith("_r", entities.FlowMgrs[1].PathTexture);
            // The river flows take rows 2 to 5 and alternate trunk and pad, the first with a 1350
            // ms delay; all twelve river strips flow right.
            Assert.Equal(new[] { 2, 3, 4, 5 }, env.FlowMgrs.Select(lane => lane.YPosition));
            Assert.Equal(new[] { entityType.trunk, entityType.nenu, entityType.trunk, entityType.nenu }, env.FlowMgrs.Select(lane => lane.Type));
            Assert.Equal(1350, env.FlowMgrs[0].DelayGeneration);
            Assert.Equal(12, env.riverFlow.Count);
            Assert.All(env.riverFlow, strip => Assert.Equal(directionObject.right, strip.DirectionObj));
            // A border row at 1 and 6 and three roads of two rows each, 13 tiles a row.
            Assert.Equal(8 * 13 + 12, env.MyEnvElements.Count);
        }
    }
}
