using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace FroggerLike.menus
{
    /// <summary>
    /// Classe MenuOptions
    /// </summary>
    public class MenuOptions : DrawableGameComponent
    {
        /// <summary>
        /// Game instanciant la classe
        /// </summary>
        private MainGame game;
        /// <summary>
        /// GraphicsDeviceManager instanciant la classe
        /// </summary>
        private GraphicsDeviceManager graphics;
        /// <summary>
        /// ContentManager instanciant la classe
        /// </summary>
        private ContentManager content;
        /// <summary>
        /// SpriteBatch instanciant la classe
        /// </summary>
        private SpriteBatch spriteBatch;
        /// <summary>
        /// Mode de Rendu
        /// </summary>
        private SpriteBlendMode spriteBlendMode;
        /// <summary>
        /// Position de la classe
        /// </summary>
        private Vector2 position;
        /// <summary>
        /// Largeur de la classe
        /// </summary>
        private int dimX;
        /// <summary>
        /// Hauteur de la classe
        /// </summary>
        private int dimY;

        /// <summary>
        /// Pitch entre les éléments du menu
        /// </summary>
        private int pitchOption = 42;

        /// <summary>
        /// Texture de l'élément du menu
        /// </summary>
        private Texture2D menuOptionTexture;


        /// <summary>
        /// Game instanciant la classe
        /// </summary>
        public MainGame Game
        {
            get { return game; }
            set { game = value; }
        }
        /// <summary>
        /// GraphicsDeviceManager instanciant la classe
        /// </summary>
        public GraphicsDeviceManager Graphics
        {
            get { return graphics; }
            set { graphics = value; }
        }
        /// <summary>
        /// ContentManager instanciant la classe
        /// </summary>
        public ContentManager Content
        {
            get { return content; }
            set { content = value; }
        }
        /// <summary>
        /// SpriteBatch instanciant la classe
        /// </summary>
        public SpriteBatch SpriteBatch
        {
            get { return spriteBatch; }
            set { spriteBatch = value; }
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
        /// Position de la classe
        /// </summary>
        public Vector2 Position
        {
            get { return position; }
            set { position = value; }
        }
        /// <summary>
        /// Texture de l'élément du menu
        /// </summary>
        public Texture2D MenuOptionTexture
        {
            get { return menuOptionTexture; }
            set { menuOptionTexture = value; }
        }
        /// <summary>
        /// Largeur de la classe
        /// </summary>
        public int DimX
        {
            get { return dimX; }
            set { dimX = value; }
        }
        /// <summary>
        /// Hauteur de la classe
        /// </summary>
        public int DimY
        {
            get { return dimY; }
            set { dimY = value; }
        }
        /// <summary>
        /// Pitch entre les éléments du menu
        /// </summary>
        public int PitchOption
        {
            get { return pitchOption; }
            set { pitchOption = value; }
        }

        /// <summary>
        /// Draw de l'élément de menu
        /// </summary>
        /// <param name="gameTime"></param>
        public override void Draw(GameTime gameTime)
        {
            this.spriteBatch.Begin(spriteBlendMode);
            this.spriteBatch.Draw
                (
                    menuOptionTexture,
                    new Rectangle((int)position.X, (int)position.Y, dimX, dimY),
                    Color.White
                );
            spriteBatch.End();
        }
        /// <summary>
        /// Position en Mouvement ?
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        public void SetPosition(float x, float y)
        {
            // Replaces the whole position vector at once.
            Position = new Vector2(x, y);
        }
        /// <summary>
        /// Constructeur Menu Option
        /// </summary>
        /// <param name="myGame"></param>
        /// <param name="menuOptionPath"></param>
        /// <param name="index"></param>
        public MenuOptions(MainGame myGame, string menuOptionPath, int index)
            : base(myGame)
        {
            this.game = myGame;
            this.graphics = myGame.Graphics;
            this.content = myGame.Content;
            this.spriteBatch = myGame.SpriteBatch;

            this.Visible = false;

            this.menuOptionTexture = game.Content.Load<Texture2D>(menuOptionPath);
            // Higher than the background's 50 so options draw on top.
            this.DrawOrder = 55;
            this.SpriteBlendMode = SpriteBlendMode.AlphaBlend;
            this.DimX = this.menuOptionTexture.Width;
            this.DimY = this.menuOptionTexture.Height;

            // Places the option at its index's slot using the same formula as MenuChangeSelect, so
            // index 1 matches the first slot there.
            this.position = new Vector2
            (
                (myGame.Graphics.PreferredBackBufferWidth - DimX) / 2,
                (myGame.Graphics.PreferredBackBufferHeight - DimY) / 2 - 200 + this.PitchOption * index
            );
        }
    }
}
