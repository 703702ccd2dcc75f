/*
 * Menu tests on a fresh game, which the base class leaves on the main menu after one drawn frame.
 * They move the selection with SelectUp and SelectDown, confirm through Choose (which hides every
 * menu before ValidateSelect), then read GameState and which menus are Visible.
 */
using FroggerLike.menus;
using Microsoft.Xna.Framework;
using Xunit;

namespace FroggerLike.Tests
{
    public class MenuTests : GameTest
    {
        [Fact]
        public void StartShowsTheMainMenuWithItsFirstOptionEnlarged()
        {
            Assert.Equal("FroggerLike - Alex Sample", Game.Window.Title);
            // The viewport is expected to be 933 by 700, the size that the play and rule tests'
            // edge and spawn positions build on.
            Assert.Equal(new Point(933, 700), new Point(Game.GraphicsDevice.Viewport.Width, Game.GraphicsDevice.Viewport.Height));
            Assert.Equal(gameState.mainMenu, Game.GameState);
            MainMenu main = Menu(menuType.gameMenu);
            Assert.True(main.Visible);
            Assert.Equal(4, main.MenuOptions.Count);
            Assert.Equal(0, main.MenuSelect);
            // The selected option is the enlarged one, 360 wide against 300 for the others.
            Assert.Equal(360, main.MenuOptions[0].DimX);
            Assert.Equal(300, main.MenuOptions[1].DimX);
        }

        [Fact]
        public void SelectionMovesStopsAtEitherEndAndEnterRunsTheOption()
        {
            MainMenu main = Menu(menuType.gameMenu);
            // Up at the first option stays at 0; five Downs over four options go 1, 2, 3 and then
            // stop at 3.
            Game.MenuMgr.SelectUp(Game.GameState);
            Assert.Equal(0, main.MenuSelect);
            for (int i = 0; i < 5; i++)
            {
                Game.MenuMgr.SelectDown(Game.GameState);
            }
            Assert.Equal(3, main.MenuSelect);
            Assert.Equal(360, main.MenuOptions[3].DimX);
            Assert.Equal(300, main.MenuOptions[0].DimX);
            Game.MenuMgr.SelectUp(Game.GameState);
            Assert.Equal(2, main.MenuSelect);

            // Choose(0) presses no Down, so Enter runs index 2, where the single Up left the
            // selection.
            Choose(0);

            Assert.Equal(gameState.aboutMenu, Game.GameState);
            Assert.True(Menu(menuType.aboutMenu).Visible);
            Assert.False(main.Visible);
        }

        [Fact]
        public void AboutHandsTheBlogToTheBrowserThenTheMainMenuWorks()
        {
            Choose(2);
            Assert.Equal(gameState.aboutMenu, Game.GameState);

            Choose(0);

            Assert.Equal(gameState.mainMenu, Game.GameState);
            Assert.True(Menu(menuType.gameMenu).Visible);
            Assert.False(Menu(menuType.aboutMenu).Visible);
            // Index 1 is the option that StartGame uses for two players, so this passes only if
            // the main menu's selection is back at its first option after the earlier Choose(2).
            Choose(1);
            Assert.Equal(2, Game.NbPlayers);
        }

        [Fact]
        public void PauseMenuResumesOrGoesBackToTheMainMenu()
        {
            StartGame(1);
            // Escape in play.
            Game.GameState = gameState.pauseMenu;
            // SetMenu alone is expected to show the pause menu, with three options.
            Game.SetMenu(menuType.pauseMenu);
            Assert.True(Menu(menuType.pauseMenu).Visible);
            Assert.Equal(3, Menu(menuType.pauseMenu).MenuOptions.Count);

            Choose(0);
            Assert.Equal(gameState.running, Game.GameState);
            Assert.False(Menu(menuType.pauseMenu).Visible);

            // Space in play.
            Game.GameState = gameState.pauseMenu;
            // This time the menu is shown through MenuMgr directly instead of SetMenu.
            Game.MenuMgr.DisplayMenu(menuType.pauseMenu);
            Choose(1);
            Assert.Equal(gameState.mainMenu, Game.GameState);
            Assert.True(Menu(menuType.gameMenu).Visible);
        }

        [Fact]
        public void QuitMenuCancelsBackToPlay()
        {
            Choose(3);
            Assert.Equal(gameState.exitMenu, Game.GameState);
            Assert.True(Menu(menuType.exitMenu).Visible);

            // Cancelling returns to running even though no game was started from the main menu.
            Choose(0);

            Assert.Equal(gameState.running, Game.GameState);
            Assert.False(Menu(menuType.exitMenu).Visible);
        }
    }
}
