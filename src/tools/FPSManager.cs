using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace FroggerLike.tools
{
    /// <summary>
    /// Counts the frames drawn in each second and draws that count with the game's font; MainGame
    /// gives it the highest DrawOrder so it sits above everything else.
    /// </summary>
    public class FPSManager : DrawableGameComponent
    {
        private SpriteBatch spriteBatch;
        private SpriteFont font;

        /// <summary>
        /// Frames drawn since the current second began.
        /// </summary>
        private int frameCounter;
        private TimeSpan elapsedTime = TimeSpan.Zero;

        /// <summary>
        /// Frames drawn during the last whole second.
        /// </summary>
        private int frameRate;

        public int FrameRate
        {
            get { return frameRate; }
            set { frameRate = value; }
        }

        public FPSManager(MainGame game, GraphicsDevice graphicsDevice)
            : base(game)
        {
            spriteBatch = new SpriteBatch(graphicsDevice);
            font = game.Content.Load<SpriteFont>("spritefonts/SpriteFont");
        }

        /// <summary>
        /// Once a second has passed, the frames counted during it become the shown rate.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            elapsedTime += gameTime.ElapsedGameTime;
            if (elapsedTime >= TimeSpan.FromSeconds(1))
            {
                elapsedTime -= TimeSpan.FromSeconds(1);
                frameRate = frameCounter;
                frameCounter = 0;
            }
        }

        public override void Draw(GameTime gameTime)
        {
            frameCounter++;
            spriteBatch.Begin();
            spriteBatch.DrawString(font, string.Format("FPS : {0}", frameRate), new Vector2(5, 5), Color.White);
            spriteBatch.End();
        }
    }
}
