/*
 * A floating transport that can be up or down. ChangeState keeps visibility tied to IsUp, and
 * TimeUp, TimeDown and LastChange hold millisecond durations and a last-switch time for timing
 * those changes.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace FroggerLike.entities.custom
{
    public class Nenuphare : Transport
    {
        private int timeUp;
        private int timeDown;
        private double lastChange;

        public int TimeUp
        {
            get { return timeUp; }
            set { timeUp = value; }
        }

        public int TimeDown
        {
            get { return timeDown; }
            set { timeDown = value; }
        }

        public double LastChange
        {
            get { return lastChange; }
            set { lastChange = value; }
        }

        /// <summary>
        /// A lily pad that is down is also hidden, so it is not drawn.
        /// </summary>
        public void ChangeState(Boolean newState)
        {
            IsUp = newState;
            this.Visible = newState;
        }

        public Nenuphare(MainGame myGame, String entityTexturePath)
            : base(myGame, entityTexturePath)
        {
            Ratio = 0.5f;
            DimX = 58;
            DimY = 50;
            Speed = 0.1F;
            LastChange = 0;

            // Next(1, 3) returns 1 or 2, so each lily pad starts up or down with even odds.
            if (new Random().Next(1, 3) == 1) //if 1 then UP else DOWN
                ChangeState(true);
            else
                ChangeState(false);

            IsCollidable = true;
            // Next(5, 8) returns 5, 6 or 7, giving an up time of 5000 to 7000 ms.
            TimeUp = 1000 * new Random(5).Next(5, 8);
            TimeDown = 2000; //2 seconds
            DirectionObj = directionObject.right;
            Position = new Vector2(Graphics.PreferredBackBufferWidth - DimX, Graphics.PreferredBackBufferHeight - DimY);
            // Draw order 5 keeps lily pads under cars, which use 15.
            this.DrawOrder = 5;
            LimitX = (int)(Graphics.PreferredBackBufferWidth - EntityTexture.Width * Ratio);
            LimitY = (int)(Graphics.PreferredBackBufferHeight - EntityTexture.Height * Ratio);
        }
    }
}
