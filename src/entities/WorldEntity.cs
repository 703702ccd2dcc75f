using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace FroggerLike.entities
{
    /// <summary>
    /// Classe WorldEntity - Superclasse contenant Frog, Car et River
    /// </summary>
    public class WorldEntity : DrawableGameComponent
    {
        /// <summary>
        /// Game associé pour la création d'entités
        /// </summary>
        private MainGame game;
        /// <summary>
        /// GraphicsDeviceManager associé pour la création d'entités
        /// </summary>
        private GraphicsDeviceManager graphics;
        /// <summary>
        /// ContentManager associé pour la création d'entités
        /// </summary>
        private ContentManager content;
        /// <summary>
        /// SpriteBatch associé pour la création d'entités
        /// </summary>
        private SpriteBatch spriteBatch;
        /// <summary>
        /// Position de l'entité
        /// </summary>
        private Vector2 position;
        /// <summary>
        /// Largeur de la texture
        /// </summary>
        private int dimX;
        /// <summary>
        /// Hauteur de la texture
        /// </summary>
        private int dimY;
        /// <summary>
        /// Ratio
        /// </summary>
        private float ratio;
        /// <summary>
        /// Enumeration direction
        /// </summary>
        private direction direction;
        /// <summary>
        /// Enumeration directionObject
        /// </summary>
        private directionObject directionObj;
        /// <summary>
        /// Texture de l'entité
        /// </summary>
        private Texture2D entityTexture;
        /// <summary>
        /// Mode de rendu
        /// </summary>
        private SpriteBlendMode spriteBlendMode;
        /// <summary>
        /// Est-ce que l'entitité doit être détruite ? (Voitures qui arrive à la fin de l'écran)
        /// </summary>
        private bool toBeDestroyed;
        /// <summary>
        /// Est-ce que l'entité est collision ? (Voitures et Air)
        /// </summary>
        private bool isCollidable;
        /// <summary>
        /// Est-ce que l'entité est un transporteur ? (La Rivière)
        /// </summary>
        private bool isTransport;
        /// <summary>
        /// Est-ce que l'entité est dangereux ? (Voitures)
        /// </summary>
        private bool isDanger;
        /// <summary>
        /// Est-ce que l'entité est un objet référencé ? (Dans l'eau)
        /// </summary>
        private bool isHome;

        /// <summary>
        /// Entity state; no code shown here reads or changes it.
        /// </summary>
        private status status;

        #region Properties
        /// <summary>
        /// Game associé pour la création d'entités
        /// </summary>
        public MainGame Game
        {
            get { return game; }
            set { game = value; }
        }
        /// <summary>
        /// GraphicsDeviceManager associé pour la création d'entités
        /// </summary>
        public GraphicsDeviceManager Graphics
        {
            get { return graphics; }
            set { graphics = value; }
        }
        /// <summary>
        /// ContentManager associé pour la création d'entités
        /// </summary>
        public ContentManager Content
        {
            get { return content; }
            set { content = value; }
        }
        /// <summary>
        /// SpriteBatch associé pour la création d'entités
        /// </summary>
        public SpriteBatch SpriteBatch
        {
            get { return spriteBatch; }
            set { spriteBatch = value; }
        }
        /// <summary>
        /// Position de l'entité
        /// </summary>
        public Vector2 Position
        {
            get { return position; }
            set { position = value; }
        }
        /// <summary>
        /// Largeur de la texture
        /// </summary>
        public int DimX
        {
            get { return dimX; }
            set { dimX = value; }
        }
        /// <summary>
        /// Hauteur de la texture
        /// </summary>
        public int DimY
        {
            get { return dimY; }
            set { dimY = value; }
        }
        /// <summary>
        /// Ratio
        /// </summary>
        public float Ratio
        {
            get { return ratio; }
            set { ratio = value; }
        }
        /// <summary>
        /// Enumeration direction
        /// </summary>
        public direction Direction
        {
            get { return direction; }
            set { direction = value; }
        }
        /// <summary>
        /// Enumation directionObject
        /// </summary>
        public directionObject DirectionObj
        {
            get { return directionObj; }
            set { directionObj = value; }
        }
        /// <summary>
        /// Texture de l'entité
        /// </summary>
        public Texture2D EntityTexture
        {
            get { return entityTexture; }
            set { entityTexture = value; }
        }
        /// <summary>
        /// Mode de rendu
        /// </summary>
        public SpriteBlendMode SpriteBlendMode
        {
            get { return spriteBlendMode; }
            set { spriteBlendMode = value; }
        }

        /// <summary>
        /// Est-ce que l'entitité doit être détruite ? (Voitures qui arrive à la fin de l'écran)
        /// </summary>
        public bool ToBeDestroyed
        {
            get { return toBeDestroyed; }
            set { toBeDestroyed = value; }
        }
        /// <summary>
        /// Est-ce que l'entité est collision ? (Voitures et Air)
        /// </summary>
        public bool IsCollidable
        {
            get { return isCollidable; }
            set { isCollidable = value; }
        }
        /// <summary>
        /// Est-ce que l'entité est un transporteur ? (La Rivière)
        /// </summary>
        public bool IsTransport
        {
            get { return isTransport; }
            set { isTransport = value; }
        }
        /// <summary>
        /// Est-ce que l'entité est dangereux ? (Voitures)
        /// </summary>
        public bool IsDanger
        {
            get { return isDanger; }
            set { isDanger = value; }
        }
        /// <summary>
        /// Est-ce que l'entité est un objet référencé ? (Dans l'eau)
        /// </summary>
        public bool IsHome
        {
            get { return isHome; }
            set { isHome = value; }
        }

        public status Status
        {
            get { return status; }
            set { status = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Changer la position
        /// </summary>
        /// <param name="position"></param>
        public void SetPosition(Vector2 position)
        {
            this.position = position;
        }

        /// <summary>
        /// Draw de l'Entité
        /// </summary>
        /// <param name="gameTime"></param>
        public override void Draw(GameTime gameTime)
        {
            // Each entity opens and closes its own sprite batch, so its blend mode applies to it
            // alone.
            spriteBatch.Begin(spriteBlendMode);
            spriteBatch.Draw
            (
                entityTexture,
                new Rectangle((int)position.X, (int)position.Y, dimX, dimY),
                Color.White
            );
            spriteBatch.End();
        }
        #endregion



        #region Constructors
        /// <summary>
        /// Constructeur WorldEntity
        /// </summary>
        /// <param name="myGame"></param>
        /// <param name="entityTexturePath"></param>
        public WorldEntity(MainGame myGame, string entityTexturePath)
            : base(myGame)
        {
            this.game = myGame;
            this.graphics = myGame.Graphics;
            this.content = myGame.Content;
            this.spriteBatch = myGame.SpriteBatch;

            // Content must already be set from myGame above, since the load goes through the
            // property.
            this.EntityTexture = Content.Load<Texture2D>(entityTexturePath);
            SpriteBlendMode = SpriteBlendMode.AlphaBlend;

            // Dimensions default to the texture's size; subclasses may overwrite them afterwards.
            DimX = entityTexture.Width;
            DimY = entityTexture.Height;
        }
        #endregion
    }
}
