/*
 * Runs one lane of moving entities. On a timer it creates a Car, Nenuphare or Trunk according to
 * Type, places it just off-screen on the side it enters from on row YPosition, and registers it in
 * both MyEntities and game.Components. MoveAllEntities then advances every entity in the lane, and
 * ClearAllEntities removes and disposes those flagged ToBeDestroyed. The constructor sets only the
 * game references, the texture path and IsRunning, so Type, FlowDirection, FlowSpeed, YPosition
 * and DelayGeneration must be assigned before the first spawn.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using FroggerLike.entities.custom;
using Microsoft.Xna.Framework.Graphics;

namespace FroggerLike.entities
{
    public class FlowManager
    {
        // variables
        private MainGame game;

        private GraphicsDeviceManager graphics;

        private ContentManager content;

        private SpriteBatch spriteBatch;

        private entityType type;

        private List<WorldEntity> myEntities;

        private int yPosition;

        private int xPosition;

        private directionObject flowDirection;

        private double delayGeneration;

        private string pathTexture;

        private float flowSpeed;

        private bool isRunning;

        /// <summary>
        /// Null means nothing has been spawned yet, so the first GenerateAllTimed call spawns at
        /// once.
        /// </summary>
        private double? lastGenMillisecond = null;

        // propriétés
        public MainGame Game { get => game; set => game = value; }

        public GraphicsDeviceManager Graphics { get => graphics; set => graphics = value; }

        public ContentManager Content { get => content; set => content = value; }

        public SpriteBatch SpriteBatch { get => spriteBatch; set => spriteBatch = value; }

        public entityType Type { get => type; set => type = value; }

        public List<WorldEntity> MyEntities { get => myEntities; set => myEntities = value; }

        public int YPosition { get => yPosition; set => yPosition = value; }

        public int XPosition { get => xPosition; set => xPosition = value; }

        public directionObject FlowDirection { get => flowDirection; set => flowDirection = value; }

        public double DelayGeneration { get => delayGeneration; set => delayGeneration = value; }

        public string PathTexture { get => pathTexture; set => pathTexture = value; }

        public float FlowSpeed { get => flowSpeed; set => flowSpeed = value; }

        public bool IsRunning { get => isRunning; set => isRunning = value; }

        // méthodes
        public FlowManager(MainGame myGame, string entityTexturePath)
        {
            game = myGame;

            graphics = myGame.Graphics;

            content = myGame.Content;

            spriteBatch = myGame.SpriteBatch;

            IsRunning = true;

            pathTexture = entityTexturePath;

            myEntities = new List<WorldEntity>();
        }

        /// <summary>
        /// Spawns at most one entity per call, measured on total game time. For example, with
        /// DelayGeneration 2000 and the last spawn at 5000 ms, the next spawn happens on the first
        /// call at or after 7000 ms. A long gap between calls still yields a single spawn, not
        /// several.
        /// </summary>
        public void GenerateAllTimed(GameTime gameTime)
        {
            double gameTimeTotalMillisecond = gameTime.TotalGameTime.TotalMilliseconds;
            if (!lastGenMillisecond.HasValue || lastGenMillisecond + delayGeneration <= gameTimeTotalMillisecond)
            {
                lastGenMillisecond = gameTime.TotalGameTime.TotalMilliseconds;
                generateEntity();
            }
        }

        private void generateEntity()
        {
            int incY;

            MovableEntity movEnt;

            switch (type)
            {
                case entityType.car:
                    movEnt = new Car(game, PathTexture);
                    // Textures whose path starts with this prefix get their width overridden to
                    // 62.
                    if (PathTexture.StartsWith("gfx/sprites/sprite_gt40"))
                    {
                        movEnt.DimX = 62;
                    }
                    break;
                case entityType.nenu:
                    movEnt = new Nenuphare(game, PathTexture);
                    break;
                case entityType.trunk:
                default:
                    movEnt = new Trunk(game, PathTexture);
                    break;
            }

            movEnt.DrawOrder = 5;
            movEnt.Speed = FlowSpeed;
            // Speed and direction are copied into the entity when it is created, so later changes
            // to FlowSpeed or FlowDirection do not affect entities already in the lane.
            movEnt.DirectionObj = flowDirection; // Se déplace sur les X uniquement

            // Centres the entity vertically in its row: with HeightElement 50 and DimY 30 the
            // offset is 10.
            incY = (game.HeightElement - movEnt.DimY) / 2;

            // Right-moving entities start one full width left of x 0, so they begin hidden.
            // Left-moving ones start at the back buffer width, just past the right edge.
            if(FlowDirection == directionObject.right)
            {
                movEnt.SetPosition(new Vector2(-movEnt.DimX, YPosition * game.HeightElement + incY));
            }
            else
            {
                movEnt.SetPosition(new Vector2(game.Graphics.PreferredBackBufferWidth, YPosition * game.HeightElement + incY));
            }
            
            
            // MyEntities feeds movement, collision and cleanup, while game.Components lets the
            // framework update and draw the entity.
            myEntities.Add(movEnt);
            game.Components.Add(movEnt);
        }

        /// <summary>
        /// EntityManager.MoveAll passes the frame's elapsed milliseconds as x. Each entity moves
        /// with its own Speed and DirectionObj, and setting IsRunning to false freezes the whole
        /// lane.
        /// </summary>
        public void MoveAllEntities(int x, int y)
        {
            if (IsRunning)
            {
                foreach (MovableEntity element in myEntities)
                {
                    // The cast is chosen by the manager's Type, so an entity of another class
                    // would throw InvalidCastException. The default case leaves entities unmoved.
                    switch (Type)
                    {
                        case entityType.car:
                            ((Car)element).MoveX(x, element.Speed, element.DirectionObj);
                            ((Car)element).MoveY(y, element.Speed, element.DirectionObj);
                            break;

                        case entityType.nenu:
                            ((Nenuphare)element).MoveX(x, element.Speed, element.DirectionObj);
                            ((Nenuphare)element).MoveY(y, element.Speed, element.DirectionObj);
                            break;

                        case entityType.trunk:
                            ((Trunk)element).MoveX(x, element.Speed, element.DirectionObj);
                            ((Trunk)element).MoveY(y, element.Speed, element.DirectionObj);
                            break;

                        default:
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Horizontal movement only: y is passed as 0.
        /// </summary>
        public void MoveAllEntities(int x)
        {
            MoveAllEntities(x, 0);
        }

        /// <summary>
        /// Works in two passes because removing items from myEntities inside its own foreach would
        /// throw InvalidOperationException. Flagged entities also leave game.Components and are
        /// disposed in the first pass.
        /// </summary>
        public void ClearAllEntities()
        {
            // Clean cars
            List<MovableEntity> deleteCarList = new List<MovableEntity>();
            foreach (MovableEntity myElem in myEntities)
            {
                if (myElem.ToBeDestroyed)
                {
                    deleteCarList.Add(myElem);

                    Game.Components.Remove(myElem);
                    myElem.Dispose();
                }
            }

            foreach(MovableEntity delElem in deleteCarList)
            {
                myEntities.Remove(delElem);
            }

        }

    }
}
