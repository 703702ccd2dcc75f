/*
 * A three-option pause menu: resume, go to the game menu, or quit. Its options are registered as
 * components so the framework updates and draws them.
 */
using System;
using Microsoft.Xna.Framework;

namespace FroggerLike.menus
{
    public class PauseMenu : MainMenu
    {
        public PauseMenu(MainGame myGame, String menuBackPath)
            : base(myGame, menuBackPath)
        {
            this.MenuOptions.Add(new MenuOptions(myGame, "gfx/menus/menu_option_resume", 1));
            this.MenuOptions.Add(new MenuOptions(myGame, "gfx/menus/menu_option_main", 2));
            this.MenuOptions.Add(new MenuOptions(myGame, "gfx/menus/menu_option_quit", 3));

            foreach (MenuOptions tmpOption in this.MenuOptions)
            {
                Game.Components.Add(tmpOption);
            }
        }

        /// <summary>
        /// 0 resumes by setting the state to running, and 1 switches to the game menu through
        /// SetMenu. Every other index, including the third option and any out-of-range value, exits
        /// the game.
        /// </summary>
        public override void MenuValideSelect(int selectedOption)
        {
            switch (selectedOption)
            {
                case 0:
                    Game.GameState = gameState.running;
                    break;
                case 1:
                    Game.SetMenu(menuType.gameMenu);
                    break;
                default:
                    Game.Exit();
                    break;
            }
        }
    }
}
