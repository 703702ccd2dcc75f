/*
 * Main menu with four options (one player, two players, about and quit), each added to
 * game.Components when the menu is built. MenuValideSelect maps a zero-based selection to an
 * action: 0 and 1 start a running game with one or two players, hide the main menu and reset it; 2
 * and 3 open the about and exit menus. Any other value does nothing.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace FroggerLike.menus
{
    public class GameMenu : MainMenu
    {
        // constructeurs
        public GameMenu(MainGame myGame, string menuBackPath) : base(myGame, menuBackPath)
        {
            // Ajout des options du menu
            MenuOptions.Add(new MenuOptions(myGame, "gfx/menus/menu_option_1p", 1));
            MenuOptions.Add(new MenuOptions(myGame, "gfx/menus/menu_option_2p", 2));
            MenuOptions.Add(new MenuOptions(myGame, "gfx/menus/menu_option_about", 3));
            MenuOptions.Add(new MenuOptions(myGame, "gfx/menus/menu_option_quit", 4));

            // Ajout de toutes les options du menu comme des composants du jeux
            foreach (MenuOptions menuOption in MenuOptions)
            {
                Game.Components.Add(menuOption);
            }
        }

        // méthodes
        public override void MenuValideSelect(int selectedOption)
        {
            // The selection is zero-based, while the options were given the numbers 1 to 4; the
            // third entry, numbered 3, arrives here as 2.
            switch (selectedOption)
            {
                case 0:
                    Console.WriteLine("--- mainMenu - option 1 selected");
                    Game.GameState = gameState.running;
                    // The player count is set before Reset is called.
                    Game.NbPlayers = 1;
                    Game.HideMainMenu = true;
                    Game.Reset();
                    break;
                case 1:
                    Console.WriteLine("--- mainMenu - option 2 selected");
                    Game.GameState = gameState.running;
                    Game.NbPlayers = 2;
                    Game.HideMainMenu = true;
                    Game.Reset();
                    break;
                case 2:
                    Console.WriteLine("--- mainMenu - option 3 selected");
                    Game.SetMenu(menuType.aboutMenu);
                    break;
                case 3:
                    Console.WriteLine("--- mainMenu - option 4 selected");
                    Game.SetMenu(menuType.exitMenu);
                    break;
                default:
                    break;
            }
        }
    }
}
