/*
 * A moving platform that carries Frog riders. Each horizontal step shifts the platform and each
 * rider on its list by the same amount, Speed times x, while keeping riders within 0 and their own
 * LimitX. Once the platform is past its off-screen bound it no longer moves and only sets
 * ToBeDestroyed, leaving removal to whoever reads that flag. This class never edits the rider
 * list; it clears a rider's IsOnTransport flag when a blocked rider is left behind.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Media;


namespace FroggerLike.entities.custom
{
    /// <summary>
    /// Classe Transport
    /// </summary>
    public class Transport : MovableEntity
    {
        /// <summary>
        /// Liste d'entités qu'elle transporte
        /// </summary>
        private List<Frog> transportedEntities;
        private bool isUp;

        #region Properties
        /// <summary>
        /// Liste d'entités qu'elle transporte
        /// </summary>
        public List<Frog> TransportedEntities
        {
            get { return transportedEntities; }
            set { transportedEntities = value; }
        }
        public bool IsUp
        {
            get { return isUp; }
            set { isUp = value; }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Déplacerment en X
        /// </summary>
        /// <param name="x"></param>
        /// <param name="acc"></param>
        /// <param name="myDirection"></param>
        public void MoveX(int x, float acc, directionObject myDirection)
        {
            // Moving left, the platform keeps stepping while its X is at least -DimX; once it is
            // further left than that, each call only sets ToBeDestroyed.
            if (myDirection == directionObject.left)
            {
				if (Position.X >= (-DimX))
				{
                    // The step is Speed * x, and the platform moves before the riders, so the
                    // release check below sees the platform's new X.
                    Position = new Vector2(Position.X - (Speed * x), Position.Y);
										
					foreach (Frog rider in this.transportedEntities)
					{
                        // A rider follows only if its new X stays strictly above 0 and at most
                        // LimitX. Example: Speed 2 and x 3 give a step of 6, so a rider at X = 4
                        // would land on -2 and is not moved.
                        if ((rider.Position.X - (Speed * x) > 0) && (rider.Position.X - (Speed * x) <= rider.LimitX))
                        {
                            rider.SetPosition(new Vector2(rider.Position.X - (Speed*x),rider.Position.Y));
                        }
                        else
                        {
                            // A blocked rider is released only once the platform itself is at or
                            // beyond -DimX - 1; riders not found in the environment's riverFlow
                            // list are then put back at X = 0.
                            if(Position.X <= (-DimX)-1)
                            {
                                rider.IsOnTransport = false;

                                if(!Game.EnvMgr.riverFlow.Contains(rider))
                                    rider.SetPosition(new Vector2(0,rider.Position.Y));
                            }
                        }
					}
				}
				else
				{
					ToBeDestroyed = true;
				}
            }

            if (myDirection == directionObject.right)
            {
				// Moving right, the bound is LimitX + DimX; beyond it each call only sets
				// ToBeDestroyed.
				if (Position.X <= (LimitX + DimX))
				{
					Position = new Vector2(Position.X + (Speed * x), Position.Y);
					
					
					foreach (Frog rider in this.transportedEntities)
					{
                        // Unlike the left branch, the lower bound here is inclusive, so a rider
                        // landing exactly on X = 0 still moves.
                        if ((rider.Position.X + (Speed * x) >= 0) && (rider.Position.X + (Speed * x) <= rider.LimitX))
                        {
                            rider.SetPosition(new Vector2(rider.Position.X + (Speed*x),rider.Position.Y));
                        }
                        else
                        {
                            // A blocked rider is released once the platform's X is ahead of the
                            // rider's by at least the rider's width; its position is left as it
                            // is.
                            if(Position.X - rider.Position.X >= rider.DimX)
                            {
                                rider.IsOnTransport = false;
                            }
                                
                        }
					}
				}
				else
				{
					ToBeDestroyed = true;
				}
            }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Constructeur Transport
        /// </summary>
        /// <param name="myGame"></param>
        /// <param name="entityTexturePath"></param>
        public Transport(MainGame myGame, string entityTexturePath)
            : base(myGame, entityTexturePath)
        {
            // Platforms start collidable and marked as transport, with an empty rider list so
            // MoveX can loop over it before any rider is added.
            this.IsCollidable = true;
            this.IsTransport = true;
            transportedEntities = new List<Frog>();
        }
        #endregion
    }
}
