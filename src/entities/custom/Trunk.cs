/*
 * A wide, slow, collidable transport that starts moving right and is always up, unlike the lily
 * pad, which can sink.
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
    public class Trunk : Transport
    {
        public Trunk(MainGame myGame, String entityTexturePath)
            : base(myGame, entityTexturePath)
        {
            Ratio = 0.5f;
            DimX = 130;
            DimY = 50;
            Speed = 0.2F;
            IsCollidable = true;
            IsUp = true;
            DirectionObj = directionObject.right;
            // With the 933x700 buffer, a trunk starts at (803, 650).
            Position = new Vector2(Graphics.PreferredBackBufferWidth - DimX, Graphics.PreferredBackBufferHeight - DimY);
            this.DrawOrder = 5;
            LimitX = (int)(Graphics.PreferredBackBufferWidth - EntityTexture.Width * Ratio);
            LimitY = (int)(Graphics.PreferredBackBufferHeight - EntityTexture.Height * Ratio);
        }
    }
}
