using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Media;

namespace FroggerLike.entities
{
    /// <summary>
    /// Classe MovableEntity, héritant de WorldEntity
    /// </summary>
    public class MovableEntity : WorldEntity
    {
        /// <summary>
        /// Limite en X
        /// </summary>
        private int limitX;
        /// <summary>
        /// Limite en Y
        /// </summary>
        private int limitY;
        /// <summary>
        /// Vitesse de l'Entité XNA
        /// </summary>
        private float speed;


        #region Properties
        /// <summary>
        /// Limite en X
        /// </summary>
        public int LimitX
        {
            get { return limitX; }
            set { limitX = value; }
        }
        /// <summary>
        /// Limite en Y
        /// </summary>
        public int LimitY
        {
            get { return limitY; }
            set { limitY = value; }
        }
        /// <summary>
        /// Vitesse de l'Entité XNA
        /// </summary>
        public float Speed
        {
            get { return speed; }
            set { speed = value; }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Déplacement en X
        /// </summary>
        /// <param name="x"></param>
        /// <param name="acc"></param>
        /// <param name="myDirection"></param>
        public void MoveX(int x, float acc, directionObject myDirection)
        {
            // Moves only while the entity is not yet fully past its edge: down to -DimX on the
            // left and up to LimitX + DimX on the right. Once beyond, it stops instead of
            // wrapping.
            if (myDirection == directionObject.left && this.Position.X >= (-this.DimX))
            {
                // Displacement is acc times x pixels per call; x = 2 and acc = 1.5 give 3 pixels.
                this.Position = new Vector2(this.Position.X - (acc * x), this.Position.Y);
            }

            if (myDirection == directionObject.right && this.Position.X <= (this.LimitX + this.DimX))
            {
                this.Position = new Vector2(this.Position.X + (acc * x), this.Position.Y);
            }
        }

        /// <summary>
        /// Déplacement en Y
        /// </summary>
        /// <param name="y"></param>
        /// <param name="acc"></param>
        /// <param name="myDirection"></param>
        public void MoveY(int y, float acc, directionObject myDirection)
        {
            // Same bounds as MoveX on the vertical axis, from -DimY to LimitY + DimY.
            if (myDirection == directionObject.top && this.Position.Y >= (-this.DimY))
            {
                this.Position = new Vector2(this.Position.X, this.Position.Y - (acc * y));
            }

            if (myDirection == directionObject.bottom && this.Position.Y <= (this.LimitY + this.DimY))
            {
                this.Position = new Vector2(this.Position.X, this.Position.Y + (acc * y));
            }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Constructeur MovableEntity
        /// </summary>
        /// <param name="myGame"></param>
        /// <param name="entityTexturePath"></param>
        public MovableEntity(MainGame myGame, string entityTexturePath)
            : base(myGame, entityTexturePath)
        {
            // Limits come from the preferred back-buffer size at construction and do not follow a
            // later resize.
            this.limitX = this.Graphics.PreferredBackBufferWidth;
            this.limitY = this.Graphics.PreferredBackBufferHeight;
        }
        #endregion
    }
}
