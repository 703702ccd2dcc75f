/*
 * Moves a hazardous, collidable car horizontally by a step scaled by its speed, and flags it for
 * removal once it has fully left the screen on the side it travels toward.
 */
using FroggerLike.tools;
using FroggerLike.entities.custom;

using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace FroggerLike.entities.custom
{
    public class Car : MovableEntity
    {
        /// <summary>
        /// The step is Speed * x; for example, Speed 0.4 with x = 10 moves the car 4 px. Any
        /// direction other than left or right leaves it where it is.
        /// </summary>
        public void MoveX(int x, float acc, directionObject myDirection)
        {
            if (myDirection == directionObject.left)
            {
                // The car keeps moving left while its X is at least -DimX (-55), so it is removed
                // only after its whole width has passed the left edge.
                if (Position.X >= 0 - DimX)
                {
                    Position = new Vector2(Position.X - Speed * x, Position.Y);
                }
                else
                    ToBeDestroyed = true;
            }
            if (myDirection == directionObject.right)
            {
                // Going right, the car is removed once it passes LimitX + DimX, fully off the
                // right edge.
                if (Position.X <= LimitX + DimX)
                {
                    Position = new Vector2(Position.X + Speed * x, Position.Y);
                }
                else
                    ToBeDestroyed = true;
            }
        }

        /// <summary>
        /// With the 933x700 buffer, a car starts at (878, 670). The limits come from the texture
        /// size at half scale.
        /// </summary>
        public Car(MainGame myGame, String entityTexturePath) : base(myGame, entityTexturePath)
        {
            Ratio = 0.5f;
            DimX = 55;
            DimY = 30;
            Speed = 0.4F;
            IsCollidable = true;
            IsDanger = true;
            Position = new Vector2(Graphics.PreferredBackBufferWidth - DimX, Graphics.PreferredBackBufferHeight - DimY);
            // A draw order of 15 puts cars above trunks and lily pads, which use 5.
            this.DrawOrder = 15;
            LimitX = (int)(Graphics.PreferredBackBufferWidth - EntityTexture.Width * Ratio);
            LimitY = (int)(Graphics.PreferredBackBufferHeight - EntityTexture.Height * Ratio);
        }
    }
}
