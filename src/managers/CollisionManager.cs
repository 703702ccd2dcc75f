/*
 * Resolves one frog against one lane's entities per CheckCollision call;
 * EntityManager.UpdateStatusPlayer calls it once for each flow. For every collidable entity it
 * checks, in this order, transport, then danger, then home. A frog already riding a transport
 * skips the danger and home checks, and a frog whose status is dead at entry is not checked at
 * all. Death shows a marker, then either respawns the frog or ends the game; reaching home
 * respawns the frog and adds to its score.
 */
using System;
using System.Collections.Generic;
using FroggerLike.entities;
using FroggerLike.entities.custom;
using Microsoft.Xna.Framework;

namespace FroggerLike.managers
{
    public class CollisionManager
    {
        //variables

        private MainGame game;



        //propriétés

        public MainGame Game { get => game; set => game = value; }

        //constructeur
        public CollisionManager(MainGame myGame)
        {
            Game = myGame;
        }

        public void CheckCollision(Frog myFrog, List<WorldEntity> myWorldEntities)
        {
            if (myFrog.Status != status.dead)
            {
                foreach (WorldEntity element in myWorldEntities)
                {
                    if (element.IsCollidable)
                    {
                        bool isObjectInFlow = true;

                        // The entity is cast to Transport here. When IsUp is false, the frog is
                        // removed from its TransportedEntities on every call; if the frog was not
                        // in that list, List.Remove simply returns false. The frog's own
                        // IsOnTransport and TransportEntity are not changed on this branch.
                        if (element.IsTransport)
                        {
                            if(!((Transport)element).IsUp)
                            {
                                isObjectInFlow = false;
                            }

                            if (isObjectInFlow)
                            {
                                // Requiring IsOnTransport to be false means the first overlapping
                                // raised transport in list order is the one that takes the frog.
                                if (checkPositionCollide(myFrog, element) && myFrog.Status != status.dead && myFrog.IsOnTransport == false)
                                {
                                    myFrog.IsOnTransport = true;
                                    myFrog.TransportEntity = (Transport)element;
                                    ((Transport)element).TransportedEntities.Add(myFrog);
                                }
                            }
                            else
                            {
                                ((Transport)element).TransportedEntities.Remove(myFrog);
                            }
                                
                            
                        }

                        // A frog riding a transport is never killed by a danger it overlaps.
                        if (element.IsDanger && checkPositionCollide(myFrog, element) && myFrog.Status != status.dead && myFrog.IsOnTransport == false)
                        {
                            myFrog.Status = status.dead;

                            // on affiche la grenouille sur le bord de la fenêtre pour indiquer le status mort
                            Game.DeadFrog[myFrog.IndexPlayer - 1].DimX = 120;
                            // DeadFrog is indexed by IndexPlayer - 1. The 120x52 marker goes to
                            // the bottom-left corner for player 1 and the bottom-right for any
                            // other player; with an 800x600 buffer the right-hand marker sits at
                            // (680, 548).
                            Game.DeadFrog[myFrog.IndexPlayer - 1].DimY = 52;
                            if (myFrog.IndexPlayer == 1)
                            {
                                Game.DeadFrog[myFrog.IndexPlayer - 1].SetPosition(new Vector2(0, game.Graphics.PreferredBackBufferHeight - Game.DeadFrog[myFrog.IndexPlayer - 1].DimY));
                            }
                            else
                            {
                                Game.DeadFrog[myFrog.IndexPlayer - 1].SetPosition(new Vector2(game.Graphics.PreferredBackBufferWidth - Game.DeadFrog[myFrog.IndexPlayer - 1].DimX, game.Graphics.PreferredBackBufferHeight - Game.DeadFrog[myFrog.IndexPlayer - 1].DimY));
                            }
                            Game.DeadFrog[myFrog.IndexPlayer - 1].DrawOrder = 5;
                            Game.DeadFrog[myFrog.IndexPlayer - 1].Visible = true;

                            

                            //calcul de résurrection
                            if (Game.GameLogicMgr.RetrieveLifePlayer(myFrog.IndexPlayer) > 0)
                            {
                                if (Game.NbPlayers == 1)
                                {
                                    // In single-player the frog respawns at (13, 6), the same spot
                                    // used after reaching home.
                                    myFrog.ResetPosition(13, 6);
                                    // Only single-player switches to loseLife; in two-player mode
                                    // play continues without a state change.
                                    Game.GameState = gameState.loseLife;
                                }
                                else
                                {
                                    if (myFrog.IndexPlayer == 1)
                                    {
                                        // In two-player mode, player 1 respawns at (13, 4) and
                                        // player 2 at (13, 8), keeping the two frogs apart.
                                        myFrog.ResetPosition(13, 4);
                                    }
                                    else
                                    {
                                        myFrog.ResetPosition(13, 8);
                                    }
                                }
                                
                                // The status goes back to alive in this same call, so any entities
                                // later in the list are checked against the respawned frog.
                                myFrog.Status = status.alive;
                            }
                            else
                            {

                                
                                Game.Level = 1;

                                Game.GameState = gameState.pauseMenu;
                                Game.SetMenu(menuType.gameOver);
                            }
                        }

                        // The respawn happens before AddScorePlayer, and the console line prints
                        // PlayerScore[IndexPlayer - 1] after the points are added.
                        if (element.IsHome && checkPositionCollide(myFrog, element) && myFrog.Status != status.dead && myFrog.IsOnTransport == false)
                        {
                            if (Game.NbPlayers == 1)
                            {
                                myFrog.ResetPosition(13, 6);
                            }
                            else
                            {
                                if (myFrog.IndexPlayer == 1)
                                {
                                    myFrog.ResetPosition(13, 4);
                                }
                                else
                                {
                                    myFrog.ResetPosition(13, 8);
                                }
                            }
                            
                            // rajouter les points au score
                            Game.GameLogicMgr.AddScorePlayer(myFrog.IndexPlayer);
                            Console.WriteLine("-- Frog at home - Player " + myFrog.IndexPlayer + " scores " + Game.GameLogicMgr.PlayerScore[myFrog.IndexPlayer - 1]);
                        }
                    }
                }
            }
            
        }

        /// <summary>
        /// Edges count as contact. Horizontally, an entity at x 100 with width 62 touches a frog 30
        /// wide at any x from 70 to 162. Vertically, only the frog's top must lie between the
        /// entity's top and bottom.
        /// </summary>
        public bool checkPositionCollide(Frog myFrog, WorldEntity myEnt)
        {
            bool collision = false;

            if (myFrog.Position.X <= myEnt.Position.X + myEnt.DimX && myFrog.Position.X >= myEnt.Position.X - myFrog.DimX
                && myFrog.Position.Y <= myEnt.Position.Y + myEnt.DimY && myFrog.Position.Y >= myEnt.Position.Y)
            {
                collision = true;
            }

            return collision;
        }
    }
}
