/*
 * A three-option quit menu: cancel, go to the game menu, or quit. Its options are registered as
 * components so the framework updates and draws them.
 */
using System;
using Microsoft.Xna.Framework;

namespace FroggerLike.menus
{
    public class QuitMenu : MainMenu
    {
        public QuitMenu(MainGame myGame, String menuBackPath)
            : base(myGame, menuBackPath)
        {
            this.MenuOptions.Add(new MenuOptions(myGame, "gfx/menus/menu_option_cancel", 1));
            this.MenuOptions.Add(new MenuOptions(myGame, "gfx/menus/menu_option_main", 2));
            this.MenuOptions.Add(new MenuOptions(myGame, "gfx/menus/menu_option_quit", 3));

            foreach (MenuOptions tmpOption in this.MenuOptions)
            {
                Game.Components.Add(tmpOption);
            }
        }

        /// <summary>
        /// 0 cancels by returning to running, and 1 goes to the game menu through SetMenu. Any
        /// other index, including the third option, exits the game.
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
