/*
 * Keeps each player's lives and score and draws them as an on-screen display. Public methods take
 * player numbers starting at 1 and shift them to list indexes starting at 0; a number past the end
 * of the list is ignored. Scoring drives level progress: reaching scoreToNextLevel clears all
 * scores and asks LevelManager.NextLevel to load the next level, falling back to the main menu's
 * high-score screen when no level is left. The constructor sizes the lists, loads the font and
 * registers one score background per active player as its own component.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using FroggerLike.entities;
using FroggerLike.entities.custom;
using FroggerLike.menus;

namespace FroggerLike.managers
{
    public class GameLogicManager : DrawableGameComponent
    {

        #region Private Parameters

        private MainGame game;
        private GraphicsDeviceManager graphics;
        private ContentManager content;
        private SpriteBatch spriteBatch;

        /// <summary>
        /// Both lists are indexed from 0 by player. The constructor fills them for nbPlayerMax
        /// players, but ResetScoreLevel rebuilds the scores for Game.NbPlayers.
        /// </summary>
        private List<int> playerLifeLeft;
        private List<int> playerScore;

        private SpriteFont font;

        /// <summary>
        /// Background entities for scores.
        /// </summary>
        private List<WorldEntity> backgScores;

        /// <summary>
        /// Life at Start
        /// </summary>
        private const int lifeAtStart = 5;

        /// <summary>
        /// Few points to go on next level
        /// </summary>
        private const int scoreToNextLevel = 1;

        #endregion

        #region GETSET


        public MainGame Game
        {
            get { return game; }
            set { game = value; }
        }

        public GraphicsDeviceManager Graphics
        {
            get { return graphics; }
            set { graphics = value; }
        }

        public ContentManager Content
        {
            get { return content; }
            set { content = value; }
        }

        public SpriteBatch SpriteBatch
        {
            get { return spriteBatch; }
            set { spriteBatch = value; }
        }

        public List<int> PlayerScore
        {
            get { return playerScore; }
            set { playerScore = value; }
        }

        #endregion




        #region Public Methods

        /// <summary>
        /// Retrieve life from a player at given index and return the value.
        /// </summary>
        /// <param name="playerIndex">Player index</param>
        /// <returns></returns>
        public int RetrieveLifePlayer(int playerIndex)
        {
            // Returns the life count after the decrement, e.g. player 1 holding 5 lives gets back
            // 4; a player number beyond the list returns 0 and changes nothing.
            int value = 0;
            // List starts at 0 index.
            playerIndex--;

            if (playerIndex < playerLifeLeft.Count)
            {
                playerLifeLeft[playerIndex]--;
                value = playerLifeLeft[playerIndex];
            }

            return value;
        }

        /// <summary>
        /// Give extra life to a player at given index and return the value.
        /// </summary>
        /// <param name="playerIndex">Player index</param>
        /// <returns></returns>
        public int AddLifePlayer(int playerIndex)
        {
            // Mirror of RetrieveLifePlayer with an increment: player 1 at 4 lives gets back 5.
            int value = 0;
            // List starts at 0 index.
            playerIndex--;

            if (playerIndex < playerLifeLeft.Count)
            {
                playerLifeLeft[playerIndex]++;
                value = playerLifeLeft[playerIndex];
            }

            return value;
        }


        /// <summary>
        /// Add score.
        /// </summary>
        /// <param name="playerIndex">Player index</param>
        public void AddScorePlayer(int playerIndex)
        {
            // List starts at 0 index.
            playerIndex--;
            if (playerIndex < playerScore.Count)
            {
                playerScore[playerIndex]++;
                // With scoreToNextLevel set to 1, the first point scored by any player ends the
                // level.
                if (playerScore[playerIndex] >= scoreToNextLevel)
                {
                    // Reset score when winning level
                    ResetScoreLevel();
                    // Scores are cleared before the level changes. NextLevel returns false only
                    // when the last level has already been reached, and then the game goes back to
                    // level 1 in the main menu with the high-score menu shown.
                    if (!Game.LvlMgr.NextLevel())
                    {
                        Game.GameState = gameState.mainMenu;
                        Game.Level = 1;
                        Game.SetMenu(menuType.highScore);
                    }
                }
            }
        }

        /// <summary>
        /// Reset score (when we change level or when we go to the menu after losing).
        /// </summary>
        public void ResetScoreLevel()
        {
            // A fresh list replaces the old one, holding one zero per player in Game.NbPlayers;
            // lives are left untouched.
            playerScore = new List<int>();

            for (int i = 0; i < Game.NbPlayers; i++)
            {
                playerScore.Add(0);
            }
        }

        #endregion



        //-----------------------
        // Game Methods override
        //-----------------------



        /// <summary>
        /// Draw all components.
        /// </summary>
        /// <param name="gameTime"></param>
        public override void Draw(GameTime gameTime)
        {
            // Player 1's lines sit 45 and 30 pixels above the bottom edge. The second column
            // starts 100 pixels from the right edge and is drawn only with exactly two players,
            // which needs both lists to hold two entries.
            Game.SpriteBatch.Begin();
            // P1
            Game.SpriteBatch.DrawString(font,
            string.Format("Score : {0}", playerScore[0]),
               new Vector2(15, Game.Graphics.PreferredBackBufferHeight - 45), Color.Green);
            Game.SpriteBatch.DrawString(font,
            string.Format("Life : {0}", playerLifeLeft[0]),
               new Vector2(15, Game.Graphics.PreferredBackBufferHeight - 30), Color.Green);

            if (Game.NbPlayers == 2)
            {
                // P2
                Game.SpriteBatch.DrawString(font,
                    string.Format("Score : {0}", playerScore[1]),
                    new Vector2(Game.Graphics.PreferredBackBufferWidth - 100, Game.Graphics.PreferredBackBufferHeight - 45), Color.Green);
                Game.SpriteBatch.DrawString(font,
                 string.Format("Life : {0}", playerLifeLeft[1]),
                    new Vector2(Game.Graphics.PreferredBackBufferWidth - 100, Game.Graphics.PreferredBackBufferHeight - 30), Color.Green);
            }

            Game.SpriteBatch.End();
        }
     
        /// <summary>
        /// Create Game Logic Manager.
        /// </summary>
        /// <param name="game"></param>
        /// <param name="nbPlayerMax"></param>
        public GameLogicManager(MainGame game, int nbPlayerMax)
            : base(game)
        {
            // Draw order 11 puts the text above the score backgrounds and the frog, which both use
            // 10.
            this.DrawOrder = 11;

            Game = game;
            SpriteBatch = game.SpriteBatch;
            Graphics = game.Graphics;
            Content = game.Content;

            font = Content.Load<SpriteFont>("spritefonts/SpriteFont");
            playerLifeLeft = new List<int>();
            playerScore = new List<int>();

            backgScores = new List<WorldEntity>();

            // Every possible player starts with lifeAtStart (5) lives and a score of 0.
            for (int i = 0; i < nbPlayerMax; i++)
            {
                playerLifeLeft.Add(lifeAtStart);
                playerScore.Add(0);
            }

            // Draw backgrounds for scores.
            for (int i = 0; i < Game.NbPlayers; i++)
            {
                // Each background is picked by player number, e.g. "gfx/menus/back_score_p2" for
                // the second player, and added straight to the game components so it draws itself.
                WorldEntity tempEntity = new WorldEntity(Game, "gfx/menus/back_score_p" + (i + 1));
                tempEntity.DimX = 170;
                tempEntity.DimY = 70;
                tempEntity.DrawOrder = 10;

                // Player 1's 170-by-70 panel sits at the bottom left, 5 pixels in; player 2's sits
                // flush with the right edge; both start 65 pixels above the bottom.
                if (i == 0)
                    tempEntity.Position = new Vector2(5, Game.Graphics.PreferredBackBufferHeight - 65);
                else
                    tempEntity.Position = new Vector2(Game.Graphics.PreferredBackBufferWidth - 170, Game.Graphics.PreferredBackBufferHeight - 65);

                Game.Components.Add(tempEntity);
            }
        }
    }
}
