/*
 * Owns the frogs and the list of lane FlowManagers, and passes per-frame work on to them.
 * GenerateAllTimed, MoveAll and ClearEntities go to every flow, while UpdateStatusPlayer checks
 * one frog against every flow's entities. Frogs sit on a grid of WidthElement by HeightElement
 * cells. The constructor leaves ColMgr unassigned and flowMgrs empty, so both must be filled in
 * through the properties before collisions or lanes can work.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using FroggerLike.entities.custom;
using FroggerLike.entities;
using Microsoft.Xna.Framework.Graphics;


namespace FroggerLike.managers
{
    public class EntityManager
    {
        //variables

        private MainGame game;

        private GraphicsDeviceManager graphics;

        private ContentManager content;

        private SpriteBatch spriteBatch;

        private List<Frog> myFrogs;

        private CollisionManager colMgr;

        private List<FlowManager> flowMgrs;

        // propriétés

        public MainGame Game { get => game; set => game = value; }

        public GraphicsDeviceManager Graphics { get => graphics; set => graphics = value; }

        public ContentManager Content { get => content; set => content = value; }

        public SpriteBatch SpriteBatch { get => spriteBatch; set => spriteBatch = value; }

        public List<Frog> MyFrogs { get => myFrogs; set => myFrogs = value; }

        public CollisionManager ColMgr { get => colMgr; set => colMgr = value; }

        public List<FlowManager> FlowMgrs { get => flowMgrs; set => flowMgrs = value; }

        // constructeurs
        public EntityManager(MainGame myGame)
        {
            game = myGame;

            graphics = myGame.Graphics;

            content = myGame.Content;

            spriteBatch = myGame.SpriteBatch;

            myFrogs = new List<Frog>();

            flowMgrs = new List<FlowManager>();
        }

        // Méthodes
        public void GenerateAllTimed(GameTime gameTime)
        {
            foreach(FlowManager flowMgr in flowMgrs)
            {
                flowMgr.GenerateAllTimed(gameTime);
            }
        }

        /// <summary>
        /// Player 1 gets the frog1 texture and any other index gets frog2; IndexPlayer is then
        /// overwritten with indexPlayer either way. xPosition is a column scaled by WidthElement,
        /// and yPosition is a row scaled by HeightElement.
        /// </summary>
        public void GenerateFrog(int yPosition, int xPosition, int indexPlayer)
        {
            Frog newFrog;
            if(indexPlayer == 1)
            {
                newFrog = new Frog(game, "gfx/sprites/sprite_frog1_t");
            }
            else
            {
                newFrog = new Frog(game, "gfx/sprites/sprite_frog2_t");
                newFrog.IndexPlayer = 2;
            }
            
            int incX, incY;

            // Centres the sprite inside its cell: with HeightElement 50 and DimY 30 the offset is
            // 10 on both axes.
            incY = (game.HeightElement - newFrog.DimY) / 2;
            // incX is also computed from HeightElement and DimY, so horizontal centring depends on
            // cell height.
            incX = (game.HeightElement - newFrog.DimY) / 2;


            newFrog.SetPosition(new Vector2(game.WidthElement * xPosition + incX, yPosition * game.HeightElement + incY));

            newFrog.IndexPlayer = indexPlayer;

            // A frog's position in myFrogs follows creation order. MovePlayer, ResetFrogPosition
            // and UpdateStatusPlayer index by that position, so player 1's frog must be generated
            // first.
            myFrogs.Add(newFrog);
            game.Components.Add(newFrog);
        }

        public void ClearEntities()
        {
            foreach (FlowManager flwMgr in flowMgrs)
            {
                flwMgr.ClearAllEntities();
            }
        }

        /// <summary>
        /// The as-cast yields null for an entity that is not a MovableEntity, and the call would
        /// then throw NullReferenceException.
        /// </summary>
        protected void MoveObjectX(WorldEntity element, int x, float acc, directionObject myDirection)
        {
            (element as MovableEntity).MoveX(x, acc, myDirection);
        }

        protected void MoveObjectY(WorldEntity element, int y, float acc, directionObject myDirection)
        {
            (element as MovableEntity).MoveY(y, acc, myDirection);
        }

        public void MoveAll(GameTime gameTime)
        {
            foreach (FlowManager flowMgr in flowMgrs)
            {
                // TimeSpan.Milliseconds is only the 0-999 millisecond part of the frame time, so a
                // frame of 1.2 s moves entities by 200, not 1200.
                flowMgr.MoveAllEntities(gameTime.ElapsedGameTime.Milliseconds);
            }
        }

        /// <summary>
        /// playerIndex is the zero-based list index; the frog receives the one-based player number,
        /// playerIndex + 1.
        /// </summary>
        public void MovePlayer(int playerIndex, directionObject myDirection)
        {
            myFrogs[playerIndex].MakeStepIndex(myDirection, playerIndex + 1);
        }

        public void ResetFrogPosition(int yPosition, int xPosition, int playerIndex)
        {
            int incX, incY;

            incY = (Game.HeightElement - MyFrogs[playerIndex].DimY) / 2;
            // Uses the same centring offsets as GenerateFrog, so a reset frog lands exactly where
            // a new one would.
            incX = (Game.HeightElement - MyFrogs[playerIndex].DimY) / 2;

            MyFrogs[playerIndex].SetPosition(new Vector2(game.WidthElement * xPosition + incX, yPosition * game.HeightElement + incY));
        }

        public void UpdateStatusPlayer(int playerIndex)
        {
            foreach (FlowManager flowMgr in FlowMgrs)
            {
                // One CheckCollision call per flow, in the order of FlowMgrs.
                colMgr.CheckCollision(myFrogs[playerIndex], flowMgr.MyEntities);
            }
        }
    }
}
