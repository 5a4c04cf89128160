/*
 * Drives the player sprite: each Update turns a run animation back to idle, moves one step for the
 * held direction key, picks the sprite-sheet cell for the current animation and frame, and starts
 * the hide or reveal timers. The timers fire on pool threads after 200 ms. Under Game.frameLock
 * they flip isHidden, park or restore the sprite, and raise PlayerStateChanged. While isHidden is
 * true, movement is skipped, and previousPosition remembers where the player was before its last
 * step. Initialize must run first, since it creates the sprite, the timers and the sound assets.
 */
using System;
using System.Threading;
using SFML.Graphics;
using SFML.System;
using SFML.Window;
using System.Timers;
using Timer = System.Timers.Timer;

namespace MMP1
{
    public class Player : GameObject
    {
        /// <summary>
        /// The sheet is a grid of 7 columns by 8 rows. Each row is one animation type, and each
        /// column is one frame of that type.
        /// </summary>
        private const int PLAYER_TILING_X = 7;
        private const int PLAYER_TILING_Y = 8;
        public Sprite player;
        /// <summary>
        /// These speeds are multiplied by deltaTime, so they are pixels per second; at 100 and a
        /// 0.016 s frame, one step moves 1.6 px.
        /// </summary>
        public float moveDown = 100; //move values of the sprite
        public float moveLeft = 100;
        public float moveUp = 100;
        public float moveRight = 100;
        /// <summary>
        /// The starting position has negative coordinates, and Initialize copies it into both the
        /// sprite and previousPosition.
        /// </summary>
        public Vector2f startPosition = new Vector2f(-100,-100);
        /// <summary>
        /// This holds the position from just before the most recent movement step, and the reveal
        /// timer moves the sprite back to it.
        /// </summary>
        public Vector2f previousPosition;

        /// <summary>
        /// The frame index advances by 8 per second; at 60 fps it grows about 0.133 per frame, so
        /// the shown frame changes roughly every 7 to 8 frames.
        /// </summary>
        private readonly float animationSpeed = 8f;
        /// <summary>
        /// There is one frame count per sheet row, indexed by (int)currentAnimation, so the
        /// AnimationType values used must fall in 0 to 7. A count of 1 keeps that row on column 0.
        /// </summary>
        private readonly int[] animationTypeFramesCount = { 1, 3, 3, 3, 7, 7, 7, 7 };

        /// <summary>
        /// This counter only grows and is never reset, so switching animation starts the new row at
        /// whatever counter modulo its frame count gives.
        /// </summary>
        private float animationTimeIndex;
        private AnimationType currentAnimation = AnimationType.IdleDown; //current animation data

        public Vector2f garbagePosition;
        private Timer hideTimer;
        private Timer revealTimer;
        
        /// <summary>
        /// The timer handlers write this inside frameLock, and Update reads it to block movement
        /// and to decide which timer may start.
        /// </summary>
        public bool isHidden;
        
        /// <summary>
        /// The bool argument is the new hidden state. It is raised on a timer thread while
        /// frameLock is held, so handlers run inside that lock.
        /// </summary>
        public event EventHandler<bool> PlayerStateChanged;
        protected virtual void OnPlayerStateChanged(bool isHidden)
        {
            PlayerStateChanged?.Invoke(this, isHidden);
        }

        public override void Initialize()
        {
            // Both timers are one-shot 200 ms delays, so hiding or revealing happens 200 ms after
            // the key check that started it.
            hideTimer = new Timer(200);
            hideTimer.AutoReset = false; // Not continuous
            hideTimer.Elapsed += OnHideTimerElapsed; // Event handler for when the timer elapses

            revealTimer = new Timer(200);
            revealTimer.AutoReset = false; // Not continuous
            revealTimer.Elapsed += OnRevealTimerElapsed; // Event handler for when the timer elapses
            
            //load all the sprites and the timer
            AssetManager.LoadTexture("Player", "./Assets/RaccoonSpriteSheet.png");
            player = new Sprite(AssetManager.Textures["Player"]);
            player.Scale = new Vector2f(0.17f,0.17f);
            player.Position = startPosition;
            // Setting this here means a reveal before any movement returns the sprite to
            // startPosition.
            previousPosition = player.Position;
            
            // The full texture size divided by the tiling gives one cell; for a 700 by 800 sheet
            // that is 100 by 80. DoSpriteAnimation reuses this width and height, so this has to
            // run before the first Update.
            player.TextureRect = new IntRect(
                0,
                0 ,
                player.TextureRect.Width / PLAYER_TILING_X,
                player.TextureRect.Height / PLAYER_TILING_Y
            );
            
            // The sounds are only registered under their keys here. All of these paths are
            // relative, so they resolve against the current working directory.
            AssetManager.LoadSound("Fail", "./Assets/Music/Fail.wav");
            AssetManager.LoadSound("Food", "./Assets/Music/Food.wav");
            AssetManager.LoadSound("Win", "Assets/Music/Win.wav");
            AssetManager.LoadSound("GameOver", "Assets/Music/GameOver.wav");
            AssetManager.LoadSound("Background", "Assets/Music/BackgroundMusic3.wav");
        }
        
        private void OnHideTimerElapsed(object sender, ElapsedEventArgs e)
        {
            // Runs on a pool thread, so it waits until the game loop has finished its frame.
            lock (Game.frameLock)
            {
                isHidden = true;
                // Hiding parks the sprite at (-300, -300) instead of skipping it, so Draw still
                // draws it at that spot.
                player.Position = new Vector2f(-300.0f, -300.0f);
                OnPlayerStateChanged(isHidden);
            }
        }
        
        private void OnRevealTimerElapsed(object sender, ElapsedEventArgs e)
        {
            lock (Game.frameLock)
            {
                isHidden = false;
                // The sprite goes back to the position saved before its last movement step, not
                // necessarily where it stood when it hid.
                player.Position = previousPosition;
                OnPlayerStateChanged(isHidden);
            }
        }
        
        public override void Update(float deltaTime)
        {
            // Every frame starts by mapping a run animation to its idle one, so a run animation
            // only lasts while PlayerMovement sets it again from a held key.
            OrientationAwareRunToIdle(); //this method causes a stop if no key is pressed
            PlayerMovement(deltaTime); //this method handles the player movement
            DoSpriteAnimation(); //this method updates the sprite
            // The counter advances after the cell is chosen, so this frame's time affects the next
            // frame's cell.
            animationTimeIndex += deltaTime * animationSpeed; //this animates

            // Hiding needs Space, GarbageCan.isRaccoon true and the player not already hidden; the
            // sprite is parked later, when hideTimer fires.
            if (InputManager.Instance.GetKeyPressed(Keyboard.Key.Space) && GarbageCan.isRaccoon && !isHidden)
            {
                hideTimer.Start(); // Start timer for hiding the player
            }
            
            //Reveal player when not hiding anymore
            if (InputManager.Instance.GetKeyPressed(Keyboard.Key.Q) && isHidden)
            {
                // Revealing is only possible while hidden, and the position is restored when
                // revealTimer elapses.
                revealTimer.Start(); // Start the timer
            }
        }

        /// <summary>
        /// Idle animations, and any type other than the four runs, are left unchanged.
        /// </summary>
        private void OrientationAwareRunToIdle() //method for player idle animation when key isn't pressed anymore
        {
            if (currentAnimation == AnimationType.RunUp) currentAnimation = AnimationType.IdleUp;
            else if (currentAnimation == AnimationType.RunDown) currentAnimation = AnimationType.IdleDown;
            else if (currentAnimation == AnimationType.RunLeft) currentAnimation = AnimationType.IdleLeft;
            else if (currentAnimation == AnimationType.RunRight) currentAnimation = AnimationType.IdleRight;
        }

        private void PlayerMovement(float deltaTime) //sets direction data for player movement and runs the right animation direction
        {
            // While hidden, no key moves the player, so previousPosition also stays fixed until
            // the reveal.
            if (!isHidden)
            {
                // The keys are checked in the order S, A, W, D, and only the first held one
                // counts, so at most one axis moves per frame and there is no diagonal step.
                if (InputManager.Instance.GetKeyPressed(Keyboard.Key.S))
                {
                    currentAnimation = AnimationType.RunDown;
                    // The old position is saved before the step, so it always trails the sprite by
                    // one movement step.
                    previousPosition = player.Position;
                    player.Position += new Vector2f(0, 1) * moveDown * deltaTime;
                }
                else if (InputManager.Instance.GetKeyPressed(Keyboard.Key.A))
                {
                    currentAnimation = AnimationType.RunLeft;
                    previousPosition = player.Position;
                    player.Position += new Vector2f(-1, 0) * moveLeft * deltaTime;
                }
                else if (InputManager.Instance.GetKeyPressed(Keyboard.Key.W))
                {
                    currentAnimation = AnimationType.RunUp;
                    previousPosition = player.Position;
                    player.Position += new Vector2f(0, -1) * moveUp * deltaTime;
                }
                else if (InputManager.Instance.GetKeyPressed(Keyboard.Key.D))
                {
                    currentAnimation = AnimationType.RunRight;
                    previousPosition = player.Position;
                    player.Position += new Vector2f(1, 0) * moveRight * deltaTime;
                }
            }
        }
        
        private void DoSpriteAnimation()
        {
            // The column is the truncated counter modulo the row's frame count; with counter 10.4
            // on a 7-frame row, 10 % 7 gives column 3.
            int currentAnimationIndex = (int) animationTimeIndex % animationTypeFramesCount[(int) currentAnimation];

            // The X offset is column times cell width and the Y offset is row times cell height;
            // with 100 by 80 cells, column 3 of row 4 starts at (300, 320).
            player.TextureRect = new IntRect(
                currentAnimationIndex * player.TextureRect.Width,
                ((int) currentAnimation) * player.TextureRect.Height,
                player.TextureRect.Width,
                player.TextureRect.Height
            );
        }
        
        /// <summary>
        /// Returns the sprite's on-screen rectangle, trimmed 35 px on the left and right, 27 px on
        /// top and 33 px at the bottom.
        /// </summary>
        public FloatRect GetBounds()
        {
            FloatRect bounds = player.GetGlobalBounds();
            // For example, global bounds at (10, 20) sized 119 by 100 become (45, 47) sized 49 by
            // 40. Bounds narrower than 70 or shorter than 60 would end up with a negative size.
            bounds.Left += 35f;
            bounds.Top += 27f;
            bounds.Width -= 70f;
            bounds.Height -= 60f;
            return bounds;
        }

        public override void Draw(RenderWindow window)
        {
            // The sprite is drawn even while hidden; only its position differs.
            window.Draw(player);
        }
    }
}
