/*
 * Builds the game's menus once and routes selection input to them by index. The constructor
 * creates each menu, registers it as a game component and stores it in a list whose positions are
 * looked up through menuType, and through gameState in the selection methods, so those enum values
 * must follow the order of the Add calls. Showing a menu makes it and its options visible and
 * resets the selection to 0; moving up or down only shifts MenuSelect by one and lets the menu's
 * MenuChangeSelect clamp it and redraw the highlight. Validating hands the current index to that
 * menu's own MenuValideSelect.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using FroggerLike.menus;
using Microsoft.Xna.Framework.Graphics;

namespace FroggerLike.managers
{
    /// <summary>
    /// Classe MenuManager
    /// </summary>
    public class MenuManager
    {
        /// <summary>
        /// MainGame
        /// </summary>
        private MainGame game;
        /// <summary>
        /// GraphicsDeviceManager
        /// </summary>
        private GraphicsDeviceManager graphics;
        /// <summary>
        /// ContentManager
        /// </summary>
        private ContentManager content;
        /// <summary>
        /// SpriteBatch
        /// </summary>
        private SpriteBatch spriteBatch;
        /// <summary>
        /// Liste de menu
        /// </summary>
        private List<MainMenu> menus;
        #region Properties

        /// <summary>
        /// Game de MenuManager
        /// </summary>
        public MainGame Game
        {
            get { return game; }
            set { game = value; }
        }
        /// <summary>
        /// Graphics de MenuManager
        /// </summary>
        public GraphicsDeviceManager Graphics
        {
            get { return graphics; }
            set { graphics = value; }
        }
        /// <summary>
        /// Content de MenuManager
        /// </summary>
        public ContentManager Content
        {
            get { return content; }
            set { content = value; }
        }
        /// <summary>
        /// SpriteBatch de MenuManager 
        /// </summary>
        public SpriteBatch SpriteBatch
        {
            get { return spriteBatch; }
            set { spriteBatch = value; }
        }
        /// <summary>
        /// Liste de menu
        /// </summary>
        public List<MainMenu> Menus
        {
            get { return menus; }
            set { menus = value; }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Affichage du menu
        /// </summary>
        /// <param name="myType"></param>
        public void DisplayMenu(menuType myType)
        {
            // Only visibility and MenuSelect change here; the highlight is not laid out, which is
            // why the constructor follows DisplayMenu with changeSelect.
            this.menus[(int)myType].Visible = true;
            this.menus[(int)myType].MenuSelect = 0;
            foreach (var item in this.menus[(int)myType].MenuOptions)
            {
                item.Visible = true;
            }
        }        
       
       /// <summary>
       /// Mise à jour du selected Option
       /// </summary>
       /// <param name="menu"></param>
        private void changeSelect(MainMenu menu)
        {
            // Passes the menu's own current index back in; MenuChangeSelect clamps it, writes the
            // clamped value back to MenuSelect and resizes the highlighted option.
            menu.MenuChangeSelect(menu.MenuSelect);
        }

        /// <summary>
        /// Valider le select
        /// </summary>
        /// <param name="gameState"></param>
        public void ValidateSelect(gameState gameState)
        {
            // The menu is picked by casting gameState to an index, so this reaches the intended
            // menu only where that value equals the menu's position in the list.
            var chosen = this.menus[(int)gameState];
            chosen.MenuValideSelect(chosen.MenuSelect);
        }

        /// <summary>
        /// Menu Down
        /// </summary>
        /// <param name="gameState"></param>
        public void SelectDown(gameState gameState)
        {
            var chosen = this.menus[(int)gameState];
            // No bound is checked here; stepping past the last option is undone by the clamp in
            // MenuChangeSelect. Example: with three options, index 2 becomes 3 and is clamped back
            // to 2.
            chosen.MenuSelect = chosen.MenuSelect + 1;
            changeSelect(chosen);
        }
        /// <summary>
        /// Menu UP
        /// </summary>
        /// <param name="gameState"></param>
        public void SelectUp(gameState gameState)
        {
            var chosen = this.menus[(int)gameState];
            // Likewise, stepping up from index 0 gives -1, which MenuChangeSelect clamps back to
            // 0.
            chosen.MenuSelect = chosen.MenuSelect - 1;
            changeSelect(chosen);
        }
        
        /// <summary>
        /// Cache le menu
        /// </summary>
        /// <param name="myMenu"></param>
        /// <param name="myGameState"></param>
        public void HideMenu(MainMenu myMenu, gameState myGameState)
        {
            // Hides the menu and each of its options; MenuSelect is kept as it is, and the next
            // DisplayMenu resets it to 0.
            myMenu.Visible = false;
            foreach (var item in myMenu.MenuOptions)
            {
                item.Visible = false;
            }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Constructeur Menu
        /// </summary>
        /// <param name="myGame"></param>
        public MenuManager(MainGame myGame, bool hideMainMenu)
        {
            // The game's Graphics, Content and SpriteBatch are read here and again by every menu
            // built below, so the game must have them set before this manager is constructed.
            this.game = myGame;
            this.graphics = myGame.Graphics;
            this.content = myGame.Content;
            this.spriteBatch = myGame.SpriteBatch;
            this.menus = new List<MainMenu>();
            
            // The first menu is added and registered before the visibility check, so the
            // menus[(int)menuType.gameMenu] lookup just after can reach it.
            this.menus.Add(new GameMenu(this.Game, "gfx/back_mainMenu"));
            this.game.Components.Add(this.menus[(int)menuType.gameMenu]);
            // With hideMainMenu false, the first menu is shown at once with its first option
            // highlighted; with true it stays hidden until DisplayMenu is called.
            if (!hideMainMenu)
            {
                this.DisplayMenu(menuType.gameMenu);
                this.changeSelect(this.menus[(int)menuType.gameMenu]);
            }

            // A second GameMenu is stored in the slot looked up through menuType.running, keeping
            // the positions of the menus after it in step with menuType.
            this.menus.Add(new GameMenu(this.Game, "gfx/back_mainMenu"));
            this.game.Components.Add(this.menus[(int)menuType.running]);

            // Each remaining menu is added and registered the same way; each lookup right after an
            // Add needs that enum value to equal the new element's position in the list.
            this.menus.Add(new PauseMenu(this.Game, "gfx/back_mainMenu"));
            this.game.Components.Add(this.menus[(int)menuType.pauseMenu]);

            this.menus.Add(new AboutMenu(this.Game, "gfx/back_mainMenu"));
            this.game.Components.Add(this.menus[(int)menuType.aboutMenu]);

            this.menus.Add(new QuitMenu(this.Game, "gfx/back_mainMenu"));
            this.game.Components.Add(this.menus[(int)menuType.exitMenu]);

            this.menus.Add(new GameOverMenu(this.Game, "gfx/back_mainMenu"));
            this.game.Components.Add(this.menus[(int)menuType.gameOver]);

            this.menus.Add(new HighScoreMenu(this.Game, "gfx/back_mainMenu"));
            this.game.Components.Add(this.menus[(int)menuType.highScore]);
            
        }
        #endregion

    }
}
