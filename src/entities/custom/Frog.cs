/*
 * Moves a player's frog on the grid. Each MakeStep or MakeStepIndex call jumps a fixed 50 pixels
 * in one direction, swaps in the sprite facing that way, clamps the frog to the screen edges and
 * detaches it from any transport it was riding. MoveX instead slides the frog continuously by
 * Speed times the value passed in, and flags it ToBeDestroyed once it has passed an edge.
 * ResetPosition puts it back in a grid cell, centred by half the gap between the cell height and
 * the frog size.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace FroggerLike.entities.custom
{
    public class Frog : MovableEntity
    {
        /// <summary>
        /// Pixels covered by one step in any direction; it does not follow DimX/DimY, so a step
        /// (50) is longer than the frog itself (30).
        /// </summary>
        private int stepLength = 50;
        private int indexPlayer;
        /// <summary>
        /// Whenever this is true, TransportEntity must be non-null, because a step then removes the
        /// frog from that transport's TransportedEntities list.
        /// </summary>
        private bool isOnTransport;
        private Transport transportEntity;

        #region Getter Setter

        public int IndexPlayer
        {
            get { return indexPlayer; }
            set { indexPlayer = value; }
        }

        public bool IsOnTransport
        {
            get { return isOnTransport; }
            set { isOnTransport = value; }
        }

        public Transport TransportEntity
        {
            get { return transportEntity; }
            set { transportEntity = value; }
        }

        #endregion


        /// <summary>
        /// Move entity horizontally using the value from acceleration sensor of device via Windows Phone and speed
        /// </summary>
        /// <param name="x">Value from acceleration sensor</param>
        /// <param name="acc">acceleration value (0.05f)</param>
        public void MoveX(int x, float acc, directionObject myDirection)
        {
            // Distance per call is Speed times x; with Speed 0.4 and x = 16 the frog moves 6.4
            // pixels. Leftward travel goes on until X drops below -DimX (-30), meaning the frog is
            // wholly off the left edge, and from then on it is flagged for destruction instead of
            // moved.
            if (myDirection == directionObject.left)
            {
                if (Position.X >= -DimX)
                {
                    Position = new Vector2(Position.X - (Speed * x), Position.Y);
                }
                else
                {
                    ToBeDestroyed = true;
                }
            }

            // Rightward travel stops at LimitX, the screen width minus the scaled texture width,
            // so the frog is flagged once it starts crossing the right edge.
            if (myDirection == directionObject.right)
            {
                if (Position.X <= LimitX)
                {
                    Position = new Vector2(Position.X + (Speed * x), Position.Y);
                }
                else
                {
                    ToBeDestroyed = true;
                }
            }
        }

        public void MakeStep(directionObject myDirection)
        {
            switch (myDirection)
            {
                case directionObject.left:
                    // The sprite is reloaded on every step so the frog always faces the way it
                    // last moved.
                    EntityTexture = Game.Content.Load<Texture2D>("gfx/sprites/sprite_frog1_l");
                    // A full step is taken only when it fits; otherwise the frog snaps to the
                    // edge, e.g. X = 30 becomes 0 rather than -20.
                    if (Position.X >= stepLength)
                    {
                        this.SetPosition(new Vector2(Position.X - stepLength, Position.Y));
                    }
                    else
                    {
                        this.SetPosition(new Vector2(0, Position.Y));
                    }
                    break;

                case directionObject.right:
                    EntityTexture = Game.Content.Load<Texture2D>("gfx/sprites/sprite_frog1_r");
                    // The threshold is two frog widths from the right edge; past it the frog snaps
                    // to width minus DimX so it stays fully visible, e.g. on an 800-pixel screen X
                    // = 750 becomes 770.
                    if (Position.X <= Game.Graphics.PreferredBackBufferWidth - (2 * DimX))
                    {
                        this.SetPosition(new Vector2(Position.X + stepLength, Position.Y));
                    }
                    else
                    {
                        this.SetPosition(new Vector2(Game.Graphics.PreferredBackBufferWidth - DimX, Position.Y));
                    }
                    break;

                case directionObject.top:
                    EntityTexture = Game.Content.Load<Texture2D>("gfx/sprites/sprite_frog1_t");
                    // Close to the top (Y below DimY) the frog snaps into the top row, offset by
                    // half the difference between row height and frog height so it sits centred in
                    // the cell.
                    if (Position.Y >= DimY)
                    {
                        this.SetPosition(new Vector2(Position.X, Position.Y - stepLength));
                    }
                    else
                    {
                        this.SetPosition(new Vector2(Position.X, (Game.HeightElement - DimY) / 2));
                    }
                    break;

                case directionObject.bottom:
                    EntityTexture = Game.Content.Load<Texture2D>("gfx/sprites/sprite_frog1_b");
                    // Close to the bottom the frog snaps into the bottom row, using the same
                    // centring offset measured up from the bottom edge.
                    if (Position.Y <= Game.Graphics.PreferredBackBufferHeight - (2 * DimY))
                    {
                        this.SetPosition(new Vector2(Position.X, Position.Y + stepLength));
                    }
                    else
                    {
                        this.SetPosition(new Vector2(Position.X, Game.Graphics.PreferredBackBufferHeight - (Game.HeightElement - DimY) / 2 - DimY));
                    }
                    break;
            }

            // Any step leaves the transport: the flag is cleared and the frog is taken out of the
            // transport's list, so it is no longer carried along.
            if (IsOnTransport)
            {
                IsOnTransport = false;
                this.TransportEntity.TransportedEntities.Remove(this);
            }
        }

        /// <summary>
        /// Same movement and clamping as MakeStep; only the sprite differs, built from the player
        /// number passed in (which hides the indexPlayer field), e.g. 2 and left load
        /// "gfx/sprites/sprite_frog2_l".
        /// </summary>
        public void MakeStepIndex(directionObject myDirection, int indexPlayer)
        {
            switch (myDirection)
            {
                case directionObject.left:
                    EntityTexture = Game.Content.Load<Texture2D>("gfx/sprites/sprite_frog" + indexPlayer + "_l");
                    if (Position.X >= stepLength)
                    {
                        this.SetPosition(new Vector2(Position.X - stepLength, Position.Y));
                    }
                    else
                    {
                        this.SetPosition(new Vector2(0, Position.Y));
                    }
                    break;

                case directionObject.right:
                    EntityTexture = Game.Content.Load<Texture2D>("gfx/sprites/sprite_frog" + indexPlayer + "_r");
                    if (Position.X <= Game.Graphics.PreferredBackBufferWidth - (2 * DimX))
                    {
                        this.SetPosition(new Vector2(Position.X + stepLength, Position.Y));
                    }
                    else
                    {
                        this.SetPosition(new Vector2(Game.Graphics.PreferredBackBufferWidth - DimX, Position.Y));
                    }
                    break;

                case directionObject.top:
                    EntityTexture = Game.Content.Load<Texture2D>("gfx/sprites/sprite_frog" + indexPlayer + "_t");
                    if (Position.Y >= DimY)
                    {
                        this.SetPosition(new Vector2(Position.X, Position.Y - stepLength));
                    }
                    else
                    {
                        this.SetPosition(new Vector2(Position.X, (Game.HeightElement - DimY) / 2));
                    }
                    break;

                case directionObject.bottom:
                    EntityTexture = Game.Content.Load<Texture2D>("gfx/sprites/sprite_frog" + indexPlayer + "_b");
                    if (Position.Y <= Game.Graphics.PreferredBackBufferHeight - (2 * DimY))
                    {
                        this.SetPosition(new Vector2(Position.X, Position.Y + stepLength));
                    }
                    else
                    {
                        this.SetPosition(new Vector2(Position.X, Game.Graphics.PreferredBackBufferHeight - (Game.HeightElement - DimY) / 2 - DimY));
                    }
                    break;
            }

            if (IsOnTransport)
            {
                IsOnTransport = false;
                this.TransportEntity.TransportedEntities.Remove(this);
            }
        }


        /// <summary>
        /// Reset position on new life.
        /// </summary>
        /// <param name="yPosition">Y in array</param>
        public void ResetPosition(int yPosition, int xPosition)
        {
            // Offset that centres a DimY-sized frog in a cell, applied on both axes. With
            // WidthElement and HeightElement of 50 the offset is 10, so cell (6, 13) gives
            // position (310, 660).
            int ratioHeight = (Game.HeightElement - DimY) / 2;
            this.SetPosition(new Vector2(Game.WidthElement * xPosition + ratioHeight, yPosition * Game.HeightElement + ratioHeight));
        }

        /// <summary>
        /// Constructor of the entity of the frog
        /// </summary>
        /// <param name="myGame"></param>
        /// <param name="entityTexturePath"></param>
        public Frog(MainGame myGame, string entityTexturePath)
            : base(myGame, entityTexturePath)
        {
            // Ratio 0.5 scales the texture size used for the movement limits below; DrawOrder 10
            // draws the frog over tiles built with DrawOrder 2.
            this.Ratio = 0.5f;
            this.DimX = 30;
            this.DimY = 30;
            this.Speed = 0.4f;
            // The starting position is the bottom-right corner, one frog size in from both edges.
            this.Position = new Vector2(Graphics.PreferredBackBufferWidth - DimX, Graphics.PreferredBackBufferHeight - DimY);
            this.DrawOrder = 10;
            // These limits read EntityTexture, so the texture must already be loaded when this
            // constructor runs.
            this.LimitX = (int)(Graphics.PreferredBackBufferWidth - EntityTexture.Width * Ratio);
            this.LimitY = (int)(Graphics.PreferredBackBufferHeight - EntityTexture.Height * Ratio);
        }
    }
}
