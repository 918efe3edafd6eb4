/*
 * Runs the game: it loads the shared content, builds every menu and panel once, and then each
 * frame reads the gamepad, runs the screen named by screenState, keeps the music going and draws
 * that screen. Menus change screenState and exampleSelection through ref parameters, and
 * UpdateScreen checks for those changes right after HandleInput so a transition acts in the same
 * frame. Entering the sandbox, a level or a saved scene always goes through ClearScene first;
 * after that, Examples.Load, Levels.Load or LoadScene fill gameObjects, gameJoints and gameSprings
 * and the global physics simulator. In both the sandbox and levels, tools and menus raise flags,
 * HandleFlags applies them, and then UpdateSimulation steps the physics. Poses are stored when
 * play starts and put back on restart.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Physics_Playground
{
    /// <summary>
    /// Creates everything and runs the current screen. UpdateScreen holds the screens' logic and
    /// works on input already read into currInput and prevInput.
    /// </summary>
    public class Game1 : Game
    {
        GraphicsDeviceManager graphics;
        SpriteBatch spriteBatch;

        /// <summary>
        /// Every object in the scene, in order. The select tools keep indices into this list, so
        /// any removal resets their selection first.
        /// </summary>
        public List<GameObject> gameObjects = new List<GameObject>();
        /// <summary>
        /// The current level's own objects. The player cannot erase them (see ObjectIsRemovable),
        /// and UpdateLevel treats entry 0 as the object that must reach the goal.
        /// </summary>
        public List<GameObject> levelObjects = new List<GameObject>();
        /// <summary>
        /// Each joint and spring points at bodies of objects in gameObjects; HandleFlags drops any
        /// whose body has left that list.
        /// </summary>
        public List<GameJoint> gameJoints = new List<GameJoint>();
        public List<GameSpring> gameSprings = new List<GameSpring>();

        /// <summary>
        /// Menus change this through ref parameters; the value Exit ends the game at the end of
        /// Update.
        /// </summary>
        public ScreenState screenState = ScreenState.Opening;
        /// <summary>
        /// Pause means stopped and Play means stepping. Restart is acted on by UpdateSimulation,
        /// and in levels by UpdateLevel.
        /// </summary>
        public SimulationState simState = SimulationState.Pause;
        /// <summary>
        /// Example, slot or level index that the menus hand back through their ref parameter.
        /// </summary>
        public int exampleSelection = 0;

        /// <summary>
        /// Update copies the old currInput into prevInput before it reads the pad, so Pressed sees
        /// each press in exactly one frame.
        /// </summary>
        public GamePadState currInput;
        public GamePadState prevInput;

        // Menus
        public OpeningMenu openingMenu;
        public MainMenu mainMenu;
        public PlayMenu playMenu;
        public OptionsMenu optionsMenu;
        public HelpMenu helpMenu;
        public ExamplesMenu examplesMenu;
        public LoadMenu loadMenu;
        public SaveMenu saveMenu;
        public PauseMenu pauseMenu;
        public SandboxHelpMenu sandboxHelpMenu;
        public LevelMenu levelMenu;
        public LevelPauseMenu levelPauseMenu;

        // Sandbox and level panels
        public ToolMenu toolMenu;
        public ToolMenuLevel toolMenuLevel;
        public ControlMenu controlMenu;
        public NoneTool noneTool;
        public GameObjectMenu gameObjectMenu;
        public GameJointMenu gameJointMenu;
        public GameSpringMenu gameSpringMenu;
        public Background background;

        /// <summary>
        /// Objects whose pose was stored when play started; null until then and after a restart.
        /// </summary>
        List<GameObject> posedObjects;
        /// <summary>
        /// The cue that is playing now, or null while music is off.
        /// </summary>
        Cue music;

        public Game1()
        {
            graphics = new GraphicsDeviceManager(this);
            // Draw places its text at fixed pixel positions, such as (520, 300), inside this 1280
            // by 720 back buffer.
            graphics.PreferredBackBufferWidth = 1280;
            graphics.PreferredBackBufferHeight = 720;
            Content.RootDirectory = "Content";
        }

        #region LoadContent
        protected override void LoadContent()
        {
            spriteBatch = new SpriteBatch(GraphicsDevice);

            // Y grows downward on screen, so a gravity of (0, 600) pulls bodies down. StartLevel
            // sets the same gravity again.
            Global.PhysicsSimulator = new PhysicsSimulator(new Vector2(0, 600));
            // With zero gravity, the menu hit boxes made in this simulator feel no pull.
            Global.MenuSimulator = new PhysicsSimulator(Vector2.Zero);

            Global.LineBrush = new LineBrush(2, Color.Black);
            Global.LineBrush.Load(GraphicsDevice);
            // A 1 by 1 white texture that can be stretched and tinted to draw solid areas.
            Global.pixelTexture = new Texture2D(GraphicsDevice, 1, 1);
            Global.pixelTexture.SetData(new[] { Color.White });

            // Fonts
            Global.ArialFont = Content.Load<SpriteFont>("ArialFont");
            Global.MenuFont = Content.Load<SpriteFont>("MenuFont");
            Global.PauseFont = Content.Load<SpriteFont>("PauseFont");

            // Textures
            Global.AllLevelsTexture = Content.Load<Texture2D>("AllLevelsTexture");
            Global.lockTexture = Content.Load<Texture2D>("lockTexture");
            Global.helpMenuTexture1 = Content.Load<Texture2D>("helpMenuTexture1");
            Global.helpMenuTexture2 = Content.Load<Texture2D>("helpMenuTexture2");
            Global.helpMenuTexture3 = Content.Load<Texture2D>("helpMenuTexture3");
            Global.cloud1Texture = Content.Load<Texture2D>("cloud1Texture");
            Global.cloud2Texture = Content.Load<Texture2D>("cloud2Texture");
            Global.cloud3Texture = Content.Load<Texture2D>("cloud3Texture");
            Global.cloud4Texture = Content.Load<Texture2D>("cloud4Texture");
            Global.springEndTexture = Content.Load<Texture2D>("springEndTexture");
            Global.backgroundTexture = Content.Load<Texture2D>("backgroundTexture");
            Global.StarTexture = Content.Load<Texture2D>("StarTexture");
            Global.ThirtyEightCircle = Content.Load<Texture2D>("ThirtyEightCircle");
            Global.NinetyCircle = Content.Load<Texture2D>("NinetyCircle");
            Global.leftUITexture = Content.Load<Texture2D>("leftUITexture");
            Global.fillerTexture = Content.Load<Texture2D>("fillerTexture");
            Global.ControlMenuTexture = Content.Load<Texture2D>("ControlMenuTexture");
            Global.MenuItemsTexture = Content.Load<Texture2D>("MenuItemsTexture");
            Global.DirectionTexture = Content.Load<Texture2D>("DirectionTexture");
            Global.SquareTexture = Content.Load<Texture2D>("SquareTexture");
            Cursor.Texture = Content.Load<Texture2D>("CursorTexture");

            // Sound
            Global.audioEngine = new AudioEngine("Content/Audio/Audio.xgs");
            Global.waveBank = new WaveBank(Global.audioEngine, "Content/Audio/Wave Bank.xwb");
            Global.soundBank = new SoundBank(Global.audioEngine, "Content/Audio/Sound Bank.xsb");

            Global.DeviceManager = new StorageDeviceManager(Global.playerIndex);

            // Menus read the fonts and textures above, and several make hit boxes in MenuSimulator.
            openingMenu = new OpeningMenu();
            mainMenu = new MainMenu();
            playMenu = new PlayMenu();
            optionsMenu = new OptionsMenu();
            helpMenu = new HelpMenu();
            examplesMenu = new ExamplesMenu();
            loadMenu = new LoadMenu();
            saveMenu = new SaveMenu();
            pauseMenu = new PauseMenu();
            sandboxHelpMenu = new SandboxHelpMenu();
            levelMenu = new LevelMenu();
            levelPauseMenu = new LevelPauseMenu();

            toolMenu = new ToolMenu(this);
            toolMenuLevel = new ToolMenuLevel(this);
            controlMenu = new ControlMenu();
            noneTool = new NoneTool();
            gameObjectMenu = new GameObjectMenu();
            gameJointMenu = new GameJointMenu();
            gameSpringMenu = new GameSpringMenu();
            background = new Background();
        }
        #endregion

        #region Update
        protected override void Update(GameTime gameTime)
        {
            // The order matters. If the pad were read before this copy, prevInput and currInput
            // would be the same state and no press would ever be seen.
            prevInput = currInput;
            currInput = GamePad.GetState(Global.playerIndex);

            UpdateScreen((float)gameTime.ElapsedGameTime.TotalSeconds, gameTime);

            // Checked after UpdateScreen, so choosing Exit in a menu closes the game in the same
            // frame.
            if (screenState == ScreenState.Exit)
                Exit();

            // A stopped cue cannot play again, so a new one is fetched each time the music starts.
            if (Global.MusicOn && (music == null || music.IsStopped))
            {
                music = Global.soundBank.GetCue("music");
                music.Play();
            }
            else if (!Global.MusicOn && music != null)
            {
                // Dropping the cue means that turning the music back on fetches a fresh cue in the
                // branch above.
                music.Stop(AudioStopOptions.Immediate);
                music = null;
            }
            // The XACT audio engine needs this call every frame for its cues to keep playing.
            Global.audioEngine.Update();

            base.Update(gameTime);
        }

        /// <summary>
        /// Runs the current screen for one frame with currInput and prevInput.
        /// </summary>
        public void UpdateScreen(float dt, GameTime gameTime)
        {
            // Most menu screens call HandleInput and then Update; the checks after them catch the
            // screen change that this frame's input caused.
            switch (screenState)
            {
                case ScreenState.Opening:
                    openingMenu.Update(ref screenState);
                    break;
                case ScreenState.MainMenu:
                    mainMenu.HandleInput(currInput, prevInput, ref screenState, ref exampleSelection);
                    mainMenu.Update(gameTime);
                    break;
                case ScreenState.PlayMenu:
                    playMenu.HandleInput(currInput, prevInput, ref screenState, ref exampleSelection);
                    playMenu.Update(gameTime);
                    break;
                case ScreenState.Options:
                    optionsMenu.HandleInput(currInput, prevInput, ref screenState, ref exampleSelection);
                    optionsMenu.Update(gameTime);
                    break;
                case ScreenState.Help:
                    helpMenu.HandleInput(currInput, prevInput, ref screenState);
                    break;
                case ScreenState.Examples:
                    examplesMenu.HandleInput(currInput, prevInput, ref screenState, ref exampleSelection);
                    examplesMenu.Update(gameTime);
                    // The examples menu hands back an example id in exampleSelection.
                    // Examples.Load always builds the ground and then the scene for ids 1 to 6, so
                    // any other id gives only the ground.
                    if (screenState == ScreenState.Sandbox)
                    {
                        ClearScene();
                        Camera.Reset();
                        Examples.Load(this, exampleSelection);
                    }
                    break;
                case ScreenState.Load:
                    loadMenu.HandleInput(currInput, prevInput, ref screenState, ref exampleSelection);
                    loadMenu.Update(gameTime);
                    // NoEntry hands back 0, a slot entry its slot number.
                    if (screenState == ScreenState.Sandbox)
                    {
                        ClearScene();
                        Camera.Reset();
                        // LoadScene clears the scene again itself. The clear above is what leaves
                        // an empty sandbox when the selection is 0 and nothing is loaded.
                        if (exampleSelection > 0)
                            LoadScene(exampleSelection);
                    }
                    break;
                case ScreenState.Sandbox:
                    UpdateSandbox(dt);
                    break;
                case ScreenState.Pause:
                    pauseMenu.HandleInput(currInput, prevInput, ref screenState, ref exampleSelection);
                    pauseMenu.Update(gameTime);
                    // Only going back to the main menu throws the scene away; returning to the
                    // sandbox keeps it as it was.
                    if (screenState == ScreenState.MainMenu)
                        ClearScene();
                    break;
                case ScreenState.Save:
                    // Only a slot entry hands a number back; No and B leave it at 0.
                    exampleSelection = 0;
                    saveMenu.HandleInput(currInput, prevInput, ref screenState, ref exampleSelection);
                    saveMenu.Update(gameTime);
                    // Saving happens in the very frame a slot is picked, because the reset above
                    // puts the value back to 0 on every later frame.
                    if (exampleSelection > 0)
                        SaveScene(exampleSelection);
                    break;
                case ScreenState.SandboxHelp:
                case ScreenState.LevelHelp:
                    sandboxHelpMenu.HandleInput(currInput, prevInput, ref screenState);
                    break;
                case ScreenState.LevelSelection:
                    levelMenu.HandleInput(currInput, prevInput, ref screenState, ref exampleSelection);
                    levelMenu.Update(gameTime);
                    if (screenState == ScreenState.LevelPlay)
                    {
                        // Each level opens on the rectangle, so no tool locked in it carries over.
                        toolMenuLevel.toolType = ToolType.Rectangle;
                        // The level menu's selection counts from 0 and levels count from 1, so
                        // selection 0 starts level 1.
                        StartLevel(exampleSelection + 1);
                    }
                    break;
                case ScreenState.LevelPlay:
                    UpdateLevel(dt);
                    break;
                case ScreenState.LevelPause:
                    levelPauseMenu.HandleInput(currInput, prevInput, ref screenState, ref exampleSelection);
                    levelPauseMenu.Update(gameTime);
                    // Leaving a level for level selection empties the scene; going back into play
                    // keeps it.
                    if (screenState == ScreenState.LevelSelection)
                        ClearScene();
                    break;
                case ScreenState.FinishedLevel:
                    // The finished screen waits only for A. Until then, the level stays drawn
                    // under the message.
                    if (Pressed(Buttons.A))
                    {
                        ClearScene();
                        screenState = ScreenState.LevelSelection;
                    }
                    break;
            }
        }

        /// <summary>
        /// True only in the frame the button goes from up to down, so holding a button counts as
        /// one press.
        /// </summary>
        bool Pressed(Buttons button)
        {
            return currInput.IsButtonDown(button) && prevInput.IsButtonUp(button);
        }

        private void UpdateSandbox(float dt)
        {
            // Returning here skips the tools and the physics step, so the sandbox stays frozen
            // while the pause menu shows.
            if (Pressed(Buttons.Start))
            {
                pauseMenu.Reset();
                screenState = ScreenState.Pause;
                return;
            }

            background.Update(dt);
            toolMenu.HandleInput(currInput, prevInput);
            // GetTool maps the tool panel's current type to one tool instance, and that tool alone
            // gets this frame's input.
            GetTool(toolMenu.toolType).HandleInput(this, currInput, prevInput, dt);

            // The select tools' selection is edited in its menu.
            gameObjectMenu.display = toolMenu.toolType == ToolType.SelectObject && toolMenu.selectObjectTool.selectionIndex != -1;
            gameJointMenu.display = toolMenu.toolType == ToolType.SelectJoint && toolMenu.selectJointTool.selectionIndex != -1;
            gameSpringMenu.display = toolMenu.toolType == ToolType.SelectSpring && toolMenu.selectSpringTool.selectionIndex != -1;
            // The selection index goes straight into the list. This is sound only because every
            // removal resets the select tools before the list shrinks.
            if (gameObjectMenu.display)
                gameObjectMenu.HandleInput(currInput, prevInput, gameObjects[toolMenu.selectObjectTool.selectionIndex]);
            if (gameJointMenu.display)
                gameJointMenu.HandleInput(currInput, prevInput, gameJoints[toolMenu.selectJointTool.selectionIndex]);
            if (gameSpringMenu.display)
                gameSpringMenu.HandleInput(currInput, prevInput, gameSprings[toolMenu.selectSpringTool.selectionIndex]);

            // Flags are handled after the tools and menus, so a copy, pin or removal raised this
            // frame is in place before the physics step.
            HandleFlags();
            UpdateSimulation(dt);
        }

        /// <summary>
        /// Acts on the flags that the menus raise on objects, joints and springs.
        /// </summary>
        private void HandleFlags()
        {
            // The loop walks by index because copies are added to the end and removals happen
            // during the loop. Copies added this way come up later in the same pass.
            for (int i = 0; i < gameObjects.Count; i++)
            {
                GameObject gameObject = gameObjects[i];

                if (gameObject.copy)
                {
                    // GetCopy loads the copy's content itself.
                    gameObject.copy = false;
                    gameObjects.Add(gameObject.GetCopy(GraphicsDevice));
                }

                if (gameObject.addCenterJoint)
                {
                    gameObject.addCenterJoint = false;
                    // Anchors given to GameFixedJoint are offsets from Body.Position, so
                    // Vector2.Zero fixes the body at its own position.
                    gameJoints.Add(new GameFixedJoint(gameObject.Body, Vector2.Zero));
                }

                // Geom is taken out of the simulator before Body, and the i-- makes the next
                // object, now moved down into slot i, still get checked.
                if (gameObject.remove)
                {
                    // Selections index the list, so they are cleared before it changes.
                    toolMenu.ResetPens();
                    Global.PhysicsSimulator.Remove(gameObject.Geom);
                    Global.PhysicsSimulator.Remove(gameObject.Body);
                    gameObjects.RemoveAt(i);
                    i--;
                }
            }

            // Joints and springs go with their objects, whether a flag or the erase tool took them.
            foreach (GameJoint gameJoint in gameJoints)
                if (!HasBody(gameJoint.Body1) || (gameJoint.Body2 != null && !HasBody(gameJoint.Body2)))
                    gameJoint.Remove();
            foreach (GameSpring gameSpring in gameSprings)
                if (!HasBody(gameSpring.linearSpring.Body1) || !HasBody(gameSpring.linearSpring.Body2))
                    gameSpring.Remove();

            // The select tool is reset before the list shrinks, so its index never points at a
            // moved entry.
            if (gameJoints.Exists(j => j.remove))
            {
                toolMenu.selectJointTool.Reset(this);
                gameJoints.RemoveAll(j => j.remove);
            }
            if (gameSprings.Exists(s => s.remove))
            {
                toolMenu.selectSpringTool.Reset(this);
                gameSprings.RemoveAll(s => s.remove);
            }
        }

        /// <summary>
        /// A linear search. For each joint and spring it scans every object, every frame.
        /// </summary>
        private bool HasBody(Body body)
        {
            return gameObjects.Exists(o => o.Body == body);
        }

        /// <summary>
        /// ControlMenu's play, pause and restart. Poses are stored when play starts from a stop and
        /// put back on restart; objects made since keep their place.
        /// </summary>
        private void UpdateSimulation(float dt)
        {
            // The control panel may switch simState through ref in this call, and the code below
            // acts on the new value in the same frame.
            controlMenu.HandleInput(currInput, prevInput, ref simState);

            // A null posedObjects means no poses are stored. Poses are stored only on the first
            // Play frame after a stop, so pausing and playing again keeps the first stored poses.
            if (simState == SimulationState.Play && posedObjects == null)
            {
                posedObjects = new List<GameObject>(gameObjects);
                foreach (GameObject gameObject in gameObjects)
                    gameObject.SetInfo();
            }
            else if (simState == SimulationState.Restart && posedObjects != null)
                ResetPoses();

            // Each object's motor update runs before the step. Neither runs in Pause or Restart.
            if (simState == SimulationState.Play)
            {
                foreach (GameObject gameObject in gameObjects)
                    gameObject.UpdateMotor();
                Global.PhysicsSimulator.Update(dt);
            }
        }

        private void ResetPoses()
        {
            // Objects erased since play started fail the Contains check and are skipped. Objects
            // made since play started are not in the stored list, so they keep their place.
            foreach (GameObject gameObject in posedObjects)
                if (gameObjects.Contains(gameObject))
                    gameObject.Reset();
            // Clearing the list means the next Play stores fresh poses.
            posedObjects = null;
        }

        private Tool GetTool(ToolType toolType)
        {
            switch (toolType)
            {
                case ToolType.SelectObject: return toolMenu.selectObjectTool;
                case ToolType.SelectJoint: return toolMenu.selectJointTool;
                case ToolType.SelectSpring: return toolMenu.selectSpringTool;
                case ToolType.Drag: return toolMenu.dragTool;
                case ToolType.Rotate: return toolMenu.rotateTool;
                case ToolType.Circle: return toolMenu.circlePen;
                case ToolType.Rectangle: return toolMenu.rectPen;
                case ToolType.Polygon: return toolMenu.polyPen;
                case ToolType.Hinge: return toolMenu.hingePen;
                case ToolType.Joint: return toolMenu.jointPen;
                // Any type not listed above, Erase included, falls to the spring pen.
                default: return toolMenu.springPen;
            }
        }

        private Tool GetLevelTool(ToolType toolType)
        {
            switch (toolType)
            {
                case ToolType.Drag: return toolMenuLevel.dragTool;
                case ToolType.Rotate: return toolMenuLevel.rotateTool;
                case ToolType.Erase: return toolMenuLevel.eraseTool;
                case ToolType.Circle: return toolMenuLevel.circlePen;
                case ToolType.Polygon: return toolMenuLevel.polyPen;
                case ToolType.Hinge: return toolMenuLevel.hingePen;
                case ToolType.Joint: return toolMenuLevel.jointPen;
                // Levels have no select or spring tools, and the rectangle pen is the default.
                // This matches the Rectangle type set when a level opens.
                default: return toolMenuLevel.rectPen;
            }
        }
        #endregion

        #region Levels
        private void StartLevel(int level)
        {
            // CurrentLevel is set before ClearScene and Load, so the restart in UpdateLevel can
            // rebuild the same level.
            Global.CurrentLevel = level;
            ClearScene();
            Camera.Reset();
            Global.PhysicsSimulator.Gravity = new Vector2(0, 600);
            Levels.Load(this, level);
        }

        private void UpdateLevel(float dt)
        {
            if (Pressed(Buttons.Start))
            {
                levelPauseMenu.Reset();
                screenState = ScreenState.LevelPause;
                return;
            }

            background.Update(dt);
            // The old state is kept so the reactions below happen once, on the frame the state
            // changes, and not on every frame it stays.
            SimulationState previous = simState;
            UpdateSimulation(dt);

            // As level one's hints tell, pause is Stop (the level's objects go back) and restart is
            // Clear (the level starts again without the player's shapes).
            if (simState == SimulationState.Pause && previous == SimulationState.Play)
                ResetPoses();
            else if (simState == SimulationState.Restart && previous != SimulationState.Restart)
                StartLevel(Global.CurrentLevel);

            // Shapes are drawn while stopped; during play the ball can only be pushed.
            if (simState == SimulationState.Play)
            {
                noneTool.HandleInput(this, currInput, prevInput, dt);

                // The ball counts as home when its centre is closer than GoalRadius to the level's
                // goal point.
                if (Vector2.Distance(levelObjects[0].Body.Position, Levels.Goal(Global.CurrentLevel)) < Levels.GoalRadius)
                {
                    // Finishing never lowers the unlock count, and the count is capped at 20.
                    // Finishing level 5 with 3 unlocked gives max(3, 6) = 6; finishing level 20
                    // gives min(20, 21) = 20.
                    Global.LevelsUnlocked = Math.Min(20, Math.Max(Global.LevelsUnlocked, Global.CurrentLevel + 1));
                    screenState = ScreenState.FinishedLevel;
                }
            }
            else
            {
                // Tools, the erase tool and flags act only while stopped, so the player edits a
                // scene that is standing still.
                toolMenuLevel.HandleInput(currInput, prevInput);
                GetLevelTool(toolMenuLevel.toolType).HandleInput(this, currInput, prevInput, dt);
                HandleFlags();
            }
        }
        #endregion

        #region Scenes
        public bool ObjectIsRemovable(int index)
        {
            // The index is into gameObjects, and the level's own objects report false here.
            return !levelObjects.Contains(gameObjects[index]);
        }

        /// <summary>
        /// Takes every object, joint and spring out of the lists and the simulator, and stops play.
        /// </summary>
        public void ClearScene()
        {
            // Tools and menus are reset first, so no pen, selection or open menu outlives the
            // lists cleared below.
            toolMenu.ResetPens();
            toolMenuLevel.ResetPens();
            noneTool.Reset(this);
            gameObjectMenu.Reset();
            gameJointMenu.Reset();
            gameSpringMenu.Reset();

            // Joints and springs are taken out of the simulator before the bodies they link.
            foreach (GameJoint gameJoint in gameJoints)
                gameJoint.Remove();
            foreach (GameSpring gameSpring in gameSprings)
                gameSpring.Remove();
            foreach (GameObject gameObject in gameObjects)
            {
                Global.PhysicsSimulator.Remove(gameObject.Geom);
                Global.PhysicsSimulator.Remove(gameObject.Body);
            }

            gameObjects.Clear();
            levelObjects.Clear();
            gameJoints.Clear();
            gameSprings.Clear();

            // With play stopped and no poses stored, the next Play stores poses for the new scene.
            simState = SimulationState.Pause;
            posedObjects = null;
        }

        /// <summary>
        /// Writes the scene to the slot's file.
        /// </summary>
        public void SaveScene(int slot)
        {
            SceneInfo scene = new SceneInfo();
            // Joints and springs are described against the same gameObjects list that gives
            // Objects its order. LoadScene rebuilds them against the reloaded list, so the object
            // order must match between saving and loading.
            scene.Objects = gameObjects.ConvertAll(o => o.GetInfo()).ToArray();
            scene.Joints = gameJoints.ConvertAll(j => j.GetInfo(gameObjects)).ToArray();
            scene.Springs = gameSprings.ConvertAll(s => s.GetInfo(gameObjects)).ToArray();
            scene.Save(slot);
        }

        /// <summary>
        /// Replaces the scene with the slot's; an empty slot leaves an empty sandbox.
        /// </summary>
        public void LoadScene(int slot)
        {
            ClearScene();

            SceneInfo scene = SceneInfo.Load(slot);
            // A slot with no scene leaves the sandbox empty, since the clear has already run.
            if (scene == null)
                return;

            foreach (ObjectInfo info in scene.Objects)
                gameObjects.Add(info.Load());
            foreach (JointInfo info in scene.Joints)
                gameJoints.Add(info.Load(gameObjects));
            foreach (SpringInfo info in scene.Springs)
                gameSprings.Add(info.Load(gameObjects));
            // Content is loaded only after every joint and spring has been rebuilt.
            foreach (GameObject gameObject in gameObjects)
                gameObject.LoadContent(GraphicsDevice);
        }
        #endregion

        #region Draw
        protected override void Draw(GameTime gameTime)
        {
            // The frame time is handed to the objects' Draw calls.
            float dt = (float)gameTime.ElapsedGameTime.TotalSeconds;

            GraphicsDevice.Clear(Color.White);
            // Immediate, so polygons drawn through the GraphicsDevice land in call order.
            spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.NonPremultiplied);

            // The full-screen pages cover the background.
            background.Draw(spriteBatch);

            switch (screenState)
            {
                case ScreenState.Opening: openingMenu.Draw(spriteBatch); break;
                case ScreenState.MainMenu: mainMenu.Draw(spriteBatch, gameTime); break;
                case ScreenState.PlayMenu: playMenu.Draw(spriteBatch, gameTime); break;
                case ScreenState.Options: optionsMenu.Draw(spriteBatch, gameTime); break;
                case ScreenState.Help: helpMenu.Draw(spriteBatch, gameTime); break;
                case ScreenState.Examples: examplesMenu.Draw(spriteBatch, gameTime); break;
                case ScreenState.Load: loadMenu.Draw(spriteBatch, gameTime); break;
                case ScreenState.Pause: pauseMenu.Draw(spriteBatch, gameTime); break;
                case ScreenState.Save: saveMenu.Draw(spriteBatch, gameTime); break;
                case ScreenState.SandboxHelp:
                case ScreenState.LevelHelp: sandboxHelpMenu.Draw(spriteBatch, gameTime); break;
                case ScreenState.LevelSelection: levelMenu.Draw(spriteBatch, gameTime); break;
                case ScreenState.LevelPause: levelPauseMenu.Draw(spriteBatch, gameTime); break;
                case ScreenState.Sandbox:
                    // Order sets the layering: scene, tool panel, the select tool's menu, control
                    // panel, and last the active tool's own overlay.
                    DrawScene(dt);
                    toolMenu.Draw(spriteBatch);
                    if (toolMenu.toolType == ToolType.SelectObject)
                        gameObjectMenu.Draw(spriteBatch);
                    else if (toolMenu.toolType == ToolType.SelectJoint)
                        gameJointMenu.Draw(spriteBatch);
                    else if (toolMenu.toolType == ToolType.SelectSpring)
                        gameSpringMenu.Draw(spriteBatch);
                    controlMenu.Draw(spriteBatch, simState);
                    GetTool(toolMenu.toolType).Draw(spriteBatch);
                    break;
                case ScreenState.LevelPlay:
                    DrawLevel(dt);
                    // During play the player can only push, so only the push tool's overlay is
                    // drawn.
                    if (simState == SimulationState.Play)
                        noneTool.Draw(spriteBatch);
                    else
                        GetLevelTool(toolMenuLevel.toolType).Draw(spriteBatch);
                    break;
                case ScreenState.FinishedLevel:
                    DrawLevel(dt);
                    // The message is drawn over the finished level, which stays visible behind it.
                    spriteBatch.DrawString(Global.MenuFont, "Level Complete!", new Vector2(520, 300), Color.Black);
                    spriteBatch.DrawString(Global.PauseFont, "Press A", new Vector2(590, 370), Color.Black);
                    break;
            }

            spriteBatch.End();

            base.Draw(gameTime);
        }

        private void DrawScene(float dt)
        {
            // Objects are drawn first, then joints, then springs, so springs appear on top. Items
            // with visible false are skipped.
            foreach (GameObject gameObject in gameObjects)
                if (gameObject.visible)
                    gameObject.Draw(spriteBatch, dt);
            foreach (GameJoint gameJoint in gameJoints)
                if (gameJoint.visible)
                    gameJoint.Draw(spriteBatch);
            foreach (GameSpring gameSpring in gameSprings)
                if (gameSpring.visible)
                    gameSpring.Draw(spriteBatch);
        }

        private void DrawLevel(float dt)
        {
            // The star's origin is half its size, so its centre sits on the goal point, mapped
            // through the camera.
            spriteBatch.Draw(Global.StarTexture, Camera.GetLocalPosition(Levels.Goal(Global.CurrentLevel)), null, Color.White, 0f,
                new Vector2(Global.StarTexture.Width, Global.StarTexture.Height) / 2, 1f, SpriteEffects.None, 0f);
            DrawScene(dt);
            toolMenuLevel.Draw(spriteBatch);
            controlMenu.Draw(spriteBatch, simState);

            // Only levels 1, 2, 4, 8, 13 and 15 show hints. Level 1 swaps to its second part while
            // playing.
            switch (Global.CurrentLevel)
            {
                case 1:
                    if (simState == SimulationState.Play)
                        ToolMenuLevel.DrawLevelOneHelpPartTwo(spriteBatch);
                    else
                        ToolMenuLevel.DrawLevelOneHelpPartOne(spriteBatch);
                    break;
                case 2: ToolMenuLevel.DrawLevelTwoHelp(spriteBatch); break;
                case 4: ToolMenuLevel.DrawLevelFourHelp(spriteBatch); break;
                case 8: ToolMenuLevel.DrawLevelEightHelp(spriteBatch); break;
                case 13: ToolMenuLevel.DrawLevelThirteenHelp(spriteBatch); break;
                case 15: ToolMenuLevel.DrawLevelFifteenHelp(spriteBatch); break;
            }
        }
        #endregion
    }
}
