using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using FroggerLike.entities;
using FroggerLike.entities.custom;

namespace FroggerLike.managers
{
    /// <summary>
    /// Holds the static tiles, the river strips, the homes and the river flow managers, and runs
    /// their movement, animation and collisions.
    /// </summary>
    public class EnvironmentManager
    {
        private MainGame game;
        private GraphicsDeviceManager graphics;
        private ContentManager content;
        private SpriteBatch spriteBatch;

        /// <summary>
        /// Les managers
        /// </summary>
        private CollisionManager colMgr;
        private List<FlowManager> flowMgrs;

        public List<WorldEntity> riverFlow;
        public List<WorldEntity> myTrunks;
        public List<WorldEntity> myNenus;

        /// <summary>
        /// Les éléments de l'environment
        /// </summary>
        private List<WorldEntity> myEnvElements;

        /// <summary>
        /// Les maisons
        /// </summary>
        private List<WorldEntity> myHomeElements;




        #region Getters and Setters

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

        public CollisionManager ColMgr
        {
            get { return colMgr; }
            set { colMgr = value; }
        }

        public List<FlowManager> FlowMgrs
        {
            get { return flowMgrs; }
            set { flowMgrs = value; }
        }

        public List<WorldEntity> MyEnvElements
        {
            get { return myEnvElements; }
            set { myEnvElements = value; }
        }

        public List<WorldEntity> MyHomeElements
        {
            get { return myHomeElements; }
            set { myHomeElements = value; }
        }





        #endregion

        #region Public Methods



        /// <summary>
        /// Generate all flow Managers.
        /// </summary>
        /// <param name="gameTime">Time during the whole execution of the game</param>
        public void GenerateAllTimed(GameTime gameTime)
        {
            foreach (FlowManager tempFlowMgr in flowMgrs)
            {
                tempFlowMgr.GenerateAllTimed(gameTime);
            }
        }

        /// <summary>
        /// Generate all rows
        /// </summary>
        public void GenerateEnvElements()
        {
            // Generate grass
            grassGeneration(13);

            // Homes are on row 0 at the top; grass is on row 13, where the frog starts.
            homeGeneration(0);
        }

        /// <summary>
        /// Charge les éléments de l'environnement
        /// </summary>
        public void LoadAllElements()
        {
            foreach (WorldEntity tempEnvElem in myEnvElements)
            {
                // Each call registers every element again, and the list is never cleared here, so
                // reloading a level adds more components.
                game.Components.Add(tempEnvElem);
            }
        }

        /// <summary>
        /// Generate a row of grass.
        /// </summary>
        /// <param name="yPosition">yPosition in the tab</param>
        private void grassGeneration(int yPosition)
        {
            for (int i = 0; i <= 12; i++)
            {
                WorldEntity tEnvGrass = new WorldEntity(this.game, "gfx/tiles/tile_grass");
                tEnvGrass.DimX = game.WidthElement;
                tEnvGrass.DimY = game.HeightElement;
                tEnvGrass.DrawOrder = 2;

                tEnvGrass.SetPosition(new Vector2(i * tEnvGrass.DimX, yPosition * game.HeightElement));
                myEnvElements.Add(tEnvGrass);
            }
        }

        /// <summary>
        /// Builds row y of 13 home tiles that can be hit, and lists them separately for the arrival
        /// test.
        /// </summary>
        private void homeGeneration(int yPosition)
        {
            for (int i = 0; i <= 12; i++)
            {
                WorldEntity tHome = new WorldEntity(this.game, "gfx/tiles/tile_grass_end");
                tHome.DrawOrder = 2;

                tHome.SetPosition(new Vector2(i * tHome.DimX, yPosition * game.HeightElement));
                tHome.IsHome = true;
                tHome.IsCollidable = true;

                myEnvElements.Add(tHome);
                myHomeElements.Add(tHome);
            }

        }

        /// <summary>
        /// Clean all Entities depassed.
        /// </summary>
        public void ClearEntities()
        {
            foreach (FlowManager tempFlowMgr in flowMgrs)
            {
                tempFlowMgr.ClearAllEntities();
            }
        }





        /// <summary>
        /// Movement for everything.
        /// </summary>
        /// <param name="gameTime"></param>
        public void MoveAll(GameTime gameTime)
        {
            moveRiver(gameTime);

            // All entity managers
            foreach (FlowManager tempFlowMgr in flowMgrs)
            {
                // Flow entities move by the milliseconds of the last frame; the second argument is
                // always 0.
                tempFlowMgr.MoveAllEntities(gameTime.ElapsedGameTime.Milliseconds, 0);
            }
        }

        private void moveRiver(GameTime gameTime)
        {
            foreach (MovableEntity tempRiver in riverFlow)
            {
                tempRiver.MoveX(gameTime.ElapsedGameTime.Milliseconds, 0.05f, tempRiver.DirectionObj);

                // A strip that has passed its right limit moves back to -997, one strip
                // width to the left, so the three strips loop.
                if (tempRiver.Position.X >= tempRiver.LimitX - 3)
                {
                    tempRiver.SetPosition(new Vector2(-997, tempRiver.Position.Y));
                }
            }
        }

        /// <summary>
        /// Animation for everything.
        /// </summary>
        /// <param name="gameTime"></param>
        public void AnimateAll(GameTime gameTime)
        {
            AnimateNenu(gameTime);
        }

        public void AnimateNenu(GameTime gameTime)
        {
            // All entity managers
            foreach (FlowManager tempFlowMgr in flowMgrs)
            {
                if (tempFlowMgr.Type == entityType.nenu)
                {
                    foreach (Nenuphare tempNenu in tempFlowMgr.MyEntities)
                    {
                        double tempActualTime = gameTime.TotalGameTime.TotalMilliseconds;

                        if (tempNenu.IsUp)
                        {
                            // A lily pad stays up for TimeUp plus 1 second and down for TimeDown
                            // plus 0.5 second; it is timed from the total game time.
                            if (tempActualTime >= tempNenu.LastChange + tempNenu.TimeUp + 1000)
                            {
                                tempNenu.LastChange = tempActualTime;
                                tempNenu.ChangeState(false);
                                foreach(Frog tempFrog in tempNenu.TransportedEntities)
                                {
                                    // When a pad sinks, the frogs on it stop being carried, so the
                                    // river collision can then catch them.
                                    tempFrog.IsOnTransport = false;
                                }
                            }
                        }
                        else
                        {
                            if (tempActualTime >= tempNenu.LastChange + tempNenu.TimeDown + 500)
                            {
                                tempNenu.LastChange = tempActualTime;
                                tempNenu.ChangeState(true);

                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Update the position of the frog and if it's dead or collide with the first player
        /// </summary> 
        /// <param name="playerIndex">Index of the frog to test</param> 
        /// <param name="myFrogs">Frogs of the players</param> 
        public void UpdateStatusPlayer(int playerIndex, List<Frog> myFrogs)
        {
            // On test les collisions avec les entités de jeu
            foreach (FlowManager tempFlowMgr in flowMgrs)
            {
                // Collisions are tested in this order: flow entities first, then homes, then the
                // river.
                colMgr.CheckCollision(myFrogs[playerIndex], tempFlowMgr.MyEntities);
            }

            // On test les collisions avec les maisons
            colMgr.CheckCollision(myFrogs[playerIndex], myHomeElements);
            // On test les collisions avec la rivière
            colMgr.CheckCollision(myFrogs[playerIndex], riverFlow);
        }

        #endregion

        #region Constructor
        /// <summary>
        /// Constructor for Environment Manager.
        /// </summary>
        /// <param name="myGame"></param>
        public EnvironmentManager(MainGame myGame)
        {
            Game = myGame;
            Graphics = myGame.Graphics;
            Content = myGame.Content;
            SpriteBatch = myGame.SpriteBatch;

            // Game Element
            myEnvElements = new List<WorldEntity>();
            riverFlow = new List<WorldEntity>();
            myTrunks = new List<WorldEntity>();
            myNenus = new List<WorldEntity>();
            myHomeElements = new List<WorldEntity>();


            // Entity managers
            flowMgrs = new List<FlowManager>();
        }
        #endregion
    }
}
