/*
 * Extends MainMenu with three options, resume, main menu and quit, numbered 1 to 3. Each option is
 * registered as a game component so it updates and draws on its own. It relies on the base
 * constructor having already set up MenuOptions and Game.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using FroggerLike.entities;

namespace FroggerLike.menus
{
    public class LoseLifeMenu : MainMenu
    {
        public LoseLifeMenu(MainGame myGame, string menuBackPath)
            : base(myGame, menuBackPath)
        {
            MenuOptions.Add(new MenuOptions(myGame, "gfx/menus/menu_option_resume", 1));
            MenuOptions.Add(new MenuOptions(myGame, "gfx/menus/menu_option_main", 2));
            MenuOptions.Add(new MenuOptions(myGame, "gfx/menus/menu_option_quit", 3));

            foreach (MenuOptions tempMenuOption in MenuOptions)
            {
                Game.Components.Add(tempMenuOption);
            }
        }



        public override void MenuValideSelect(int selectedOption)
        {
            throw new Exception("The method or operation is not implemented.");
        }
    }
}
