/*
 * Builds levels by streaming "./levels/levels.xml" and acting only on elements that follow a level
 * element whose first attribute matches the current level number. Tile rows and river strips go
 * into EnvironmentManager's lists. Road flows are handed to EntityManager, and trunk or nenu flows
 * to EnvironmentManager. Once the file has been read, LoadAllElements registers the environment
 * elements as game components. NextLevel, ResetLevel and ResetGame all end in LoadLevel, and the
 * constructor calls ResetLevel, so a level is built as soon as the manager exists and the
 * environment and entity managers must already be created when passed in.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using System.Xml;
using FroggerLike.entities;

namespace FroggerLike.managers
{
    public class LevelManager
    {

        /// <summary>
        /// Maximum level that can be reached.
        /// </summary>
        private const int maxLevel = 5;
        /// <summary>
        /// Reference to the game.
        /// </summary>
        private MainGame game;
        /// <summary>
        /// Shortcut to graphics, used to access the resolution.
        /// </summary>
        private GraphicsDeviceManager graphics;
        /// <summary>
        /// Shortcut to content, used to load game data.
        /// </summary>
        private ContentManager content;
        /// <summary>
        /// SpriteBatch to draw all objects in the managers.
        /// </summary>
        private SpriteBatch spriteBatch;
        /// <summary>
        /// Entity manager.
        /// </summary>
        private EntityManager eMgr;
        /// <summary>
        /// Environment manager.
        /// </summary>
        private EnvironmentManager envMgr;
        /// <summary>
        /// Level number.
        /// </summary>
        private int levelNumber;

        #region gets sets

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

        public EntityManager EMgr
        {
            get { return eMgr; }
            set { eMgr = value; }
        }

        public EnvironmentManager EnvMgr
        {
            get { return envMgr; }
            set { envMgr = value; }
        }



        public int LevelNumber
        {
            get { return levelNumber; }
            set { levelNumber = value; }
        }

        #endregion

        /// <summary>
        /// Load the level from the levels file.
        /// </summary>
        /// <param name="myLevel">Level you want to load.</param>
        public void LoadLevel(int myLevel)
        {
            // levelNumber is set first because ReadXML compares each level element against it; the
            // file path is relative to the working directory.
            levelNumber = myLevel;
            ReadXML("./levels/levels.xml");
        }

        /// <summary>
        /// Go to the next level.
        /// </summary>
        /// <returns></returns>
        public bool NextLevel()
        {
            bool next = false;

            // Levels run from 1 to maxLevel (5). At level 4 this moves to 5 and returns true; at 5
            // it returns false and changes nothing.
            if (levelNumber + 1 <= maxLevel)
            {
                levelNumber += 1;
                // Game.Reset runs before LoadLevel, so the new level is read after the game's
                // properties have been reset.
                Game.HideMainMenu = true;
                Game.Level = levelNumber;
                // Properties reset
                Game.Reset();
                LoadLevel(levelNumber);
                next = true;
            }

            return next;
        }

        /// <summary>
        /// reset current level.
        /// </summary>
        public void ResetLevel()
        {
            LoadLevel(levelNumber);
        }

        /// <summary>
        /// Reset game.
        /// </summary>
        public void ResetGame()
        {
            // Both the manager's level number and the game's are set back to 1 before the reload.
            levelNumber = 1;
            Game.Level = 1;
            ResetLevel();
        }

        /// <summary>
        /// Read the levels file.
        /// </summary>
        /// <param name="myXMLFile">Path file</param>
        public void ReadXML(string myXMLFile)
        {
            // tempType records what the current element produced: 1 is a road flow bound for
            // EntityManager, 2 a trunk or nenu flow bound for EnvironmentManager, 0 nothing
            // pending, and a negative value means tile rows were built and no flow manager is
            // needed.
            int tempType = 0;
            // Flipped by every level element, so each later element belongs to the most recent
            // level tag.
            bool levelToLoad = false;

            using XmlTextReader reader = new XmlTextReader(myXMLFile);
            FlowManager tFlowMgr = new FlowManager(Game, "gfx/sprites/sprite_f40");

            while (reader.Read())
            {
                switch (reader.NodeType)
                {
                    case XmlNodeType.Element: // A node is found

                        // Echoes the name of every element read to the console, whatever level it
                        // belongs to.
                        Console.Write("<" + reader.Name);

                        switch (reader.Name)
                        {
                            case "level":
                                // Only the first attribute is read, and it is taken as the level
                                // number; int.Parse throws on a non-numeric value.
                                reader.MoveToNextAttribute();
                                if (int.Parse(reader.Value) == levelNumber)
                                {
                                    levelToLoad = true;
                                }
                                else
                                {
                                    levelToLoad = false;
                                }
                                tempType = 0;
                                break;

                            case "road":
                                if (levelToLoad)
                                {
                                    // Next(0, 4) returns 0 to 3, so about one road in four uses
                                    // the gt40 sprite and the others the f40 sprite.
                                    Random rndCount = new Random();

                                    if (rndCount.Next(0, 4) == 1)
                                    {
                                        tFlowMgr = new FlowManager(Game, "gfx/sprites/sprite_gt40");
                                    }
                                    else
                                    {
                                        tFlowMgr = new FlowManager(Game, "gfx/sprites/sprite_f40");
                                    }
                                    tFlowMgr.Type = entityType.car;
                                    tempType = 1;

                                }
                                break;
                            case "trunk":
                                if (levelToLoad)
                                {
                                    // Trunk and nenu flows differ only in sprite and type; both
                                    // use tempType 2, so both go to EnvironmentManager.
                                    tFlowMgr = new FlowManager(Game, "gfx/sprites/sprite_trunk");
                                    tFlowMgr.Type = entityType.trunk;
                                    tempType = 2;

                                }
                                break;
                            case "nenu":
                                if (levelToLoad)
                                {
                                    tFlowMgr = new FlowManager(Game, "gfx/sprites/sprite_nenu");
                                    tFlowMgr.Type = entityType.nenu;
                                    tempType = 2;

                                }
                                break;

                            case "road-elements":
                                if (levelToLoad)
                                {
                                    int yPosRoad = 0;
                                    // Only the first attribute is checked, so if it is not "y" the
                                    // rows are placed at row 0.
                                    reader.MoveToNextAttribute();
                                    if (reader.Name == "y")
                                    {
                                        yPosRoad = int.Parse(reader.Value);
                                    }
                                    // Each row has 13 tiles (0 to 12), each one cell wide. The
                                    // road covers two rows, e.g. y = 7 with HeightElement 50 puts
                                    // the top tiles at 350 and the bottom tiles at 400.
                                    for (int i = 0; i <= 12; i++)
                                    {
                                        // Road top tiles
                                        WorldEntity tRoadTop = new WorldEntity(this.game, "gfx/tiles/tile_road_top");
                                        tRoadTop.DimX = game.WidthElement;
                                        tRoadTop.DimY = game.HeightElement;
                                        tRoadTop.DrawOrder = 2;

                                        tRoadTop.SetPosition(new Vector2(i * tRoadTop.DimX, yPosRoad * game.HeightElement));
                                        envMgr.MyEnvElements.Add(tRoadTop);
                                    }
                                    for (int i = 0; i <= 12; i++)
                                    {
                                        // Road Bottom Tiles
                                        WorldEntity tRoadBottom = new WorldEntity(this.game, "gfx/tiles/tile_road_bottom");
                                        tRoadBottom.DimX = game.WidthElement;
                                        tRoadBottom.DimY = game.HeightElement;
                                        tRoadBottom.DrawOrder = 2;

                                        tRoadBottom.SetPosition(new Vector2(i * tRoadBottom.DimX, (yPosRoad + 1) * game.HeightElement));
                                        envMgr.MyEnvElements.Add(tRoadBottom);
                                    }
                                    // A negative type means no flow manager is registered after
                                    // this element.
                                    tempType = -1;
                                }
                                break;

                            case "border-top":
                                if (levelToLoad)
                                {
                                    int yPosTop = 0;
                                    // As with roads, only the first attribute is read and it must
                                    // be "y" to move the row off row 0.
                                    reader.MoveToNextAttribute();
                                    if (reader.Name == "y")
                                    {
                                        yPosTop = int.Parse(reader.Value);
                                    }
                                    for (int i = 0; i <= 12; i++)
                                    {
                                        WorldEntity tWaterTop = new WorldEntity(this.game, "gfx/tiles/tile_water_border_top");
                                        tWaterTop.DimX = game.WidthElement;
                                        tWaterTop.DimY = game.HeightElement;
                                        tWaterTop.DrawOrder = 2;

                                        tWaterTop.SetPosition(new Vector2(i * tWaterTop.DimX, yPosTop * game.HeightElement));
                                        envMgr.MyEnvElements.Add(tWaterTop);
                                    }
                                    tempType = -2;
                                }
                                break;

                            case "river-flow":
                                if (levelToLoad)
                                {
                                    int yPosRiver = 0;

                                    directionObject dirRiver = directionObject.left;

                                    // Unlike the other rows, every attribute is scanned, so y and
                                    // direction may come in any order; direction stays left unless
                                    // it is exactly "right".
                                    while (reader.MoveToNextAttribute())
                                    {
                                        if (reader.Name == "y")
                                        {
                                            yPosRiver = int.Parse(reader.Value);
                                        }
                                        if (reader.Name == "direction")
                                        {
                                            if (reader.Value == "right")
                                            {
                                                dirRiver = directionObject.right;
                                            }
                                        }
                                    }
                                    // Three 1000-pixel strips are placed end to end at x = -15,
                                    // 985 and 1985; EnvironmentManager moves them and sends one
                                    // back to the left once it passes its limit.
                                    for (int i = 0; i <= 2; i++)
                                    {
                                        MovableEntity tRiver = new MovableEntity(this.game, "gfx/move_river");

                                        tRiver.DimX = 1000;
                                        tRiver.DimY = game.HeightElement;
                                        tRiver.DrawOrder = 2;

                                        // The strips are dangerous and collidable, and they go
                                        // into riverFlow as well as the element list, so
                                        // UpdateStatusPlayer tests frogs against them while
                                        // LoadAllElements draws them.
                                        tRiver.IsDanger = true;
                                        tRiver.IsCollidable = true;

                                        tRiver.DirectionObj = dirRiver;

                                        tRiver.SetPosition(new Vector2((i * tRiver.DimX) - 15, yPosRiver * game.HeightElement));
                                        envMgr.MyEnvElements.Add(tRiver);
                                        envMgr.riverFlow.Add(tRiver);
                                    }
                                    tempType = -3;
                                }
                                break;

                            case "border-bottom":
                                if (levelToLoad)
                                {
                                    int yPosBot = 0;
                                    reader.MoveToNextAttribute();
                                    if (reader.Name == "y")
                                    {
                                        yPosBot = int.Parse(reader.Value);
                                    }
                                    for (int i = 0; i <= 12; i++)
                                    {
                                        WorldEntity tWaterBottom = new WorldEntity(this.game, "gfx/tiles/tile_water_border");
                                        tWaterBottom.DimX = game.WidthElement;
                                        tWaterBottom.DimY = game.HeightElement;
                                        tWaterBottom.DrawOrder = 2;

                                        tWaterBottom.SetPosition(new Vector2(i * tWaterBottom.DimX, yPosBot * game.HeightElement));
                                        envMgr.MyEnvElements.Add(tWaterBottom);
                                    }
                                    tempType = -2;
                                }
                                break;
                        }

                        // Attributes of road, trunk and nenu elements are read here rather than in
                        // their own cases; speed and delay are parsed with the current culture's
                        // number format.
                        if (levelToLoad && tempType > 0)
                        {
                            while (reader.MoveToNextAttribute())
                            {
                                switch (reader.Name)
                                {
                                    case "y":
                                        tFlowMgr.YPosition = int.Parse(reader.Value);
                                        break;

                                    case "speed":
                                        tFlowMgr.FlowSpeed = float.Parse(reader.Value);
                                        break;

                                    case "direction":
                                        if (reader.Value == "left") tFlowMgr.FlowDirection = directionObject.left;

                                        if (reader.Value == "right")
                                        {
                                            tFlowMgr.FlowDirection = directionObject.right;
                                            // Only car flows switch to a right-facing sprite;
                                            // trunks and nenus keep theirs whatever the direction.
                                            if (tempType == 1)
                                            {
                                                // Only the exact f40 path maps to its right-facing
                                                // variant; any other texture becomes the gt40
                                                // right-facing sprite.
                                                if (tFlowMgr.PathTexture == "gfx/sprites/sprite_f40")
                                                {
                                                    tFlowMgr.PathTexture = "gfx/sprites/sprite_f40_r";
                                                }
                                                else
                                                {
                                                    tFlowMgr.PathTexture = "gfx/sprites/sprite_gt40_r";
                                                }
                                            }
                                        }
                                        break;

                                    case "delay":
                                        tFlowMgr.DelayGeneration = double.Parse(reader.Value);
                                        break;
                                }
                            }
                        }
                        break;
                }
                // This check runs after every node, not only after elements, so a flow manager is
                // registered straight after the element that configured it, and tempType returns
                // to 0 so the same manager is not added twice.
                if (tempType == 1)
                {
                    eMgr.FlowMgrs.Add(tFlowMgr);
                    tempType = 0;
                }
                if (tempType == 2)
                {
                    envMgr.FlowMgrs.Add(tFlowMgr);
                    tempType = 0;
                }
            }

            Console.WriteLine("--- Game initialized from the XML ---");
            // Here we load all element, we MUST limit the number of element per level
            // Or if we change the generation of the road we will get some problems and black screens.
            // For instance, if we create 10000 roads, the projet will not have enought resources.
            envMgr.LoadAllElements();
        }

        /// <summary>
        /// Constructor for Level Manager.
        /// </summary>
        /// <param name="myGame">Game</param>
        /// <param name="myEnvMgr">Environment Manager</param>
        /// <param name="myEMgr">Entity Manager</param>
        /// <param name="myLevel">Level</param>
        public LevelManager(MainGame myGame, EnvironmentManager myEnvMgr, EntityManager myEMgr, int myLevel)
        {
            // All references are stored before ResetLevel, because reading the level uses game,
            // envMgr and eMgr.
            Game = myGame;
            Graphics = myGame.Graphics;
            Content = myGame.Content;
            SpriteBatch = myGame.SpriteBatch;
            EnvMgr = myEnvMgr;
            EMgr = myEMgr;
            LevelNumber = myLevel;

            // Loading here means that constructing a LevelManager builds level myLevel at once.
            ResetLevel();
        }






    }
}
