/*
 * A menu with one option that, when validated, sends the player back to the main menu with the
 * level set to 1 and the game reset.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace FroggerLike.menus
{
    /// <summary>
    /// Classe HighScoreMenu
    /// </summary>
    public class HighScoreMenu : MainMenu
    {
        /// <summary>
        /// Override MenuValideSelect de MainMenu
        /// </summary>
        /// <param name="selectedOption"></param>
        public override void MenuValideSelect(int selectedOption)
        {
            // Only option 0 is handled and any other index does nothing; with one option,
            // MenuChangeSelect clamps the selection to 0.
            switch (selectedOption)
            {
                case 0:
                    Console.WriteLine("--- HighScore - option 1 selected - Main Menu");
                    // Level and GameState are set first, so SetMenu and Reset run after the
                    // main-menu state is in place.
                    this.Game.Level = 1;
                    this.Game.GameState = gameState.mainMenu;
                    this.Game.SetMenu(menuType.gameMenu);
                    this.Game.Reset();
                    break;
            }
        }
        /// <summary>
        /// Constructeur de HighScoreMenu
        /// </summary>
        /// <param name="myGame"></param>
        /// <param name="menuBackPath"></param>
        public HighScoreMenu(MainGame myGame, string menuBackPath)
            : base(myGame, menuBackPath)
        {
            // The option is registered as a game component so it is drawn once DisplayMenu makes
            // it visible.
            this.MenuOptions.Add(new MenuOptions(myGame, "gfx/menus/menu_option_wow", 1));

            foreach (var menuOption in this.MenuOptions)
            {
                this.Game.Components.Add(menuOption);
            }
        }
    }
}
