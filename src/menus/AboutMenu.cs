/*
 * A menu with a single option. Validating it tries to open an external page in a browser process
 * and then shows the main game menu again.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using System.Diagnostics;

namespace FroggerLike.menus
{
    /// <summary>
    /// Classe AboutMenu
    /// </summary>
    public class AboutMenu : MainMenu
    {
        /// <summary>
        /// Override MenuValideSelect de MainMenu
        /// </summary>
        /// <param name="selectedOption"></param>
        public override void MenuValideSelect(int selectedOption)
        {
            // Any exception from starting the process is caught and written to the console, so the
            // game keeps running; in that case the SetMenu call is skipped.
            try
            {
                System.Diagnostics.Process process = new System.Diagnostics.Process();
                process.StartInfo.FileName = "iexplore";
                process.StartInfo.Arguments = "blog.example";
                process.Start();

                Console.WriteLine("--- blog page's openning in IE");
                this.Game.SetMenu(menuType.gameMenu);
            }
            catch (Exception)
            {
                Console.WriteLine("ERROR - launching the blog in web browser");
            }

            // Runs whether or not the process started, so the main game menu is shown again after
            // each validation.
            this.Game.MenuMgr.DisplayMenu(menuType.gameMenu);
        }

        /// <summary>
        /// Constructeur GameMenu
        /// </summary>
        /// <param name="myGame"></param>
        /// <param name="menuBackPath"></param>
        public AboutMenu(MainGame myGame, string menuBackPath)
            : base(myGame, menuBackPath)
        {
            // The single option gets index 1, placing it one pitch below the base height; it is
            // registered as a component so it can be drawn once made visible.
            this.MenuOptions.Add(new MenuOptions(myGame, "gfx/menus/menu_option_blog", 1));

            foreach (var menuOption in this.MenuOptions)
            {
                this.Game.Components.Add(menuOption);
            }
        }
    }
}
