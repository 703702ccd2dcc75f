/*
 * An abstract base for menu screens: it loads and draws a background texture and keeps the list of
 * option sprites and the index of the highlighted one. Subclasses add their MenuOptions in their
 * constructors and implement MenuValideSelect to act on a chosen index. MenuChangeSelect lays out
 * all options in a centered column, clamps the requested index into range, stores it in MenuSelect
 * and enlarges the chosen option by a fifth around its center. Menus start hidden and are drawn
 * below their options.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace FroggerLike.menus
{
    /// <summary>
    /// Classe Menu
    /// </summary>
    public abstract class MainMenu : DrawableGameComponent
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
        /// Index de Selection
        /// </summary>
        private int menuSelect;
        /// <summary>
        /// Liste d'instance de menus
        /// </summary>
        private List<MenuOptions> menuOptions;
        /// <summary>
        /// Est-ce un popup ?
        /// </summary>
        private bool isPopup;
        /// <summary>
        /// BackGroundMenu
        /// </summary>
        private Texture2D backgroundMenu;
        /// <summary>
        /// Largeur BackGroundMenu
        /// </summary>
        private int dimX;
        /// <summary>
        /// Hauteur BackGroundMenu
        /// </summary>
        private int dimY;
        /// <summary>
        /// Mode de Rendu
        /// </summary>
        private SpriteBlendMode spriteBlendMode;
        /// <summary>
        /// Position menu
        /// </summary>
        private Vector2 position;

        /// <summary>
        /// MenuManager calls this with the menu's current MenuSelect; each subclass decides what
        /// each index does.
        /// </summary>
        public abstract void MenuValideSelect(int selectedOption);

        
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
        /// Index de Selection
        /// </summary>
        public int MenuSelect
        {
            // MenuManager sets this directly, so it can be out of range until MenuChangeSelect
            // clamps it and writes it back.
            get { return menuSelect; }
            set { menuSelect = value; }
        }

        public List<MenuOptions> MenuOptions
        {
            get { return menuOptions; }
            set { menuOptions = value; }
        }
        /// <summary>
        /// Est-ce un popup ?
        /// </summary>
        public bool IsPopup
        {
            get { return isPopup; }
            set { isPopup = value; }
        }
        /// <summary>
        /// BackGroundMenu
        /// </summary>
        public Texture2D BackGroundMenu
        {
            get { return backgroundMenu; }
            set { backgroundMenu = value; }
        }
        /// <summary>
        /// Largeur BackGroundMenu
        /// </summary>
        public int DimX
        {
            get { return dimX; }
            set { dimX = value; }
        }
        /// <summary>
        /// Hauteur BackGroundMenu
        /// </summary>
        public int DimY
        {
            get { return dimY; }
            set { dimY = value; }
        }
        /// <summary>
        /// Mode de Rendu
        /// </summary>
        public SpriteBlendMode SpriteBlendMode
        {
            get { return spriteBlendMode; }
            set { spriteBlendMode = value; }
        }
        /// <summary>
        /// Position menu
        /// </summary>
        public Vector2 Position
        {
            get { return position; }
            set { position = value; }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Each option is first reset to its texture size and base slot, so the 1.2 enlargement
        /// from an earlier call never compounds and the previous highlight is cleared. With an
        /// empty list nothing changes, MenuSelect included.
        /// </summary>
        public virtual void MenuChangeSelect(int selectedOption)
        {
            int res = 0;
            if (menuOptions.Count != 0)
            {

                // Slots are numbered from 1 in list order: option i is centered horizontally at y
                // = (height - h) / 2 - 200 + PitchOption * i. Example: a 600-pixel back buffer
                // height, a 40-pixel texture, pitch 42 and i = 1 give 280 - 200 + 42 = 122.
                int i = 1;
                foreach (MenuOptions menuOption in this.MenuOptions)
                {
                    menuOption.DimX = menuOption.MenuOptionTexture.Width;
                    menuOption.DimY = menuOption.MenuOptionTexture.Height;
                    menuOption.SetPosition
                    (
                        (game.Graphics.PreferredBackBufferWidth - menuOption.DimX) / 2,
                        (game.Graphics.PreferredBackBufferHeight - menuOption.DimY) / 2 - 200 + menuOption.PitchOption * i
                    );
                    i++;
                }
                // Clamps into the range 0 to Count - 1: -1 becomes 0, and Count becomes Count - 1.
                if (selectedOption < 0)
                {
                    res = 0;
                }
                else
                {
                    res = selectedOption;
                }
                if (selectedOption >= menuOptions.Count)
                {
                    res = menuOptions.Count - 1;
                }
                // Storing the clamped value is what makes out-of-range steps from SelectUp and
                // SelectDown undo themselves.
                MenuSelect = res;
                // Scaled by 1.2 and truncated to int: a 100×40 texture becomes 120×48.
                menuOptions[res].DimX = (int)(menuOptions[res].DimX * 1.2);
                menuOptions[res].DimY = (int)(menuOptions[res].DimY * 1.2);
                // Shifts the option left and up by half its growth so it stays centered on its
                // slot: 10 and 4 pixels in the example above.
                menuOptions[res].SetPosition
                (
                    menuOptions[res].Position.X - (menuOptions[res].DimX - menuOptions[res].MenuOptionTexture.Width) / 2,
                    menuOptions[res].Position.Y - (menuOptions[res].DimY - menuOptions[res].MenuOptionTexture.Height) / 2
                );
            }
            
        }
        
        /// <summary>
        /// Draws the background stretched to DimX by DimY at Position in its own Begin/End batch;
        /// Position is never set in this class, so it stays at the origin unless a caller sets it.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            this.spriteBatch.Begin(spriteBlendMode);
            this.spriteBatch.Draw
                (
                    backgroundMenu,
                    new Rectangle((int)position.X, (int)position.Y, dimX, dimY),
                    Color.White
                );
            spriteBatch.End();
        }
        #endregion

        #region Constructors
        public MainMenu(MainGame myGame,string menuBackPath) : base(myGame)
        {
            this.game = myGame;
            this.graphics = myGame.Graphics;
            this.content = myGame.Content;
            this.spriteBatch = myGame.SpriteBatch;

            this.menuOptions = new List<MenuOptions>();
            // A DrawOrder of 50 puts the background before the options, which use 55, so the
            // options appear on top; Visible false keeps the menu hidden until DisplayMenu.
            this.DrawOrder = 50;
            this.Visible = false;

            this.backgroundMenu = this.Game.Content.Load<Texture2D>(menuBackPath);
            this.SpriteBlendMode = SpriteBlendMode.AlphaBlend;

            // The size comes from the texture, so Draw shows the background at its natural size
            // unless DimX or DimY are changed later.
            this.DimX = this.backgroundMenu.Width;
            this.DimY = this.backgroundMenu.Height;
        }

        #endregion
    }
}
