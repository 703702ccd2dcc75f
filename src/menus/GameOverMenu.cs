/*
 * A one-option game-over menu that registers its option as a component and returns to the game
 * menu when that option is chosen.
 */
using System;
using Microsoft.Xna.Framework;

namespace FroggerLike.menus
{
    public class GameOverMenu : MainMenu
    {
        public GameOverMenu(MainGame myGame, String menuBackPath)
            : base(myGame, menuBackPath)
        {
            this.MenuOptions.Add(new MenuOptions(myGame, "gfx/menus/menu_option_gameover", 1));

            foreach (MenuOptions tmpOption in this.MenuOptions)
            {
                Game.Components.Add(tmpOption);
            }
        }

        /// <summary>
        /// Only option 0 is handled; any other index does nothing.
        /// </summary>
        public override void MenuValideSelect(int selectedOption)
        {
            switch (selectedOption)
            {
                case 0:
                    Console.WriteLine("--- mainMenu - option 1 selected");
                    // GameState is set first, so SetMenu hides the menus under mainMenu before it
                    // replaces the state with the gameMenu value.
                    Game.GameState = gameState.mainMenu;
                    Game.SetMenu(menuType.gameMenu);
                    break;
            }
        }
    }
}
