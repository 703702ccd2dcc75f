/*
 * Runs the game loop. Initialize builds the managers and frogs for the current player count and
 * level. Update routes each frame by gameState, and Draw clears to a green background before the
 * registered components draw themselves. While running, keyboard input is read first, then the
 * entity and environment managers spawn, move, animate, check player status and purge entities, in
 * that fixed order. Menus and the loseLife wait screen take over input in the other states, and
 * SetMenu switches the visible menu and the state together. Reset clears every component and
 * rebuilds through Initialize, so level and HideMainMenu must be set before calling it.
 */
using System;
using System.Collections.Generic;

using FroggerLike.entities;
using FroggerLike.entities.custom;
using FroggerLike.managers;
using FroggerLike.tools;
using FroggerLike.menus;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace FroggerLike
{
	public class MainGame : Game
	{

	#region Attributes

		GraphicsDeviceManager graphics;
		ContentManager content;
        SpriteBatch spriteBatch;
        private EntityManager eMgr;
        private EnvironmentManager envMgr;
        private CollisionManager colMgr;
        private LevelManager lvlMgr;
        private FPSManager fpsMgr;
        private GameLogicManager gameLogicMgr;
        private MenuManager menuMgr;

        /// <summary>
        /// Minimum milliseconds between two menu input passes, measured from stepMenu.
        /// </summary>
        private const int delayKeyboard = 150; //Delay for checking input
        /// <summary>
        /// Minimum milliseconds between two movement passes for one frog, measured from that frog's
        /// entry in lastSteps.
        /// </summary>
        private const int delayStep = 150;
        private const int nbMaxPlayers = 2;

        /// <summary>
        /// The screen is treated as a grid of these cells: the back buffer height is 14 of them,
        /// and frog start cells are computed from both sizes.
        /// </summary>
        private const int heightElement = 50; // dimension of generated images
        private const int widthElement = 75; // dimension of generated images

        private Boolean hideMainMenu;

        /// <summary>
        /// First key seen pressed by the menu handler; it stays set after release until another key
        /// is pressed.
        /// </summary>
        Keys lastKey;
        /// <summary>
        /// Set once lastKey has been acted on, so a remembered key is not applied again; any frame
        /// with a key down clears it.
        /// </summary>
        private Boolean menuSelected;

        /// <summary>
        /// Per-player game time in ms of the last movement pass. Initialize adds one entry for one
        /// player and two otherwise, so index 1 exists only in the two-player case.
        /// </summary>
        private List<double?> lastSteps;
        /// <summary>
        /// Direction requested by player 1 since the last movement pass, with null meaning nothing
        /// is pending; lastDir2 does the same for player 2.
        /// </summary>
        directionObject? lastDir;
        directionObject? lastDir2;

        /// <summary>
        /// Flips on each pass that has input, so only every other such pass acts; stepMade is
        /// shared by player 1 movement and the menu handler.
        /// </summary>
        private Boolean stepMade;
        private Boolean stepMade2;

        /// <summary>
        /// Dead-frog sprites that UpdateInputKeyboardWait hides again when play resumes.
        /// </summary>
        private List<WorldEntity> deadFrog;

        /// <summary>
        /// Game time in ms of the last menu input pass.
        /// </summary>
        private Double stepMenu = 1;

        private int nbPlayers;

        private int level = 1;

        /// <summary>
        /// Selects which branch Update takes; SetMenu assigns it from a menuType by numeric value.
        /// </summary>
        private gameState gameState;

	#endregion

    #region Properties

		public GraphicsDeviceManager Graphics {
			get { return graphics; }
		    set { graphics = value; }
		}

		public ContentManager Content {
			get { return content; }
			set { content = value; }
		}

        public SpriteBatch SpriteBatch {
			get { return spriteBatch; }
            set { spriteBatch = value; }
		}

		public int HeightElement {
			get { return heightElement; }
		}

		public int WidthElement {
			get { return widthElement; }
		}

        public gameState GameState
        {
            get { return this.gameState; }
            set { this.gameState = value; }
        }

        public int NbPlayers
        {
            get { return nbPlayers; }
            set { nbPlayers = value; }
        }

        public Boolean HideMainMenu
        {
            get { return hideMainMenu; }
            set { hideMainMenu = value; }
        }

        public GameLogicManager GameLogicMgr
        {
            get { return gameLogicMgr; }
            set { gameLogicMgr = value; }
        }

        public LevelManager LvlMgr
        {
            get { return lvlMgr; }
            set { lvlMgr = value; }
        }

        public CollisionManager ColMgr
        {
            get { return colMgr; }
            set { colMgr = value; }
        }

        public EnvironmentManager EnvMgr
        {
            get { return envMgr; }
            set { envMgr = value; }
        }

        public MenuManager MenuMgr
        {
            get { return menuMgr; }
            set { menuMgr = value; }
        }

        public List<WorldEntity> DeadFrog
        {
            get { return deadFrog; }
            set { deadFrog = value; }
        }

        public int Level
        {
            get { return level; }
            set { level = value; }
        }
    #endregion

	#region Constructors

		public MainGame()
		{
			graphics = new GraphicsDeviceManager(this);
            content = new ContentManager(Services);
            // With a variable time step, Update runs once per frame, and all input pacing comes
            // from comparing TotalGameTime against the delays above.
            this.IsFixedTimeStep = false;
			Window.Title = "FroggerLike - Alex Sample";
			Graphics.PreferredBackBufferWidth = 933;
			// 14 rows of 50 px give a 700 px height.
			Graphics.PreferredBackBufferHeight = (14 * HeightElement); //700px, due to mouvements
		}

	#endregion

	#region Loading

		/// <summary>
		/// Called by the framework at startup and again by Reset. LevelManager needs envMgr and
		/// eMgr, so it is built after them, and the single CollisionManager is then shared by
		/// assigning it into both managers.
		/// </summary>
		protected override void Initialize()
		{
            lastSteps = new List<double?>();
            deadFrog = new List<WorldEntity>();

            spriteBatch = new SpriteBatch(graphics.GraphicsDevice);

            // The dead-frog sprite starts hidden and is registered as a component so the framework
            // updates and draws it.
            WorldEntity deadFrogTmp = new WorldEntity(this, "gfx/sprites/sprite_frog_dead");
            deadFrogTmp.Visible = false;
            deadFrog.Add(deadFrogTmp);
            Components.Add(deadFrogTmp);
            deadFrog.Add(deadFrogTmp);

            envMgr = new EnvironmentManager(this);
            envMgr.GenerateEnvElements();
            eMgr = new EntityManager(this);
            // Start cell example: 700 / 50 - 1 = 13, the last of the 14 rows; 933 / 2 = 466 and
            // 466 / 75 = 6 by integer division. One player starts at column 6, two players at 4
            // and 8, with ids 1 and 2.
            if (nbPlayers == 1)
            {
                eMgr.GenerateFrog(Graphics.PreferredBackBufferHeight / HeightElement - 1, Graphics.PreferredBackBufferWidth / 2 / WidthElement, 1);
                lastSteps.Add(0);
            }
            else
            {
                eMgr.GenerateFrog(Graphics.PreferredBackBufferHeight / HeightElement - 1, Graphics.PreferredBackBufferWidth / 2 / WidthElement - 2, 1);
                lastSteps.Add(0);
                eMgr.GenerateFrog(Graphics.PreferredBackBufferHeight / HeightElement - 1, Graphics.PreferredBackBufferWidth / 2 / WidthElement + 2, 2);
                lastSteps.Add(1);
            }
			fpsMgr = new FPSManager(this, Graphics.GraphicsDevice);
            fpsMgr.DrawOrder = 100;
            Components.Add(fpsMgr);
            colMgr = new CollisionManager(this);
            // MenuManager receives hideMainMenu here, before the flag is set back to false below,
            // so a value set by the F-key shortcuts reaches the rebuilt menus only through this
            // call.
            menuMgr = new MenuManager(this, hideMainMenu);
            lvlMgr = new LevelManager(this, envMgr, eMgr, level);
            eMgr.ColMgr = colMgr;
            envMgr.ColMgr = colMgr;
            // The GameLogicManager always gets nbMaxPlayers here, whatever nbPlayers is.
            gameLogicMgr = new GameLogicManager(this, nbMaxPlayers);
            Components.Add(gameLogicMgr);
            hideMainMenu = false;
            // The base call initializes the components registered above.
            base.Initialize();
		}

        protected override void UnloadContent()
        {
            content.Unload();
        }
    #endregion

    #region Game Process

		protected override void Update(GameTime gameTime)
		{
			// The Back button on the first gamepad quits from any state.
			if (GamePad.GetState(PlayerIndex.One).Buttons.Back == ButtonState.Pressed)
				this.Exit();

            switch (this.gameState)
            {
                // Steps run in order: input, spawning, movement and animation, then status checks
                // on this frame's positions, and purging last.
                case gameState.running:
                    UpdateInputs(gameTime);
                    eMgr.GenerateAllTimed(gameTime);
                    envMgr.GenerateAllTimed(gameTime);
                    eMgr.MoveAll(gameTime);
                    envMgr.MoveAll(gameTime);
                    envMgr.AnimateAll(gameTime);
                    UpdatePlayerStatus(0);
                    eMgr.ClearEntities();
                    envMgr.ClearEntities();
                    break;
                // After a lost life, only Enter is watched until play resumes.
                case gameState.loseLife:
                    UpdateInputKeyboardWait(gameTime);
                    break;
                default:
                    UpdateInputKeyboardMenu(gameTime);
                    break;
            }
			
			base.Update(gameTime);
		}

		protected override void Draw(GameTime gameTime)
		{
            Color backgroundColor = new Color(65, 136, 58, 1);
			graphics.GraphicsDevice.Clear(backgroundColor);
			base.Draw(gameTime);
		}
	#endregion

        #region User Input
        /// <summary>
        /// Dispatches on state; Update calls it only while running, so the in-game branch is the
        /// one taken there.
        /// </summary>
        protected void UpdateInputs(GameTime gameTime)
        {
            switch (this.gameState)
            {
                case gameState.running:
                    UpdateInputKeyboardInGame(gameTime);
                    break;
                default:
                    UpdateInputKeyboardMenu(gameTime);
                    break;
            }
        }

        /// <summary>
        /// Enter returns to running and hides the dead-frog sprites.
        /// </summary>
        protected void UpdateInputKeyboardWait(GameTime gameTime)
        {
            if (Keyboard.GetState().IsKeyDown(Keys.Enter))
            {
                this.gameState = gameState.running;
                deadFrog[0].Visible = false;
                deadFrog[1].Visible = false;
            }
        }

        /// <summary>
        /// Runs the menu keys at most once per delayKeyboard window, acting on the last key seen
        /// rather than on the key held at that moment.
        /// </summary>
        protected void UpdateInputKeyboardMenu(GameTime gameTime)
        {
            Double timerKeyboard = gameTime.TotalGameTime.TotalMilliseconds;

            Keys[] tmpKeys = Keyboard.GetState().GetPressedKeys();
            if (tmpKeys.Length != 0)
            {
                lastKey = tmpKeys[0];
                menuSelected = false;
            }

            // Example: with stepMenu at 1000, the next pass happens at 1150 or later. stepMenu is
            // refreshed at the end of every pass, even when nothing was done.
            if (stepMenu + delayKeyboard <= timerKeyboard)
            {
                if (Keyboard.GetState().IsKeyDown(Keys.Escape))
                {
                    SetMenu(menuType.exitMenu);
                }

                if (!menuSelected)
                {
                    // Trace: a key press clears menuSelected; with stepMade false, the next pass
                    // acts and sets both flags. After another press, the following pass only
                    // clears stepMade, so acting passes alternate with passes that do nothing.
                    if (stepMade == false)
                    {
                        menuSelected = true;
                        if (lastKey == Keys.Down)
                        {
                            menuMgr.SelectDown(this.gameState);
                        }
                        if (lastKey == Keys.Up)
                        {
                            menuMgr.SelectUp(this.gameState);
                        }
                        // All menus are hidden before ValidateSelect, because option handlers such
                        // as SetMenu display the next menu themselves.
                        if ((lastKey == Keys.Enter) && (this.gameState != gameState.running))
                        {
                            foreach (MainMenu tmpMenu in menuMgr.Menus)
                            {
                                menuMgr.HideMenu(tmpMenu, this.gameState);
                            }
                            menuMgr.ValidateSelect(this.gameState);
                        }
                        stepMade = true;
                    }
                    else
                    {
                        stepMade = false;
                    }
                }
                stepMenu = timerKeyboard;
            }
        }

        /// <summary>
        /// Gathers directions every frame but moves each frog at most once per delayStep window; it
        /// also handles pause, the level shortcuts and Escape.
        /// </summary>
        protected void UpdateInputKeyboardInGame(GameTime gameTime)
        {
            double timerKeyboard = gameTime.TotalGameTime.TotalMilliseconds;

            // Later checks overwrite earlier ones, so with several arrows held, Right beats Left,
            // Left beats Down and Down beats Up.
            if (Keyboard.GetState().IsKeyDown(Keys.Up))
                lastDir = directionObject.top;
            if (Keyboard.GetState().IsKeyDown(Keys.Down))
                lastDir = directionObject.bottom;
            if (Keyboard.GetState().IsKeyDown(Keys.Left))
                lastDir = directionObject.left;
            if (Keyboard.GetState().IsKeyDown(Keys.Right))
                lastDir = directionObject.right;

            // Example: with lastSteps[0] at 900, a move can happen only at 1050 ms or later.
            if (lastSteps[0] + delayStep <= timerKeyboard)
            {
                if (lastDir != null)
                {
                    if (stepMade == false)
                    {
                        stepMade = true;
                        eMgr.MovePlayer(0, lastDir.Value);
                    }
                    else
                        stepMade = false;
                    // The pending direction and the timestamp are reset only when a direction was
                    // pending; otherwise the window stays open and the next frame tries again.
                    lastDir = null;
                    lastSteps[0] = timerKeyboard;
                }
                if (Keyboard.GetState().IsKeyDown(Keys.Space) && this.gameState == gameState.running)
                {
                    this.gameState = gameState.pauseMenu;
                    menuMgr.DisplayMenu(menuType.pauseMenu);
                }
                if (Keyboard.GetState().IsKeyDown(Keys.Enter) && this.gameState == gameState.pauseMenu)
                {
                    this.gameState = gameState.running;
                }
            }

            // Player 2 mirrors player 1 with Z, S, Q and D and its own flag and timestamp, using
            // lastSteps[1], which exists only for two players.
            if (nbPlayers == 2)
            {
                if (Keyboard.GetState().IsKeyDown(Keys.Z))
                    lastDir2 = directionObject.top;
                if (Keyboard.GetState().IsKeyDown(Keys.S))
                    lastDir2 = directionObject.bottom;
                if (Keyboard.GetState().IsKeyDown(Keys.Q))
                    lastDir2 = directionObject.left;
                if (Keyboard.GetState().IsKeyDown(Keys.D))
                    lastDir2 = directionObject.right;

                if (lastSteps[1] + delayStep <= timerKeyboard)
                {
                    if (lastDir2 != null)
                    {
                        if (stepMade2 == false)
                        {
                            stepMade2 = true;
                            eMgr.MovePlayer(1, lastDir2.Value);
                        }
                        else
                            stepMade2 = false;
                        lastDir2 = null;
                        lastSteps[1] = timerKeyboard;
                    }
                    if (Keyboard.GetState().IsKeyDown(Keys.Space) && this.gameState == gameState.running)
                    {
                        this.gameState = gameState.pauseMenu;
                        menuMgr.DisplayMenu(menuType.pauseMenu);
                    }
                    if (Keyboard.GetState().IsKeyDown(Keys.Enter) && this.gameState == gameState.pauseMenu)
                    {
                        this.gameState = gameState.running;
                    }
                }
            }
            // F1 to F5 jump to that level. HideMainMenu is set first so the MenuManager rebuilt by
            // Reset receives it.
            if (Keyboard.GetState().IsKeyDown(Keys.F1))
            {
                HideMainMenu = true;
                level = 1;
                Reset();
            }
            if (Keyboard.GetState().IsKeyDown(Keys.F2))
            {
                HideMainMenu = true;
                level = 2;
                Reset();
            }
            if (Keyboard.GetState().IsKeyDown(Keys.F3))
            {
                HideMainMenu = true;
                level = 3;
                Reset();
            }
            if (Keyboard.GetState().IsKeyDown(Keys.F4))
            {
                HideMainMenu = true;
                level = 4;
                Reset();
            }
            if (Keyboard.GetState().IsKeyDown(Keys.F5))
            {
                HideMainMenu = true;
                level = 5;
                Reset();
            }
            // stepMenu is set to now, so the menu handler waits a full delay before reading keys
            // and does not treat the same Escape press as a request for the exit menu.
            if (Keyboard.GetState().IsKeyDown(Keys.Escape))
            {
                this.gameState = gameState.pauseMenu;
                stepMenu = gameTime.TotalGameTime.TotalMilliseconds;
                SetMenu(menuType.pauseMenu);
            }
        }

        /// <summary>
        /// For each frog index in turn, the entity manager updates that player's status, and then
        /// the environment manager checks it against the full frog list.
        /// </summary>
        public void UpdatePlayerStatus(int playerStatus)
        {
            int i = 0;
            foreach (Frog tmpFrog in eMgr.MyFrogs)
            {
                eMgr.UpdateStatusPlayer(i);
                envMgr.UpdateStatusPlayer(i, eMgr.MyFrogs);
                i++;
            }
        }

        #endregion
        #region Menu Managing function...

        /// <summary>
        /// Menus are hidden under the current state, then the new one is shown. The cast keeps the
        /// underlying number, so each menuType becomes the gameState with the same value. SelectUp
        /// then runs against that new state.
        /// </summary>
        public void SetMenu(menuType myMenuType)
        {
            
            foreach (MainMenu tmpMenu in menuMgr.Menus)
            {
                menuMgr.HideMenu(tmpMenu, this.gameState);
            }
            menuMgr.DisplayMenu(myMenuType);
            this.gameState = (gameState)myMenuType;
            menuMgr.SelectUp(this.gameState);
        }

        /// <summary>
        /// Clearing Components first keeps Initialize from registering a second copy of every
        /// manager and sprite.
        /// </summary>
        public void Reset()
        {
            this.lastSteps.Clear();
            this.Components.Clear();
            this.Initialize();
        }
        #endregion
    }
}
