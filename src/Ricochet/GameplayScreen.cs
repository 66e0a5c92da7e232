/*
 * Runs one level of a ball-and-plank puzzle inside a Farseer physics world. The constructor
 * registers fifty level definitions, and LoadContent loads textures before LoadLevel builds static
 * bodies for the end, the targets, the obstacles and the polygon shapes traced from textures, then
 * adds a dynamic ball and a first plank. Before launch, HandleInput recomputes the launch vector
 * from arrowRotation and ballLaunchSpeed each frame, and UpdateInputs lets the player move,
 * rotate, add and remove planks; a launch press switches on the level's gravity and pushes the
 * ball. Update steps the world only while the screen is active, and handlers attached to fixtures
 * play sounds, score targets, reset the level on bad obstacles and finish it at the end. ResetGame
 * returns the ball, the flags and the score to their start state while keeping the placed planks,
 * and Draw renders everything in call order with the HUD on top.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FarseerPhysics;
using FarseerPhysics.Common;
using FarseerPhysics.Common.Decomposition;
using FarseerPhysics.Common.PolygonManipulation;
using FarseerPhysics.Dynamics;
using FarseerPhysics.Dynamics.Contacts;
using FarseerPhysics.Factories;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Color = Microsoft.Xna.Framework.Color;
using Keys = Microsoft.Xna.Framework.Input.Keys;
using Vector2 = Microsoft.Xna.Framework.Vector2;

namespace Ricochet
{
    /// <summary>
    /// Owns the Farseer World and every body in it for one level. The Level object at
    /// LevelCollection[currentLevel] supplies the layout, and a retry goes through ResetGame on the
    /// same world rather than rebuilding it. A new level is reached by creating a new
    /// GameplayScreen.
    /// </summary>
    class GameplayScreen : GameScreen
    {
        #region Variables

        //Content Manager & Loaders
        ContentManager content;
        private SpriteFont gameFont;

        //Textures
        private Texture2D background;
        /// <summary>
        /// Besides being drawn, the ball, plank, target, obstacle and end textures set the size of
        /// their physics shapes in LoadLevel and AddAPlankToCollection, so they must be loaded
        /// before either of those runs.
        /// </summary>
        private Texture2D myBall;
        private Texture2D plank;
        private Texture2D target;
        private Texture2D obstical;
        private Texture2D end;
        private Texture2D endWithBall;
        private Texture2D targetAnimation;
        private Texture2D arrow;
        private Texture2D ballPointer;

        //Sound Effects
        private SoundEffect plankHit;
        private SoundEffect targetHit;
        private SoundEffect obsticalHit;
        private SoundEffect LevelFinished;
        private SoundEffect wrongHit;

        //Delete planks variables
        private float lastPlankRotation;
        /// <summary>
        /// Together with lastPlankRotation, holds the pose of the most recently removed plank so
        /// the next added plank reappears there. (-100,-100) and -2000 are the markers for "nothing
        /// remembered" that AddAPlankToCollection checks and restores after using a stored pose.
        /// </summary>
        private Vector2 lastPlankLocation;

        //Screen variables
        private float arrowRotation;
        /// <summary>
        /// Moves between 0 and 1 in steps of 1/32 per Update: up while another screen covers this
        /// one, down otherwise. Draw uses it to darken the level behind a pause menu or dialog.
        /// </summary>
        private float pauseAlpha;
        /// <summary>
        /// Upper bound on PlankCollection.Count, taken from the level. When it is zero, LoadLevel
        /// creates no plank and the add-plank inputs never pass their check.
        /// </summary>
        private int maximumPlankAmount;

        //Level loaded variables
        private List<Level> LevelCollection = new List<Level>();
        /// <summary>
        /// CustomObjectPositions, CustomObjectTextureNames and CustomObsticalRotations are read by
        /// the same index in LoadLevel, so the names and rotations must have at least as many
        /// entries as the positions. ObsticalPostions and ObsticalRotations pair up the same way.
        /// </summary>
        private List<Vector2> CustomObjectPositions;
        private List<string> CustomObjectTextureNames;
        private List<Vector2> TargetPostions;
        private List<Vector2> ObsticalPostions;
        private List<float> ObsticalRotations;
        private List<float> CustomObsticalRotations;
        /// <summary>
        /// LoadLevel replaces this list with the level's own. LoadLevel then fills each moving
        /// obstacle's TextureObject, which Update, Draw and ResetGame all dereference.
        /// </summary>
        private List<MovingObsticle> MovingObsticles = new List<MovingObsticle>();
        private List<Teleport> Teleports = new List<Teleport>();
        private List<Button> Buttons = new List<Button>();
        private List<CustomTextureObject> CustomObsticalCollection = new List<CustomTextureObject>();
        private Vector2 ballStartPosition;
        private Vector2 EndPostion;
        /// <summary>
        /// While IsDisplaying is true, the A button and Enter page forward through the message
        /// instead of launching the ball, and B pages back when the message allows it.
        /// </summary>
        private LevelMessage levelMessage;

        //Planks in world, added and removed by the player
        private List<Fixture> PlankCollection = new List<Fixture>();

        //Mandatory objects in all levels
        private List<Fixture> FloorCollection = new List<Fixture>();

        //Already placed obsticals
        private List<Fixture> ObsticalCollection = new List<Fixture>();

        //Targets to hit in the level
        private List<Fixture> TargetCollection = new List<Fixture>();

        //Physics body and fixture shortcuts used to set up the level
        private Body obsticalBody;
        private Body ballBody;
        private Body plankBody;
        private Body targetBody;
        private Body endBody;
        private Fixture obsticalFixture;
        /// <summary>
        /// Being static, it is shared by all instances and holds the ball of whichever screen ran
        /// LoadLevel most recently. EndCollision and ResetGame reach the ball through it.
        /// </summary>
        public static Fixture ballFixture;
        private Fixture plankFixture;
        private Fixture targetFixture;
        private Fixture endFixture;

        //Player that is playing the game
        private PlayerIndex m_currentPlayer;

        //Random number generator for start position of new planks
        private Random random;

        //Farseer World Object (Holds all engineered bodies)
        private World world;

        //Input states for all input methods
        private ButtonState lastInputRightBumper = ButtonState.Released;
        private ButtonState lastInputLeftBumper = ButtonState.Released;
        /// <summary>
        /// A and Enter start as held, so a press that is still down when the screen opens is not
        /// taken as a launch. Update re-marks both as held whenever the screen is inactive, for the
        /// same reason.
        /// </summary>
        private ButtonState lastInputAButton = ButtonState.Pressed;
        private ButtonState lastInputBButton = ButtonState.Released;
        private ButtonState lastInputXButton = ButtonState.Released;
        private ButtonState lastInputDPadRight = ButtonState.Released;
        private ButtonState lastInputDPadLeft = ButtonState.Released;
        private ButtonState lastInputDPadUp = ButtonState.Released;
        private ButtonState lastInputDPadDown = ButtonState.Released;
        private KeyState lastInputLeftArrow = KeyState.Up;
        private KeyState lastInputRightArrow = KeyState.Up;
        private KeyState lastInputDownArrow = KeyState.Up;
        private KeyState lastInputUpArrow = KeyState.Up;
        private KeyState lastInputEnterKey = KeyState.Down;
        private KeyState lastInputIKey = KeyState.Up;
        private KeyState lastInputKKey = KeyState.Up;
        private KeyState lastInputBKey = KeyState.Up;

        //Game controls
        private bool gameInProgress = false;
        /// <summary>
        /// gameInProgress becomes true at launch, and gameComplete becomes true when the ball
        /// reaches the end. EndCollision leaves gameInProgress set, so the setup inputs stay locked
        /// until ResetGame clears both flags.
        /// </summary>
        private bool gameComplete = false;
        /// <summary>
        /// Changed in steps of 10, never below 10, and raised only while under the level's maximum.
        /// HandleInput multiplies the unit launch direction by it, and Draw shows it divided by 10
        /// beside the ball.
        /// </summary>
        private float ballLaunchSpeed = 100;
        private float distanceToBall = 0;

        /// <summary>
        /// Set by CheckBallPostion while the ball is above the top edge of the screen. Draw then
        /// shows a marker at the ball's x position.
        /// </summary>
        private bool drawBallPointer = false;
        /// <summary>
        /// This flag and the opacity below drive the pulsing tint of the selected plank. The
        /// opacity moves by 0.05 per active Update toward 0, turns around, and climbs back toward
        /// 1.
        /// </summary>
        private bool m_IsSelectedPlankFadingOut = true;
        private float m_SelectedPlankOpacity = 1f;
        /// <summary>
        /// Turns the end sprite by 0.005 radians per active Update. Only drawing uses it; the end's
        /// body never rotates.
        /// </summary>
        private float m_EndRotation = 0f;

        //HUD Graphics
        private SpriteFont hudFont;
        private SpriteFont eventFont;
        private SpriteFont instructionFont;

        //Game stats
        private int currentObstical = 0;
        /// <summary>
        /// Recounted from the targets' HasBeenHit flags on every active Update. EndCollision
        /// compares it with TargetCollection.Count to decide the completion bonus.
        /// </summary>
        private int targetsHit = 0;
        /// <summary>
        /// Raised by every ResetGame call, including those caused by bad obstacles, leaving the
        /// screen area and declining the next level. Each attempt costs 10 points at the end.
        /// </summary>
        private int attempts = 0;
        public int score = 0;
        /// <summary>
        /// Zero-based index into LevelCollection. The constructor overwrites this initial value
        /// before anything reads it.
        /// </summary>
        private int currentLevel = 2;

        //Vector2 for fireing the ball
        private Vector2 ballLaunchDirection;

        #endregion

        #region Initialization

        /// <summary>
        ///     Sets the initial values for all board fixtures
        /// </summary>
        public GameplayScreen(int SelectedLevel)
        {
            // Fade times used by the base screen class when this screen opens and closes.
            TransitionOnTime = TimeSpan.FromSeconds(1.5);
            TransitionOffTime = TimeSpan.FromSeconds(0.5);

            random = new Random();
            // The world starts with no gravity, and the level's gravity is applied only at launch.
            // Until then the dynamic ball stays at its start point while planks are placed.
            world = new World(Vector2.Zero);
            currentLevel = SelectedLevel;
            // Levels are added in order, so list index 0 is Level1. The high-score, play-count and
            // lock keys are all built from this zero-based index.
            LevelCollection.Add(new Level1());
            LevelCollection.Add(new Level2());
            LevelCollection.Add(new Level3());
            LevelCollection.Add(new Level4());
            LevelCollection.Add(new Level5());
            LevelCollection.Add(new Level6());
            LevelCollection.Add(new Level7());
            LevelCollection.Add(new Level8());
            LevelCollection.Add(new Level9());
            LevelCollection.Add(new Level10());
            LevelCollection.Add(new Level11());
            LevelCollection.Add(new Level12());
            LevelCollection.Add(new Level13());
            LevelCollection.Add(new Level14());
            LevelCollection.Add(new Level15());
            LevelCollection.Add(new Level16());
            LevelCollection.Add(new Level17());
            LevelCollection.Add(new Level18());
            LevelCollection.Add(new Level19());
            LevelCollection.Add(new Level20());
            LevelCollection.Add(new Level21());
            LevelCollection.Add(new Level22());
            LevelCollection.Add(new Level23());
            LevelCollection.Add(new Level24());
            LevelCollection.Add(new Level25());
            LevelCollection.Add(new Level26());
            LevelCollection.Add(new Level27());
            LevelCollection.Add(new Level28());
            LevelCollection.Add(new Level29());
            LevelCollection.Add(new Level30());
            LevelCollection.Add(new Level31());
            LevelCollection.Add(new Level32());
            LevelCollection.Add(new Level33());
            LevelCollection.Add(new Level34());
            LevelCollection.Add(new Level35());
            LevelCollection.Add(new Level36());
            LevelCollection.Add(new Level37());
            LevelCollection.Add(new Level38());
            LevelCollection.Add(new Level39());
            LevelCollection.Add(new Level40());
            LevelCollection.Add(new Level41());
            LevelCollection.Add(new Level42());
            LevelCollection.Add(new Level43());
            LevelCollection.Add(new Level44());
            LevelCollection.Add(new Level45());
            LevelCollection.Add(new Level46());
            LevelCollection.Add(new Level47());
            LevelCollection.Add(new Level48());
            LevelCollection.Add(new Level49());
            LevelCollection.Add(new Level50());
        }

        /// <summary>
        ///     Loads the game fonts, audio and current level
        /// </summary>
        public override void LoadContent()
        {
            // The ContentManager is created once per screen and unloaded in UnloadContent, so
            // everything this screen loads is released with it.
            if (content == null)
            {
                content = new ContentManager(ScreenManager.Game.Services, "Content");
            }

            gameFont = content.Load<SpriteFont>("GameFont");
            // LoadImages must come before LoadLevel, because LoadLevel reads the widths and
            // heights of the loaded textures to size the end, target, obstacle, ball and plank
            // shapes.
            LoadImages();
            LoadLevel();
            // Clears the elapsed time the game has built up, so the time spent loading is not fed
            // into the first Update and the first physics step.
            ScreenManager.Game.ResetElapsedTime();
        }

        /// <summary>
        ///     Loads the starting values for the current level and loads all fixtures and their textues
        /// </summary>
        private void LoadLevel()
        {
            // An index past the last level falls back to the first level instead of failing in the
            // lookups below.
            if (currentLevel >= LevelCollection.Count)
            {
                currentLevel = 0;
            }

            //General level loading
            ballStartPosition = LevelCollection[currentLevel].GetBallStartPostion();
            // Positions for the ball, the end, the targets and the default obstacles are stored in
            // body positions unchanged, so the level must supply them in simulation units. Custom
            // and moving objects differ; see LoadPolygonObsitcal.
            EndPostion = LevelCollection[currentLevel].GetEndPostion();
            TargetPostions = LevelCollection[currentLevel].GetTargetPostions();
            ObsticalPostions = LevelCollection[currentLevel].GetDefaultObsticalPostions();
            maximumPlankAmount = LevelCollection[currentLevel].GetPlankAmount();
            ObsticalRotations = LevelCollection[currentLevel].GetDefaultObsticalRotations();
            CustomObsticalRotations = LevelCollection[currentLevel].GetCustomObjectRotations();
            CustomObjectTextureNames = LevelCollection[currentLevel].GetCustomObjectTextureNames();
            CustomObjectPositions = LevelCollection[currentLevel].GetCustomObjectPositions();
            MovingObsticles = LevelCollection[currentLevel].GetMovingObsticles();
            arrowRotation = LevelCollection[currentLevel].GetLaunchDirection();
            Teleports = LevelCollection[currentLevel].GetTeleports();
            levelMessage = LevelCollection[currentLevel].GetLevelMessages();
            // The level message and the buttons load their own content from this screen's
            // ContentManager. The buttons also receive the world, so they can add their own bodies
            // to it.
            levelMessage.LoadContent(content);
            Buttons = LevelCollection[currentLevel].GetButtons();
            Buttons.ForEach(b => b.LoadContent(content, world));

            //Level end
            endBody = new Body(world);
            // The end is a static circle with the radius of half the Home texture's width. Its
            // OnCollision handler finishes the level.
            endBody.BodyType = BodyType.Static;
            endBody.Position = EndPostion;
            endFixture = FixtureFactory.AttachCircle(ConvertUnits.ToSimUnits(end.Width / 2), 1f, endBody);
            endFixture.Restitution = 1f;
            endFixture.Friction = 0f;
            endFixture.OnCollision += EndCollision;

            //Ball required objects
            ballLaunchDirection = Vector2.Zero;

            //Targets
            for (int i = 0; i < TargetPostions.Count; i++)
            {
                // Each target is a static circle whose animation state starts at frame 1, row 0,
                // the same values ResetGame restores. BallCollisison passes the ball through
                // targets instead of letting it bounce.
                targetBody = new Body(world);
                targetBody.BodyType = BodyType.Static;
                targetFixture = FixtureFactory.AttachCircle(ConvertUnits.ToSimUnits(target.Width / 2), 1f, targetBody);
                targetFixture.Restitution = 1f;
                targetFixture.Friction = 0f;
                targetFixture.AnimationHeightMovement = 0;
                targetFixture.CurrentFrame = 1;
                targetFixture.SpriteSheetYOffset = 0;
                targetFixture.Body.Position = TargetPostions[i];
                TargetCollection.Add(targetFixture);
            }

            //Custom Objects
            for (var i = 0; i < CustomObjectPositions.Count; i++)
            {
                // Index i is read from three parallel lists. Each call builds one static compound
                // body whose pieces count as normal obstacles for sound and separation.
                CustomObsticalCollection.Add(LoadPolygonObsitcal(CustomObjectTextureNames.ElementAt(i),
                    CustomObjectPositions.ElementAt(i),
                    CustomObsticalRotations.ElementAt(i),
                    ObstacleType.Normal));
            }

            //Moving Obsticles
            for (var i = 0; i < MovingObsticles.Count; i++)
            {
                // The TextureObject stored here is what UpdateObsticlePosition, Draw and ResetGame
                // use later. The obstacle's ObstacaleType chooses which collision handlers its
                // pieces receive.
                MovingObsticles.ElementAt(i).TextureObject = LoadPolygonObsitcal(
                    MovingObsticles.ElementAt(i).TextureName,
                    MovingObsticles.ElementAt(i).GetStartPostion,
                    MovingObsticles.ElementAt(i).Rotation,
                    MovingObsticles.ElementAt(i).ObstacaleType);
            }

            //Teleports
            for (var i = 0; i < Teleports.Count; i++)
            {
                // Teleports add their own bodies to this world. BallCollisison lets the ball pass
                // through any fixture whose UserData is the string "Teleport".
                Teleports.ElementAt(i).LoadContent(content, world);
            }

            //Default objects
            for (int i = 0; i < ObsticalPostions.Count; i++)
            {
                // Static rectangles the size of the Obstical texture. A zero offset puts the
                // rectangle's centre on the body position, which matches the centred origin Draw
                // uses for these sprites.
                obsticalBody = new Body(world);
                obsticalBody.BodyType = BodyType.Static;
                obsticalFixture = FixtureFactory.AttachRectangle(ConvertUnits.ToSimUnits(obstical.Width),
                    ConvertUnits.ToSimUnits(obstical.Height), 1f, Vector2.Zero,
                    obsticalBody);
                obsticalFixture.Restitution = 1f;
                obsticalFixture.Friction = 0.1f;
                obsticalFixture.Body.Position = ObsticalPostions[i];
                obsticalFixture.Body.Rotation = ObsticalRotations[i];
                obsticalFixture.OnCollision += NormalObsticalCollision;
                obsticalFixture.OnSeparation += NormalObsticalSeperation;
                ObsticalCollection.Add(obsticalFixture);
            }

            // The ball is the only dynamic body this method creates. With zero gravity and no
            // applied force, it rests at ballStartPosition until launch.
            ballBody = new Body(world);
            ballBody.BodyType = BodyType.Dynamic;
            ballBody.Position = ballStartPosition;
            ballBody.Rotation = 1f;
            ballFixture = FixtureFactory.AttachCircle(ConvertUnits.ToSimUnits(myBall.Width / 2), 1f, ballBody);
            // A restitution above 1 makes each bounce return more speed than the ball arrived
            // with. CheckBallPostion resets the level once either velocity component passes 100.
            ballFixture.Restitution = 1.06f;
            ballFixture.Friction = 0.1f;
            // BallCollisison runs for every contact the ball makes. It decides whether the contact
            // is solid before any obstacle handler result matters.
            ballFixture.OnCollision += BallCollisison;

            //Planks required objects
            lastPlankRotation = -2000;
            // Sets both markers to "nothing remembered", so the first plank gets a random position
            // and rotation.
            lastPlankLocation = new Vector2(-100, -100);

            //Starting plank position
            if (maximumPlankAmount != 0)
            {
                // A level with zero planks skips this and leaves PlankCollection empty. The plank
                // inputs and the selected-plank drawing check the count before indexing.
                AddAPlankToCollection();
            }
        }

        /// <summary>
        ///     Sets the parameters for all custom obsticals
        /// </summary>
        /// <param name="TextureName">The texture to load</param>
        /// <param name="Position">The position of the custom texture</param>
        /// <param name="rotation">The starting rotation of the texture</param>
        /// <param name="obstacleType">The type of obstical</param>
        /// <returns>The Custom texture object</returns>
        private CustomTextureObject LoadPolygonObsitcal(string TextureName, Vector2 Position, float rotation,
            ObstacleType obstacleType)
        {
            // Turns the opaque outline of a texture into a static compound body. It returns the
            // body together with the texture and the drawing origin that lines the sprite up with
            // the body.
            var newCustomObsticalTexture = new CustomTextureObject();

            //Load texture
            var texture = content.Load<Texture2D>(TextureName);
            newCustomObsticalTexture.CustomTexture = texture;

            //Create an array to hold the data from the texture
            var data = new uint[texture.Width * texture.Height];

            //Transfer the texture data to the array
            texture.GetData(data);

            //Find the vertices that makes up the outline of the shape in the texture
            Vertices textureVertices = PolygonTools.CreatePolygon(data, texture.Width, false);

            //Move the origin to the centre of the polygon
            Vector2 centroid = -textureVertices.GetCentroid();
            // The centroid is negated first, so Translate shifts every vertex by minus the
            // centroid and puts the polygon's centre at the body origin. For example, a centroid
            // of (40,25) px moves the vertex at (40,25) to (0,0).
            textureVertices.Translate(ref centroid);
            // Negating again recovers the original centroid in texture pixels. That is the point
            // of the sprite that must sit on the body position, so Draw uses it as the sprite
            // origin.
            Vector2 originOffSet = -centroid;
            newCustomObsticalTexture.CustomOffset = originOffSet;

            //We simplify the vertices found in the texture.
            textureVertices = SimplifyTools.ReduceByDistance(textureVertices, 4f);

            //Since it is a concave polygon, we need to partition it into several smaller convex polygons
            List<Vertices> vertList = BayazitDecomposer.ConvexPartition(textureVertices);

            //Adjust for the screen
            Vector2 vertScale = new Vector2(1f/ConvertUnits.DisplayRatio);
            // The convex pieces are still in texture pixels. Scaling each one by 1 over the
            // display ratio converts it to simulation units before the body is built.
            foreach (Vertices vert in vertList)
            {
                vert.Scale(ref vertScale);
            }

            //Create a single body with multiple fixtures
            var rockBody = BodyFactory.CreateCompoundPolygon(world, vertList, 1f, BodyType.Static);
            // One body holds one fixture per convex piece, so the whole shape moves and rotates as
            // a unit.
            rockBody.BodyType = BodyType.Static;
            // Unlike targets and default obstacles, custom and moving object positions come from
            // the level in pixels and are converted here.
            rockBody.Position = ConvertUnits.ToSimUnits(Position);
            rockBody.Rotation = rotation;
            // Every convex piece is a separate fixture with its own HasBeenHit flag. That is why
            // ResetGame walks each fixture of these bodies.
            foreach (var fixture in rockBody.FixtureList)
            {
                fixture.Restitution = 1f;
                fixture.Friction = 0.1f;

                // Bad pieces play the wrong sound and reset the level when contact with them ends.
                // End pieces finish the level like the end circle. ButtonControlled, Teleport and
                // Target pieces get no handler here, so only BallCollisison decides their
                // contacts.
                switch (obstacleType)
                {
                    case ObstacleType.Bad:
                        fixture.OnCollision += BadObsticalCollision;
                        fixture.OnSeparation += BadSeperation;
                        break;
                    case ObstacleType.Normal:
                        fixture.OnCollision += NormalObsticalCollision;
                        fixture.OnSeparation += NormalObsticalSeperation;
                        break;
                    case ObstacleType.ButtonControlled:
                        break;
                    case ObstacleType.Teleport:
                        break;
                    case ObstacleType.End:
                        fixture.OnCollision += EndCollision;
                        break;
                    case ObstacleType.Target:
                        break;
                    // Any other type is treated as a normal obstacle.
                    default:
                        fixture.OnCollision += NormalObsticalCollision;
                        fixture.OnSeparation += NormalObsticalSeperation;
                        break;
                }
            }

            newCustomObsticalTexture.Body = rockBody;
            return newCustomObsticalTexture;
        }

        /// <summary>
        ///     Loads all the textures for the level
        /// </summary>
        private void LoadImages()
        {
            background = content.Load<Texture2D>("Background");
            myBall = content.Load<Texture2D>("Ball");
            plank = content.Load<Texture2D>("PlatformLarge");
            obstical = content.Load<Texture2D>("Obstical");
            target = content.Load<Texture2D>("Target");
            end = content.Load<Texture2D>("Home");
            endWithBall = content.Load<Texture2D>("HomeEnd");
            hudFont = content.Load<SpriteFont>("HUDFont");
            instructionFont = content.Load<SpriteFont>("InstructionFont");
            eventFont = content.Load<SpriteFont>("GameEventFont");
            targetAnimation = content.Load<Texture2D>("TargetSliceSpriteSheet");
            arrow = content.Load<Texture2D>("Arrow");
            plankHit = content.Load<SoundEffect>("WoodHit");
            targetHit = content.Load<SoundEffect>("TargetHit");
            obsticalHit = content.Load<SoundEffect>("ObsticalHit");
            LevelFinished = content.Load<SoundEffect>("LevelComplete");
            wrongHit = content.Load<SoundEffect>("Wrong");
            ballPointer = content.Load<Texture2D>("BallPointer");
            arrow = content.Load<Texture2D>("Arrow");
        }

        /// <summary>
        /// Attached to bad obstacle pieces, so F1 is the piece and F2 is whatever touched it. It
        /// plays the wrong sound once per touch after launch and keeps the contact solid.
        /// </summary>
        private bool BadObsticalCollision(Fixture F1, Fixture F2, Contact contact)
        {
            if (!F1.HasBeenHit && gameInProgress)
            {
                wrongHit.Play(0.6f, 0f, 0f);
                F1.HasBeenHit = true;
            }

            return true;
        }

        /// <summary>
        /// Runs when a contact with a bad piece ends. It re-arms the piece's sound and calls
        /// ResetGame, so a launched ball is sent back to its start once it leaves a bad piece.
        /// </summary>
        private void BadSeperation(Fixture F1, Fixture F2)
        {
            F1.HasBeenHit = false;
            ResetGame();
        }

        /// <summary>
        ///     This handles the initial contact with the fixtures in the world
        /// </summary>
        /// <param name="F1">The ball is F1 in all cases</param>
        /// <param name="F2">The fixtures we have collided with</param>
        /// <param name="contact">Information about the collided fixtures</param>
        /// <returns>Returns whether or not the collision with F2 is allowed</returns>
        private bool NormalObsticalCollision(Fixture F1, Fixture F2, Contact contact)
        {
            // HasBeenHit limits the sound to one play per touch, and NormalObsticalSeperation
            // clears it when the contact ends. No sound plays before launch.
            if (!F1.HasBeenHit && gameInProgress)
            {
                obsticalHit.Play(0.5f, 0f, 0f);
                F1.HasBeenHit = true;
            }
            return true;
        }

        /// <summary>
        /// Re-arms the obstacle's hit sound for the next touch.
        /// </summary>
        private void NormalObsticalSeperation(Fixture F1, Fixture F2)
        {
            F1.HasBeenHit = false;
        }

        /// <summary>
        ///     Handles the seperation between the ball and plank fixture
        /// </summary>
        /// <param name="F1">The fixture of the plank</param>
        /// <param name="F2">The fixture of the ball</param>
        private void PlankSeperation(Fixture F1, Fixture F2)
        {
            // Clears the plank's flag so its next touch plays the sound again.
            F1.HasBeenHit = false;
        }

        /// <summary>
        ///     Handles the inital collison between the ball and a plank
        /// </summary>
        /// <param name="F1">The fixture of the plank</param>
        /// <param name="F2">The fixture of the ball</param>
        /// <param name="contact">The contact information between the two fixtures</param>
        /// <returns>Returns whether or not the collision with F2 is allowed</returns>
        private bool PlankCollision(Fixture F1, Fixture F2, Contact contact)
        {
            // Uses the same once-per-touch pattern as the obstacles, at volume 0.9, and only after
            // launch.
            if (!F1.HasBeenHit && gameInProgress)
            {
                plankHit.Play(0.9f, 0f, 0f);
                F1.HasBeenHit = true;
            }

            return true;
        }

        /// <summary>
        ///     Handles the ball's contact with all fixtures in the game
        /// </summary>
        /// <param name="F1">The ball fixture (always true due to the event handler type)</param>
        /// <param name="F2">The fixture in the world collided with (obstical, targets)</param>
        /// <param name="contact">The information about the collison event</param>
        /// <returns>Returns whether or not the collison with F2 is allowed</returns>
        private bool BallCollisison(Fixture F1, Fixture F2, Contact contact)
        {
            // Targets are matched by reference against TargetCollection. The first touch adds 200
            // points and plays the sound, later touches add nothing, and returning false lets the
            // ball pass through instead of bouncing.
            foreach (var targetFixture in TargetCollection)
            {
                if (F2 == targetFixture)
                {
                    if (!targetFixture.HasBeenHit)
                    {
                        score += 200;
                        targetHit.Play();
                    }

                    targetFixture.HasBeenHit = true;
                    return false;
                }
            }

            // The as cast gives null for UserData that is not a string, so only fixtures tagged
            // "Teleport" are passed through here.
            if (F2.UserData as string == "Teleport")
            {
                return false;
            }

            // Before launch, every remaining contact is disabled, so the resting ball does not
            // react to anything.
            if (!gameInProgress)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        ///     Handles the balls contact with the end fixture. Updates the high score and level states
        /// </summary>
        /// <param name="F1">Always the ball fixture</param>
        /// <param name="F2">Always the end fixture</param>
        /// <param name="contact">The information about the collison event</param>
        /// <returns>Always false, the ball does not bounce off the end</returns>
        private bool EndCollision(Fixture F1, Fixture F2, Contact contact)
        {
            // Disabling this contact and ignoring the end from now on stops the ball from bouncing
            // off it or finishing twice. ResetGame restores the pairing from both sides.
            contact.Enabled = false;
            gameComplete = true;
            ballFixture.IgnoreCollisionWith(endFixture);
            // Stopping the ball and removing gravity leaves it parked. Since gameComplete is now
            // set, Draw shows the ball at the end's position.
            ballFixture.Body.ResetDynamics();
            world.Gravity = Vector2.Zero;
            LevelFinished.Play(1f, 0f, 0f);
            // Each unused plank adds 100 and each attempt costs 10. With 3 planks allowed, 1
            // placed and 2 attempts, this adds 200 - 20 = 180 to the 200 per target already
            // earned.
            score += (maximumPlankAmount - PlankCollection.Count)*100 - (attempts*10);

            // Hitting every target earns 1000 more. A level with no targets always meets this
            // check, since 0 equals 0.
            if (targetsHit == TargetCollection.Count)
            {
                score += 1000;
            }

            // The penalty can push the score below zero, so it is clamped before being compared
            // with the saved high score.
            if (score < 0)
            {
                score = 0;
            }

            // Keys use the zero-based index, so the first level's key is "Level0HighScore". The
            // same numbering is used for play counts and lock states.
            var levelScoreKey = string.Format("Level{0}HighScore", currentLevel);

            //If the player has beaten the high score
            int previousHighScore;
            // The old high score is kept so the dialog can show it next to the new score.
            previousHighScore = MainGame.LevelHighScores[levelScoreKey];
            if (score > previousHighScore)
            {
                MainGame.LevelHighScores[levelScoreKey] = score;
            }

            //Update how many times the level has been played
            MainGame.LevelPlayedAmounts[string.Format("Level{0}PlayedAmount", currentLevel)] =
                MainGame.LevelPlayedAmounts[string.Format("Level{0}PlayedAmount", currentLevel)] + 1;

            // In trial mode only indices up to 23 offer the next level; index 24 and later show
            // the upgrade dialog instead. SaveHighScores is only called in the full version, so in
            // trial mode the high score and play count updated above are not written out here.
            if (Guide.IsTrialMode)
            {
                if (currentLevel + 1 < 25)
                {
                    ShowNextLevelOpenMessage(previousHighScore);
                }
                else
                {
                    ShowNextLevelLockedMessage();
                }
            }
            else
            {
                ShowNextLevelOpenMessage(previousHighScore);
                MainGame.SaveHighScores();
            }

            // Returning false also tells Farseer to ignore this contact.
            return false;
        }

        /// <summary>
        ///     Unlocks the next level and shows the dialog box asking the user to start it
        /// </summary>
        /// <param name="previousHighScore">The high score that was saved on this level before</param>
        private void ShowNextLevelOpenMessage(int previousHighScore)
        {
            // Unlocks "Level{n+1}Locked" using the zero-based index plus one, so this relies on
            // the same key numbering as the stored lock states; the last level has no next one.
            if (currentLevel + 1 < MainGame.NumberOfLevels)
            {
                MainGame.LevelLockStates[string.Format("Level{0}Locked", currentLevel + 1)] = false;
            }

            //Show unlocked dialog
            var confirmNextLevelMessageBody = string.Format("Final score: {0}\nPrevious score: {1}\nStart next level?",
                score,
                previousHighScore);
            // Accepting loads the next level. Cancelling calls ResetGame and replays this layout,
            // which counts as another attempt.
            var confirmNextLevelMessageBox = new MessageBoxScreen(confirmNextLevelMessageBody);
            confirmNextLevelMessageBox.Accepted += ConfirmNextLevelMessageBoxAccepted;
            confirmNextLevelMessageBox.Cancelled += ConfirmNextLevelMessageBoxCancelled;
            // m_currentPlayer was last set by UpdateInputs, so the dialog belongs to the player
            // who launched the ball.
            ScreenManager.AddScreen(confirmNextLevelMessageBox, m_currentPlayer);
        }

        /// <summary>
        ///     Shows the dialog box asking the user if they would like to go to the marketplace to unlock the full game
        /// </summary>
        private void ShowNextLevelLockedMessage()
        {
            //Show locked dialog
            var locked = new MessageBoxScreen("The Next level is not avaialble in Trial Mode.\n" +
                                              "Upgrade to full version now for only 80msp?",
                MessageBoxButtons.Both);

            // Either answer leaves the level. Accepting opens the marketplace and then goes to the
            // main menu; cancelling goes straight to the main menu.
            locked.Accepted += message_Accepted;
            locked.Cancelled += message_Cancelled;
            ScreenManager.AddScreen(locked, m_currentPlayer);
        }

        /// <summary>
        /// Closes gameplay and shows the main menu behind a loading screen.
        /// </summary>
        private void message_Cancelled(object sender, PlayerIndexEventArgs e)
        {
            ExitScreen();
            LoadingScreen.Load(ScreenManager, true, null, new BackgroundScreen(), new MainMenuScreen());
        }

        private void message_Accepted(object sender, PlayerIndexEventArgs e)
        {
            // If opening the marketplace or leaving the screen throws, an error box is shown and
            // this screen stays open. The catch takes any exception.
            try
            {
                Guide.ShowMarketplace(e.PlayerIndex);
                ExitScreen();
                LoadingScreen.Load(ScreenManager, true, null, new BackgroundScreen(), new MainMenuScreen());
            }
            catch
            {
                var messageBox = new MessageBoxScreen("There was a problem\n" +
                                                      "accessing the Marketplace.\n" +
                                                      "Please ensure you are using\n" +
                                                      "a valid Xbox Live account.", MessageBoxButtons.AButton);
                ScreenManager.AddScreen(messageBox, e.PlayerIndex);
            }
        }

        /// <summary>
        ///     Event handler for the dailoge box result of agreeing to go to the next level
        /// </summary>
        /// <param name="e">Info about the player that agreed</param>
        private void ConfirmNextLevelMessageBoxAccepted(object sender, PlayerIndexEventArgs e)
        {
            // The player index from the dialog is passed on so the new screen is controlled by the
            // same player.
            LoadNextLevel(e);
        }

        /// <summary>
        ///     Loads the next level by increasing the current level number
        /// </summary>
        /// <param name="e">Info on the player</param>
        private void LoadNextLevel(PlayerIndexEventArgs e)
        {
            // Wraps from the last index back to 0. A new GameplayScreen is built, so the next
            // level starts with its own world and empty collections instead of reusing this
            // screen's bodies.
            if (currentLevel == LevelCollection.Count - 1)
            {
                currentLevel = 0;
            }
            else
            {
                currentLevel++;
            }
            LoadingScreen.Load(ScreenManager, true, e.PlayerIndex,  new GameplayScreen(currentLevel));
        }

        /// <summary>
        ///     Event handler for the dailoge box result of cancelling to go to the next level. Resets the game
        /// </summary>
        /// <param name="e">Info about the player that cancelled</param>
        private void ConfirmNextLevelMessageBoxCancelled(object sender, PlayerIndexEventArgs e)
        {
            // Declining keeps the player on this layout, with the placed planks still where they
            // were.
            ResetGame();
        }

        /// <summary>
        ///     Unloads the content of the game
        /// </summary>
        public override void UnloadContent()
        {
            // Releases everything loaded through this screen's ContentManager, including the
            // textures loaded for custom and moving obstacles.
            content.Unload();
        }

        #endregion

        #region Update and Input & Collection checking

        public override void Update(GameTime gameTime, bool otherScreenHasFocus,
            bool coveredByOtherScreen)
        {
            // Passing false for coveredByOtherScreen stops the base class from moving this screen
            // off while a pause menu or dialog is on top. The covered state is shown through
            // pauseAlpha instead.
            base.Update(gameTime, otherScreenHasFocus, false);
            // Gradually fade in or out depending on whether we are covered by the pause screen.
            if (coveredByOtherScreen)
                pauseAlpha = Math.Min(pauseAlpha + 1f/32, 1);
            else
                pauseAlpha = Math.Max(pauseAlpha - 1f/32, 0);

            // Physics, animations and counters advance only while the screen has focus, so an open
            // dialog freezes the level in place.
            if (IsActive)
            {
                //Update hit targets
                targetsHit = 0;
                // targetsHit is rebuilt from scratch every frame, so it always matches the flags
                // that BallCollisison sets and ResetGame clears.
                foreach (var target in TargetCollection)
                {
                    if (target.HasBeenHit)
                    {
                        targetsHit++;
                    }
                }

                //Update moving obsticles
                foreach (var movingObsticle in MovingObsticles)
                {
                    movingObsticle.UpdateObsticlePosition();
                }

                //Update Teleports
                foreach (var teleport in Teleports)
                {
                    teleport.AnimateTeleportPosition();
                }

                //Update selected plank opacity
                if (PlankCollection.Count > 0)
                {
                    // Opacity steps by 0.05 per frame. Starting from 1 it takes about 20 frames to
                    // reach 0, then turns and climbs back, giving the selected plank a steady
                    // pulse.
                    if (m_IsSelectedPlankFadingOut)
                    {
                        if (m_SelectedPlankOpacity > 0)
                        {
                            m_SelectedPlankOpacity -= 0.05f;
                        }
                        else
                        {
                            m_IsSelectedPlankFadingOut = false;
                        }
                    }
                    else
                    {
                        if (m_SelectedPlankOpacity < 1)
                        {
                            m_SelectedPlankOpacity += 0.05f;
                        }
                        else
                        {
                            m_IsSelectedPlankFadingOut = true;
                        }
                    }
                }

                foreach (var button in Buttons)
                {
                    button.UpdateButton();
                }

                // Spins only the drawn end sprite; the physics body is unaffected.
                m_EndRotation += 0.005f;
                // The bounds check runs before the step, so a reset triggered here takes effect
                // before this frame's physics update.
                CheckBallPostion();

                // Stepping by the real elapsed time makes the simulation cover the same time per
                // second whatever the frame rate.
                world.Step((float) gameTime.ElapsedGameTime.TotalSeconds);
            }
            else
            {
                // Marking A and Enter as held while inactive means the press that closed a dialog
                // does not also launch the ball.
                lastInputAButton = ButtonState.Pressed;
                lastInputEnterKey = KeyState.Down;
            }
        }

        /// <summary>
        ///     Check if the ball is off the screen or moving too fast
        /// </summary>
        private void CheckBallPostion()
        {
            // The bounds are in pixels: more than 50 px left of the screen, beyond x 1280, or
            // below y 720 resets the level. There is no top limit, so the ball can fly above the
            // screen and fall back.
            if (ConvertUnits.ToDisplayUnits(ballBody.Position.X) < -50 ||
                ConvertUnits.ToDisplayUnits(ballBody.Position.X) > 1280 ||
                ConvertUnits.ToDisplayUnits(ballBody.Position.Y) > 720)
            {
                ResetGame();
            }
            else if (Math.Abs(ballBody.LinearVelocity.X) > 100 || Math.Abs(ballBody.LinearVelocity.Y) > 100)
            {
                // A speed over 100 simulation units per second on either axis also resets the
                // level. This caps the speed the ball can build up through its restitution above
                // 1.
                ResetGame();
            }

            // A negative simulation Y means the ball is above the screen. The pointer is then
            // drawn so the player can still follow it.
            if (ballBody.Position.Y < 0)
            {
                distanceToBall = ConvertUnits.ToDisplayUnits(ballBody.Position.Y);
                drawBallPointer = true;
            }
            else
            {
                drawBallPointer = false;
            }
        }

        /// <summary>
        ///     Handle all input methods available to the player
        /// </summary>
        /// <param name="currentPlayer">For now we have one player (windows is not included)</param>
        private void UpdateInputs(PlayerIndex currentPlayer)
        {
            // Reads raw gamepad and keyboard state directly each frame, and stores the player so
            // later dialogs open for them.
            var gamePadState = GamePad.GetState(currentPlayer);
            KeyboardState keyboardState = Keyboard.GetState();
            m_currentPlayer = currentPlayer;

            #region Pre-level Development State(Moving plank to starting position)

            //When the ball is not moving user can move obsticals using map/arrow movemnet keys
            if (!gameInProgress && !gameComplete)
            {
                if (PlankCollection.Count != 0)
                {
                    // Vector2 is a value type, so this is a copy. It is moved and clamped below
                    // and written back to the body once at the end of the block.
                    var plankBodyPosition = PlankCollection[currentObstical].Body.Position;
                    // Stick values between -0.1 and 0.1 are ignored as a dead zone. Beyond that
                    // the plank moves up to 10 px per frame in proportion to the stick, while A
                    // and D move it a fixed 10 px.
                    if ((gamePadState.ThumbSticks.Left.X < -0.1 || gamePadState.ThumbSticks.Left.X > 0.1))
                    {
                        plankBodyPosition.X += ConvertUnits.ToSimUnits(gamePadState.ThumbSticks.Left.X*10);
                    }

                    if (keyboardState.IsKeyDown(Keys.A))
                    {
                        plankBodyPosition.X -= ConvertUnits.ToSimUnits(10);
                    }

                    if (keyboardState.IsKeyDown(Keys.D))
                    {
                        plankBodyPosition.X += ConvertUnits.ToSimUnits(10);
                    }

                    // Clamps the plank's centre to the 1280 by 720 screen, converted to simulation
                    // units. For example, a centre past 1280 px is pulled back to exactly the
                    // right edge.
                    var screenWidth = ConvertUnits.ToSimUnits(1280);
                    if (plankBodyPosition.X < 0)
                    {
                        plankBodyPosition.X = 0;
                    }

                    if (plankBodyPosition.X > screenWidth)
                    {
                        plankBodyPosition.X = screenWidth;
                    }

                    if ((gamePadState.ThumbSticks.Left.Y < -0.1 || gamePadState.ThumbSticks.Left.Y > 0.1))
                    {
                        // Stick Y is positive upward while screen Y grows downward, hence the
                        // subtraction.
                        plankBodyPosition.Y -= ConvertUnits.ToSimUnits(gamePadState.ThumbSticks.Left.Y*10);
                    }

                    if (keyboardState.IsKeyDown(Keys.S))
                    {
                        plankBodyPosition.Y += ConvertUnits.ToSimUnits(10);
                    }

                    if (keyboardState.IsKeyDown(Keys.W))
                    {
                        plankBodyPosition.Y -= ConvertUnits.ToSimUnits(10);
                    }

                    var screenHeight = ConvertUnits.ToSimUnits(720);
                    if (plankBodyPosition.Y < 0)
                    {
                        plankBodyPosition.Y = 0;
                    }

                    if (plankBodyPosition.Y > screenHeight)
                    {
                        plankBodyPosition.Y = screenHeight;
                    }

                    PlankCollection[currentObstical].Body.Position = plankBodyPosition;
                }

                if (PlankCollection.Count > 0)
                {
                    //Right stick - Rotation
                    if (gamePadState.ThumbSticks.Right.X < -0.1 ||
                        gamePadState.ThumbSticks.Right.X > 0.1 ||
                        gamePadState.ThumbSticks.Right.Y < -0.1 ||
                        gamePadState.ThumbSticks.Right.Y > 0.1)
                    {
                        // Any right-stick movement past the dead zone enables rotation, but only
                        // the X axis turns the plank, by up to 1/20 radian per frame. Q and E turn
                        // it 0.05 radian.
                        PlankCollection[currentObstical].Body.Rotation += gamePadState.ThumbSticks.Right.X/20;
                    }

                    if (keyboardState.IsKeyDown(Keys.Q))
                    {
                        PlankCollection[currentObstical].Body.Rotation -= 0.05f;
                    }

                    if (keyboardState.IsKeyDown(Keys.E))
                    {
                        PlankCollection[currentObstical].Body.Rotation += 0.05f;
                    }
                }

                //When there is an obstical and the ball is not moving the user can set the direction that the ball will launch in
                arrowRotation -= gamePadState.Triggers.Left/23;
                // Triggers read from 0 to 1, so a full pull turns the arrow about 0.043 radian per
                // frame. J and L turn it a fixed 0.05 radian.
                if (keyboardState.IsKeyDown(Keys.J))
                {
                    arrowRotation -= 0.05f;
                }

                // Rotate ball counter clockwise
                arrowRotation += gamePadState.Triggers.Right/23;
                if (keyboardState.IsKeyDown(Keys.L))
                {
                    arrowRotation += 0.05f;
                }

                //A - Start launching the ball if no message dialog, otherwise go to next dialog
                if (gamePadState.Buttons.A == ButtonState.Pressed)
                {
                    // Acts only on the frame the button changes from released to pressed, so
                    // holding A does not launch again or skip several messages.
                    if (lastInputAButton != ButtonState.Pressed)
                    {
                        lastInputAButton = ButtonState.Pressed;

                        if (levelMessage.IsDisplaying)
                        {
                            levelMessage.SetNextMessage();
                        }
                        else
                        {
                            // Gravity is switched on and the ball is pushed along the vector
                            // HandleInput computed this frame. Once gameInProgress is set, this
                            // whole setup block stops running.
                            world.Gravity = LevelCollection[currentLevel].GetLevelGravity();
                            ballFixture.Body.ApplyForce(ballLaunchDirection);
                            gameInProgress = true;
                        }
                    }
                }

                if (gamePadState.Buttons.A == ButtonState.Released)
                {
                    lastInputAButton = ButtonState.Released;
                }

                //Enter - Start launching the ball
                if (keyboardState.IsKeyDown(Keys.Enter))
                {
                    if (lastInputEnterKey != KeyState.Down)
                    {
                        if (levelMessage.IsDisplaying)
                        {
                            levelMessage.SetNextMessage();
                        }
                        else
                        {
                            world.Gravity = LevelCollection[currentLevel].GetLevelGravity();
                            ballFixture.Body.ApplyForce(ballLaunchDirection);
                            gameInProgress = true;
                        }
                        lastInputEnterKey = KeyState.Down;
                    }
                }

                if (keyboardState.IsKeyUp(Keys.Enter))
                {
                    lastInputEnterKey = KeyState.Up;
                }

                //B - When the level message is shown, goes back
                if (gamePadState.Buttons.B == ButtonState.Pressed)
                {
                    // Going back only works while the message allows it. The button is latched
                    // only when a step back actually happened.
                    if (levelMessage.IsDisplaying)
                    {
                        if (levelMessage.CanGoBack)
                        {
                            if (lastInputBButton != ButtonState.Pressed)
                            {
                                levelMessage.SetPreviousMessage();
                                lastInputBButton = ButtonState.Pressed;
                            }
                        }
                    }
                }

                if (gamePadState.Buttons.B == ButtonState.Released)
                {
                    lastInputBButton = ButtonState.Released;
                }

                if (keyboardState.IsKeyDown(Keys.B))
                {
                    if (lastInputBKey != KeyState.Down)
                    {
                        if (levelMessage.IsDisplaying)
                        {
                            if (levelMessage.CanGoBack)
                            {
                                levelMessage.SetPreviousMessage();
                            }
                        }
                        lastInputBKey = KeyState.Down;
                    }
                }

                if (keyboardState.IsKeyUp(Keys.B))
                {
                    lastInputBKey = KeyState.Up;
                }

                //DPad - Next plank when there is no active obstical
                if (gamePadState.DPad.Right == ButtonState.Pressed)
                {
                    if (lastInputDPadRight != ButtonState.Pressed)
                    {
                        lastInputDPadRight = ButtonState.Pressed;
                        // Moves the selection forward, wrapping from the last plank to the first.
                        if (currentObstical == PlankCollection.Count - 1)
                        {
                            currentObstical = 0;
                        }
                        else
                        {
                            currentObstical++;
                        }
                    }
                }

                if (gamePadState.DPad.Right == ButtonState.Released)
                {
                    lastInputDPadRight = ButtonState.Released;
                }

                if (keyboardState.IsKeyDown(Keys.Right))
                {
                    if (lastInputRightArrow != KeyState.Down)
                    {
                        if (currentObstical == PlankCollection.Count - 1)
                        {
                            currentObstical = 0;
                        }
                        else
                        {
                            currentObstical++;
                        }
                        lastInputRightArrow = KeyState.Down;
                    }
                }

                if (keyboardState.IsKeyUp(Keys.Right))
                {
                    lastInputRightArrow = KeyState.Up;
                }

                //DPad - Previous plank when there is no active obstical
                if (gamePadState.DPad.Left == ButtonState.Pressed)
                {
                    if (lastInputDPadLeft != ButtonState.Pressed)
                    {
                        lastInputDPadLeft = ButtonState.Pressed;
                        // Moves the selection backward, wrapping from the first plank to the last.
                        if (currentObstical == 0)
                        {
                            currentObstical = PlankCollection.Count - 1;
                        }
                        else
                        {
                            currentObstical--;
                        }
                    }
                }

                if (gamePadState.DPad.Left == ButtonState.Released)
                {
                    lastInputDPadLeft = ButtonState.Released;
                }

                if (keyboardState.IsKeyDown(Keys.Left))
                {
                    if (lastInputLeftArrow != KeyState.Down)
                    {
                        if (currentObstical == 0)
                        {
                            currentObstical = PlankCollection.Count - 1;
                        }
                        else
                        {
                            currentObstical--;
                        }
                        lastInputLeftArrow = KeyState.Down;
                    }
                }

                if (keyboardState.IsKeyUp(Keys.Left))
                {
                    lastInputLeftArrow = KeyState.Up;
                }

                //DPAD - Add plank to top of plank stack
                if (gamePadState.DPad.Up == ButtonState.Pressed)
                {
                    if (lastInputDPadUp != ButtonState.Pressed)
                    {
                        // A plank is added only while under the level's limit, and the new plank
                        // becomes the selected one.
                        if (PlankCollection.Count < maximumPlankAmount)
                        {
                            lastInputDPadUp = ButtonState.Pressed;
                            AddAPlankToCollection();
                            currentObstical = PlankCollection.Count - 1;
                        }
                    }
                }

                if (gamePadState.DPad.Up == ButtonState.Released)
                {
                    lastInputDPadUp = ButtonState.Released;
                }

                if (keyboardState.IsKeyDown(Keys.Up))
                {
                    if (lastInputUpArrow != KeyState.Down)
                    {
                        if (PlankCollection.Count < maximumPlankAmount)
                        {
                            lastInputDPadUp = ButtonState.Pressed;
                            AddAPlankToCollection();
                            currentObstical = PlankCollection.Count - 1;
                        }
                        lastInputUpArrow = KeyState.Down;
                    }
                }

                if (keyboardState.IsKeyUp(Keys.Up))
                {
                    lastInputUpArrow = KeyState.Up;
                }

                //DPAD - Remove plank from top of plank stack
                if (gamePadState.DPad.Down == ButtonState.Pressed)
                {
                    if (lastInputDPadDown != ButtonState.Pressed)
                    {
                        lastInputDPadDown = ButtonState.Pressed;
                        // Removes the selected plank. The index is lowered first, so
                        // currentObstical + 1 is the plank that was selected, and its pose is
                        // saved for the next plank added. The selection moves to the previous
                        // plank, wraps to the last, or stays at -1 when the list becomes empty.
                        if (PlankCollection.Count > 0)
                        {
                            currentObstical--;
                            lastPlankLocation = PlankCollection[currentObstical + 1].Body.Position;
                            lastPlankRotation = PlankCollection[currentObstical + 1].Body.Rotation;
                            PlankCollection[currentObstical + 1].Dispose();
                            PlankCollection.Remove(PlankCollection[currentObstical + 1]);
                            if (currentObstical == -1)
                            {
                                currentObstical = PlankCollection.Count - 1;
                            }
                        }
                    }
                }

                if (gamePadState.DPad.Down == ButtonState.Released)
                {
                    lastInputDPadDown = ButtonState.Released;
                }

                if (keyboardState.IsKeyDown(Keys.Down))
                {
                    if (lastInputDownArrow != KeyState.Down)
                    {
                        if (PlankCollection.Count > 0)
                        {
                            currentObstical--;
                            lastPlankLocation = PlankCollection[currentObstical + 1].Body.Position;
                            lastPlankRotation = PlankCollection[currentObstical + 1].Body.Rotation;
                            PlankCollection[currentObstical + 1].Dispose();
                            PlankCollection.Remove(PlankCollection[currentObstical + 1]);
                            if (currentObstical == -1)
                            {
                                currentObstical = PlankCollection.Count - 1;
                            }
                        }
                        lastInputDownArrow = KeyState.Down;
                    }
                }

                if (keyboardState.IsKeyUp(Keys.Down))
                {
                    lastInputDownArrow = KeyState.Up;
                }

                //Right Bumper - Increase initial launch speed
                if (gamePadState.Buttons.RightShoulder == ButtonState.Pressed)
                {
                    if (lastInputRightBumper != ButtonState.Pressed)
                    {
                        lastInputRightBumper = ButtonState.Pressed;
                        // Speed rises by 10 while below the level's maximum. With a maximum of
                        // 155, a speed of 150 passes the check and becomes 160.
                        if (ballLaunchSpeed < LevelCollection[currentLevel].GetMaxLaunchVelocity())
                        {
                            ballLaunchSpeed += 10;
                        }
                    }
                }

                if (gamePadState.Buttons.RightShoulder == ButtonState.Released)
                {
                    lastInputRightBumper = ButtonState.Released;
                }

                if (keyboardState.IsKeyDown(Keys.I))
                {
                    if (lastInputIKey != KeyState.Down)
                    {
                        if (ballLaunchSpeed < LevelCollection[currentLevel].GetMaxLaunchVelocity())
                        {
                            ballLaunchSpeed += 10;
                        }
                        lastInputIKey = KeyState.Down;
                    }
                }

                if (keyboardState.IsKeyUp(Keys.I))
                {
                    lastInputIKey = KeyState.Up;
                }

                //Left Bumper - Decrease initial launch speed
                if (gamePadState.Buttons.LeftShoulder == ButtonState.Pressed)
                {
                    if (lastInputLeftBumper != ButtonState.Pressed)
                    {
                        lastInputLeftBumper = ButtonState.Pressed;
                        // Speed never goes below 10, so a launch always pushes the ball.
                        if (ballLaunchSpeed > 10)
                        {
                            ballLaunchSpeed -= 10;
                        }
                    }
                }

                if (gamePadState.Buttons.LeftShoulder == ButtonState.Released)
                {
                    lastInputLeftBumper = ButtonState.Released;
                }

                if (keyboardState.IsKeyDown(Keys.K))
                {
                    if (lastInputKKey != KeyState.Down)
                    {
                        if (ballLaunchSpeed > 10)
                        {
                            ballLaunchSpeed -= 10;
                        }
                        lastInputKKey = KeyState.Down;
                    }
                }

                if (keyboardState.IsKeyUp(Keys.K))
                {
                    lastInputKKey = KeyState.Up;
                }
            }

            #endregion

            #region General Input

            //X - Reset the level while the ball is moving
            if (gamePadState.Buttons.X == ButtonState.Pressed)
            {
                // X resets only while the ball is in flight; during setup it does nothing.
                if (lastInputXButton != ButtonState.Pressed)
                {
                    lastInputXButton = ButtonState.Pressed;
                    if(gameInProgress)
                    {
                        ResetGame();
                    }
                }
            }

            if (gamePadState.Buttons.X == ButtonState.Released)
            {
                lastInputXButton = ButtonState.Released;
            }

            if (keyboardState.IsKeyDown(Keys.X))
            {
                // The key is not latched, but ResetGame clears gameInProgress, so holding X resets
                // only once.
                if (gameInProgress)
                {
                    ResetGame();
                }
            }

            #endregion
        }

        #endregion

        /// <summary>
        ///     Adds a plank to the world, at the place of the last removed plank or at a random place
        /// </summary>
        private void AddAPlankToCollection()
        {
            // Planks are static bodies, so the ball bounces off them but they never move under
            // physics; only input moves them.
            plankBody = new Body(world);
            plankBody.BodyType = BodyType.Static;
            // With no remembered position, the plank appears at a random pixel point with x from
            // 50 to 1199 and y from 50 to 599. A remembered position is used once and then
            // cleared.
            if (lastPlankLocation == new Vector2(-100, -100))
            {
                plankBody.Position = ConvertUnits.ToSimUnits(new Vector2(random.Next(50, 1200), random.Next(50, 600)));
            }
            else
            {
                plankBody.Position = lastPlankLocation;
                lastPlankLocation = new Vector2(-100, -100);
            }

            plankFixture = FixtureFactory.AttachRectangle(ConvertUnits.ToSimUnits(plank.Width),
                ConvertUnits.ToSimUnits(plank.Height), 1f, Vector2.Zero,
                plankBody);

            // random.Next(0, 180) gives a whole number from 0 to 179, which is used directly as a
            // rotation in radians.
            if (lastPlankRotation == -2000)
            {
                plankFixture.Body.Rotation = random.Next(0, 180);
            }
            else
            {
                plankFixture.Body.Rotation = lastPlankRotation;
                lastPlankRotation = -2000;
            }

            plankFixture.Restitution = 1f;
            plankFixture.Friction = 0.1f;
            // Plank handlers play the wood sound once per touch after launch.
            plankFixture.OnCollision += PlankCollision;
            plankFixture.OnSeparation += PlankSeperation;
            PlankCollection.Add(plankFixture);
        }

        /// <summary>
        ///     Resets the game level (the ball, targets and ball launch information). Does not reset high score
        /// </summary>
        private void ResetGame()
        {
            //Update Game status
            attempts++;
            // The score is cleared as well, so points from targets hit before the reset are lost.
            // Only saved high scores survive a reset.
            targetsHit = 0;
            score = 0;

            //Set game states
            gameComplete = false;
            gameInProgress = false;

            //Remove ball from goal
            world.Gravity = Vector2.Zero;
            // Undoes EndCollision's IgnoreCollisionWith from both sides, so the end can be reached
            // again.
            endFixture.RestoreCollisionWith(ballFixture);
            // Velocity is cleared before the ball is moved back, so it rests at the start instead
            // of carrying its old motion.
            ballFixture.Body.ResetDynamics();
            ballFixture.Body.Position = ballStartPosition;
            ballFixture.RestoreCollisionWith(endFixture);
            ballFixture.Friction = 0.1f;

            // Target animation state returns to frame 1, row 0, the same values LoadLevel sets, so
            // the hit animation starts over next time.
            foreach (Fixture target in TargetCollection)
            {
                target.HasBeenHit = false;
                target.AnimationHeightMovement = 0;
                target.CurrentFrame = 1;
                target.SpriteSheetYOffset = 0;
            }

            foreach (Fixture fixture in ObsticalCollection)
            {
                fixture.HasBeenHit = false;
            }

            // Planks keep their positions; only their sound flags are cleared.
            foreach (Fixture fixture in PlankCollection)
            {
                fixture.HasBeenHit = false;
            }

            // Custom and moving obstacles keep one flag per convex fixture, so every fixture of
            // each body is cleared.
            foreach (CustomTextureObject customTextureObject in CustomObsticalCollection)
            {
                foreach (Fixture fixture in customTextureObject.Body.FixtureList)
                {
                    fixture.HasBeenHit = false;
                }
            }

            foreach (MovingObsticle movingObsticle in MovingObsticles)
            {
                foreach (Fixture fixture in movingObsticle.TextureObject.Body.FixtureList)
                {
                    fixture.HasBeenHit = false;
                }
            }
        }

        /// <summary>
        ///     Pauses the game, and handles plank inserition/removal and launch speed when level is active, stops plank
        ///     inputs U
        ///     Updates plank direction to launch and launch when in specific game state.
        /// </summary>
        /// <param name="input">The information about the current state of the input</param>
        public override void HandleInput(InputState input)
        {
            // ControllingPlayer must be set; its index selects this player's gamepad state from
            // InputState.
            var playerIndex = (int) ControllingPlayer.Value;
            var gamePadState = input.CurrentGamePadStates[playerIndex];
            // A gamepad that is not connected now, but that InputState recorded as connected
            // earlier, pauses the game just like the pause button.
            var gamePadDisconnected = !gamePadState.IsConnected && input.GamePadWasConnected[playerIndex];

            // The game should only be paused if one of the following is true:
            //    - Pause button is pressed
            //    - Gamepad gets disconnected(not including mouse / touch input on Windows)
            //    - Touch input on WP7 moves away from the 'pause' button area
            if (input.IsPauseGame(ControllingPlayer) || gamePadDisconnected)
            {
                // Music is paused together with the game, and the pause menu screen is added on
                // top.
                MediaPlayer.Pause();
                ScreenManager.AddScreen(new PauseMenuScreen(), ControllingPlayer);
            }
            else
            {
                // Any paused music is resumed on a frame with no pause request, which undoes the
                // pause above once the menu is gone.
                if (MediaPlayer.State == MediaState.Paused)
                {
                    MediaPlayer.Resume();    
                }

                // The launch vector is (sin r, -cos r) times the speed, where r is arrowRotation.
                // At r = 0 it points straight up and at r = pi/2 straight right, since screen Y
                // grows downward. It is recomputed before UpdateInputs, so a launch uses this
                // frame's arrow and speed.
                var xMove = Math.Sin(Convert.ToDouble(arrowRotation));
                var yMove = Math.Cos(Convert.ToDouble(arrowRotation));

                // The speed is scaled by ToDisplayUnits and then passed to ApplyForce at launch.
                ballLaunchDirection.X = ConvertUnits.ToDisplayUnits((float) xMove*ballLaunchSpeed);
                ballLaunchDirection.Y = ConvertUnits.ToDisplayUnits(-(float) yMove*ballLaunchSpeed);

                UpdateInputs(ControllingPlayer.Value);
            }
        }

        #region Draw and Colour

        /// <summary>
        ///     Draws all the assets
        /// </summary>
        /// <param name="gameTime">The game</param>
        public override void Draw(GameTime gameTime)
        {
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;

            // Begin with default settings draws sprites in call order, so later draws cover
            // earlier ones. The layer depth arguments below do not change that order.
            spriteBatch.Begin();

            // Draw background
            spriteBatch.Draw(background, Vector2.Zero, Color.White);

            //Draw Obsticals
            foreach (Fixture fixture in ObsticalCollection)
            {
                // Obstacles are drawn with a centred origin, matching the centred rectangle
                // fixtures built in LoadLevel.
                spriteBatch.Draw(obstical,
                    ConvertUnits.ToDisplayUnits(fixture.Body.Position),
                    null,
                    Color.White,
                    fixture.Body.Rotation,
                    new Vector2(obstical.Width/2, obstical.Height/2),
                    1f,
                    SpriteEffects.None,
                    1f);
            }

            foreach (var movingObsticle in MovingObsticles)
            {
                // Moving obstacles use the centroid origin from LoadPolygonObsitcal and are tinted
                // red when they are bad obstacles.
                this.ScreenManager.SpriteBatch.Draw(movingObsticle.TextureObject.CustomTexture,
                    ConvertUnits.ToDisplayUnits(movingObsticle.TextureObject.Body.Position),
                    null,
                    GetColour(movingObsticle.ObstacaleType),
                    movingObsticle.TextureObject.Body.Rotation,
                    movingObsticle.TextureObject.CustomOffset,
                    1f,
                    SpriteEffects.None,
                    0f);
            }

            //Draw Teleports
            foreach (var teleport in Teleports)
            {
                teleport.Draw(spriteBatch);
            }

            //Draw arrow for ball if it has not been launched yet
            if (!gameInProgress)
            {
                // The origin at the bottom centre makes the arrow pivot on the ball. Its scale
                // grows with speed: at 100 it is 0.15 wide and 0.2 tall, and at 200 it is 0.25 by
                // 0.3.
                spriteBatch.Draw(arrow,
                    ConvertUnits.ToDisplayUnits(ballBody.Position),
                    null,
                    Color.White,
                    arrowRotation,
                    new Vector2(arrow.Width/2, arrow.Height),
                    new Vector2(0.05f + (0.1f*ballLaunchSpeed/100), 0.1f + (0.2f*ballLaunchSpeed/200)),
                    SpriteEffects.None,
                    1f);
            }

            //Draw goal state depending on ball position
            if (gameComplete)
            {
                // Once the level is complete, the end stops spinning and the ball is drawn at the
                // end's position, wherever its parked body sits.
                spriteBatch.Draw(end,
                    ConvertUnits.ToDisplayUnits(endBody.Position),
                    null,
                    Color.White,
                    endBody.Rotation,
                    new Vector2(end.Width/2, end.Height/2),
                    1f,
                    SpriteEffects.None,
                    1f);
                spriteBatch.Draw(myBall,
                    ConvertUnits.ToDisplayUnits(endBody.Position),
                    null,
                    Color.White,
                    ballBody.Rotation,
                    new Vector2(myBall.Width/2, myBall.Height/2),
                    1f,
                    SpriteEffects.None,
                    1f);
            }
            else
            {
                // During setup and flight, the end is drawn turning by m_EndRotation.
                spriteBatch.Draw(end,
                    ConvertUnits.ToDisplayUnits(endBody.Position),
                    null,
                    Color.White,
                    m_EndRotation,
                    new Vector2(end.Width/2, end.Height/2),
                    1f,
                    SpriteEffects.None,
                    1f);

                spriteBatch.Draw(myBall,
                    ConvertUnits.ToDisplayUnits(ballBody.Position),
                    null,
                    Color.White,
                    ballFixture.Body.Rotation,
                    new Vector2(myBall.Width/2, myBall.Height/2),
                    1f,
                    SpriteEffects.None,
                    1f);
            }

            //Draw buttons
            foreach (var button in Buttons)
            {
                button.Draw(spriteBatch);
            }

            //Draw Custom Obsticals
            foreach (var customObstical in CustomObsticalCollection)
            {
                this.ScreenManager.SpriteBatch.Draw(customObstical.CustomTexture,
                    ConvertUnits.ToDisplayUnits(customObstical.Body.Position),
                    null,
                    Color.White,
                    customObstical.Body.Rotation,
                    customObstical.CustomOffset,
                    1f,
                    SpriteEffects.None,
                    0f);
            }

            //Draw Targets
            foreach (Fixture fixture in TargetCollection)
            {
                if (!fixture.HasBeenHit)
                {
                    spriteBatch.Draw(target,
                        ConvertUnits.ToDisplayUnits(fixture.Body.Position),
                        null,
                        Color.White,
                        fixture.Body.Rotation,
                        new Vector2(target.Width/2, target.Height/2),
                        1f,
                        SpriteEffects.None,
                        1f);
                }
                else if (fixture.HasBeenHit)
                {
                    // Frames are 100 px squares: CurrentFrame chooses the column and
                    // SpriteSheetYOffset the row. The frame advances on every Draw, and after
                    // column 4 it moves down one row and back to column 0.
                    spriteBatch.Draw(targetAnimation, ConvertUnits.ToDisplayUnits(fixture.Body.Position),
                        new Rectangle(fixture.CurrentFrame*100,
                            fixture.SpriteSheetYOffset, 100, 100), Color.White, fixture.Body.Rotation,
                        new Vector2(target.Width/2, target.Height/2),
                        1f, SpriteEffects.None, 1f);
                    fixture.CurrentFrame += 1;

                    if (fixture.CurrentFrame == 5)
                    {
                        fixture.SpriteSheetYOffset += 100;
                        fixture.CurrentFrame = 0;
                    }

                    // The "+200" text rises 4 px per draw from just above the target's centre.
                    fixture.AnimationHeightMovement += 4;
                    spriteBatch.DrawString(hudFont, "+200",
                        ConvertUnits.ToDisplayUnits(fixture.Body.Position) -
                        new Vector2(target.Width/4, target.Height/4)
                        - new Vector2(0, fixture.AnimationHeightMovement), Color.Red);
                }
            }

            //Draw Planks
            foreach (Fixture fixture in PlankCollection)
            {
                spriteBatch.Draw(plank,
                    ConvertUnits.ToDisplayUnits(fixture.Body.Position),
                    null,
                    Color.White,
                    fixture.Body.Rotation,
                    new Vector2(plank.Width/2, plank.Height/2),
                    1f,
                    SpriteEffects.None,
                    1f);
            }

            //Creation stage, show plank that you are placing
            if (!gameInProgress && PlankCollection.Count != 0)
            {
                // The selected plank is drawn again over its normal sprite, in gray scaled by the
                // pulsing opacity.
                spriteBatch.Draw(plank,
                    ConvertUnits.ToDisplayUnits(PlankCollection[currentObstical].Body.Position),
                    null,
                    Color.Gray*m_SelectedPlankOpacity,
                    PlankCollection[currentObstical].Body.Rotation,
                    new Vector2(plank.Width/2, plank.Height/2),
                    1f,
                    SpriteEffects.None,
                    1f);
            }

            //Show the pointer if the ball is within a certain y range
            if (drawBallPointer)
            {
                // The pointer is pinned near the top edge at the ball's horizontal position.
                spriteBatch.Draw(ballPointer, new Vector2(ConvertUnits.ToDisplayUnits(ballBody.Position.X), 15), null,
                    Color.White, 0f,
                    Vector2.Zero, 1, SpriteEffects.None, 1);

                // Shows the ball's simulation Y rounded to a whole number; it is negative while
                // the ball is above the screen.
                spriteBatch.DrawString(hudFont, string.Format("({0})", Convert.ToInt32(ballBody.Position.Y).ToString()),
                    new Vector2(ConvertUnits.ToDisplayUnits(ballBody.Position.X) - 5, 90), Color.Red);
            }

            //Draw HUD with game status and current score
            spriteBatch.DrawString(hudFont, string.Format("Planks remaining: {0}\nAttempts: {1}\nTargets hit: {2}\nScore: {3}",
                    Convert.ToString(maximumPlankAmount - PlankCollection.Count),
                    attempts.ToString(),
                    targetsHit.ToString(),
                    score.ToString()),
                new Vector2(1000, 25), Color.White);

            //Draw the current level speed prior to launching ball
            if (!gameInProgress)
            {
                // Shows the launch speed in tens, so 100 appears as 10, near the ball's centre.
                spriteBatch.DrawString(hudFont, (ballLaunchSpeed/10).ToString(), ConvertUnits.ToDisplayUnits(ballBody.Position)
                                                                                  - new Vector2(6, 8), Color.Red);
            }

            // The level message is drawn last in the batch, so it appears over everything else.
            levelMessage.Draw(spriteBatch, instructionFont);

            spriteBatch.End();

            // If the game is transitioning on or off, fade it out to black.
            if (TransitionPosition > 0 || pauseAlpha > 0)
            {
                // Fully paused with TransitionAlpha at 1 gives Lerp(0, 1, 0.5) = 0.5, half
                // darkness. During transitions without pause, the alpha is 1 - TransitionAlpha.
                float alpha = MathHelper.Lerp(1f - TransitionAlpha, 1f, pauseAlpha / 2);

                ScreenManager.FadeBackBufferToBlack(alpha);
            }
        }

        /// <summary>
        ///     Returns the colour of the tint for a custom obstical
        /// </summary>
        /// <param name="obstacleType">The type of obstical being tinted</param>
        /// <returns>The colour to render the obstical as</returns>
        private Color GetColour(ObstacleType obstacleType)
        {
            // Only moving obstacles are tinted this way: bad ones red, every other type white.
            switch (obstacleType)
            {
                case ObstacleType.Bad:
                    return Color.Red;
                default:
                    return Color.White;
            }
        }

        #endregion
    }
}
