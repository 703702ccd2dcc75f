using System;
using FroggerLike.entities.custom;
using FroggerLike.menus;
using Microsoft.Xna.Framework;
using Xunit;

// Each test drives a real game with its own window: one game at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FroggerLike.Tests
{
    /// <summary>
    /// Starts the game as Program does, one frame drawn, and disposes it after the test. The
    /// helpers drive it through the calls that the key handlers of MainGame.Update make.
    /// </summary>
    public abstract class GameTest : IDisposable
    {
        protected MainGame Game { get; }

        protected GameTest()
        {
            Game = new MainGame();
            Game.RunOneFrame();
        }

        public void Dispose()
        {
            Game.Dispose();
        }

        protected MainMenu Menu(menuType type)
        {
            return Game.MenuMgr.Menus[(int)type];
        }

        /// <summary>
        /// Down as many times as the option's index, then Enter, in the menu of the current state.
        /// </summary>
        protected void Choose(int option)
        {
            for (int i = 0; i < option; i++)
            {
                Game.MenuMgr.SelectDown(Game.GameState);
            }
            foreach (MainMenu menu in Game.MenuMgr.Menus)
            {
                Game.MenuMgr.HideMenu(menu, Game.GameState);
            }
            Game.MenuMgr.ValidateSelect(Game.GameState);
        }

        /// <summary>
        /// A game of one or two players started from the main menu, with one frame played so that
        /// each lane has spawned its first entity.
        /// </summary>
        protected void StartGame(int players)
        {
            Choose(players - 1);
            Game.RunOneFrame();
        }

        protected Frog Frog(int player)
        {
            return Game.LvlMgr.EMgr.MyFrogs[player];
        }

        protected static Vector2 Cell(int row, int column)
        {
            return new Vector2(column * 75 + 10, row * 50 + 10);
        }

        /// <summary>
        /// Puts the first car of the first road on the frog, then runs the status check.
        /// </summary>
        protected void RunOver(int player)
        {
            Game.LvlMgr.EMgr.FlowMgrs[0].MyEntities[0].SetPosition(Frog(player).Position);
            Game.UpdatePlayerStatus(0);
        }
    }
}
