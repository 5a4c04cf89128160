using System;
using SFML.Graphics;
using SFML.System;
using SFML.Window;

namespace MMP1
{
    /// <summary>
    /// Enemy that walks in moveDirection until isCollidingWithPlayer is set, then steers toward the
    /// player; it draws a sprite-sheet animation and an invisible collision circle.
    /// </summary>
    public class Enemy3 : GameObject
    {
        public enum Enemy3State
        {
            Chase,  // Jagt den Spieler
            Scatter // Läuft in seine aktuelle Bewegungsrichtung
            
        }
        /// <summary>
        /// Static, so every Enemy3 instance reads and switches on the same flag; it is set
        /// elsewhere and only read here.
        /// </summary>
        public static bool isCollidingWithPlayer;
        public bool isCollision = false;
        public float move = 45.0f;
        public float moveBackY;
        public float moveBackX; 
        /// <summary>
        /// Scatter movement is not normalized, so its speed is move times the length of this
        /// vector; (1, 0) gives 45 units per second.
        /// </summary>
        public Vector2f moveDirection = new Vector2f(1, 0);
        public Enemy3State currentState = Enemy3State.Scatter;


        /// <summary>
        /// Kept for ChaseBehavior, which reads player.player.Position every frame; a null player
        /// fails on the first Chase update.
        /// </summary>
        private Player player;


        // sprite information
        private const int enemySprite3_TILING_X = 8; // set this value to whatever the x tiling is for the running sprite sheet
        /// <summary>
        /// The sheet holds 8 columns by 4 rows; row index is the AnimationEnemy value and column is
        /// the frame number.
        /// </summary>
        private const int enemySprite3_TILING_Y = 4; // set this value to whatever the y tiling is for the running sprite sheet
        public float animationTimeIndex = 0.0f;
        // how fast the sprite animates
        public readonly float animationSpeed = 8.0f;
        // store the total number of frames for each type of animation in the same order as in the enum 
        private readonly int[] animationTypeFramesCount = { 7, 8, 8, 8 };
        // Animations
        public AnimationEnemy currentAnimation = AnimationEnemy.RunLeft;
        // sprites
        public Sprite enemySprite3;
        /// <summary>
        /// Created in Initialize, so Update before Initialize skips repositioning it but Chase
        /// would fail on its null Position.
        /// </summary>
        public CircleShape collisionCircle;
        public float collisionRadius = 80f;
        /// <summary>
        /// Shifts the circle from the sprite's top-left corner toward the body so distance is
        /// measured near its centre.
        /// </summary>
        private Vector2f collisionCircleOffset = new Vector2f(30f, 30f);
        public Vector2f startPosition = new Vector2f(520f, 400f);
        /// <summary>
        /// Position before the last chase step; collision resolution snaps back to it plus
        /// moveBackX/moveBackY.
        /// </summary>
        public Vector2f previousPosition;



        public Enemy3(Player player) 
        {
            this.player = player;
        }

        public override void Initialize()
        {
            // sprite stuff
            AssetManager.LoadTexture("enemySprite3", "./Assets/enemy3.png");
            // The texture key must match the LoadTexture call above or the dictionary lookup
            // throws.
            enemySprite3 = new Sprite(AssetManager.Textures["enemySprite3"]);
            enemySprite3.Scale = new Vector2f(1.7f, 1.7f);
            enemySprite3.Position = startPosition;
            // Seeded here so a collision on the first frame snaps back to the spawn point rather
            // than to (0, 0).
            previousPosition = enemySprite3.Position;
            // calculate the size of one tile of the sprite sheet, based on the tiling values
            enemySprite3.TextureRect = new IntRect(0, 0,
                enemySprite3.TextureRect.Width / enemySprite3_TILING_X,
                enemySprite3.TextureRect.Height / enemySprite3_TILING_Y);

            // Radius 80 with origin set to the centre makes Position the circle's middle, spanning
            // 160 by 160 units.
            collisionCircle = new CircleShape(collisionRadius);
            collisionCircle.Origin = new Vector2f(collisionRadius, collisionRadius); // Setzen des Zentrums des Kreises
            collisionCircle.FillColor = Color.Transparent; // Farbe des Kollisionskreises
            collisionCircle.OutlineColor = Color.Transparent; // Farbe des Kollisionskreises
            collisionCircle.OutlineThickness = 2.0f;
        }

    

        /// <summary>
        /// Order per frame: move circle, move by state, pick next state, undo blocked movement,
        /// then animate.
        /// </summary>
        public override void Update(float deltaTime)
        {
            if (collisionCircle != null)
            {
                // Uses the sprite position from before this frame's move, so the circle lags the
                // sprite by one step.
                collisionCircle.Position = enemySprite3.Position + collisionCircleOffset;
            }

            // State chosen at the end of the previous frame drives this frame's movement, so
            // switching takes effect one frame late.
            switch (currentState)
            {
                case Enemy3State.Chase:
                    ChaseBehavior(deltaTime);
                    break;
                case Enemy3State.Scatter:
                    ScatterBehavior(deltaTime);
                    break;
            }

            // Überprüfen der Kollision mit dem Spieler
            if (isCollidingWithPlayer)
            {
                // Wenn Kollision, wechsle in den Chase-Modus
                currentState = Enemy3State.Chase;
            }
            else
            {
                // Wenn keine Kollision, wechsle zurück in den Scatter-Modus
                currentState = Enemy3State.Scatter;
            }


            // isCollision is raised by outside code after a blocked step and cleared here so the
            // snap-back happens once.
            if (isCollision)
            {
                move = 0.0f;
                enemySprite3.Position = new Vector2f(previousPosition.X + moveBackX, previousPosition.Y + moveBackY); // Setze Gegner zurück
                isCollision = false;
                // Speed is restored in the same frame, so setting it to 0 above does not stop any
                // movement.
                move = 45.0f;
            }


            // Frame advance is time based: at speed 8 the index grows by 8 per second, so a
            // 7-frame row loops in under a second.
            animationTimeIndex += deltaTime * animationSpeed;
            DoSpriteAnimation();
        }



        /// <summary>
        /// Walks toward the player at move units per second using the unit vector from the circle's
        /// centre.
        /// </summary>
        public void ChaseBehavior(float deltaTime)
        {
           

            // Berechnung der Richtung zum Spieler
            Vector2f directionToPlayer = player.player.Position + new Vector2f(45, 45 )- collisionCircle.Position;
            // Length of the offset; (30, 40) gives 50, then (0.6, 0.8) after normalizing.
            float length = (float)Math.Sqrt(directionToPlayer.X * directionToPlayer.X + directionToPlayer.Y * directionToPlayer.Y);
            if (length > 0)
            {
               
                directionToPlayer.X /= length;
                directionToPlayer.Y /= length;
            }
            else if (length == 0)
            {
                // When exactly on target the direction stays (0, 0), so no movement happens and
                // the animation restarts at frame 0.
                animationTimeIndex = 0;
            }

      
            // The X test covers every value, so RunDown and RunUp below never trigger here;
            // vertical chases still show RunLeft or RunRight.
            if (directionToPlayer.X >= 0)
            {
               

                previousPosition = enemySprite3.Position;
                currentAnimation = AnimationEnemy.RunRight;
                enemySprite3.Position += directionToPlayer * move * deltaTime;
            }

            else if (directionToPlayer.X < 0)
            {
               
                previousPosition = enemySprite3.Position;
                currentAnimation = AnimationEnemy.RunLeft;
                enemySprite3.Position += directionToPlayer * move * deltaTime;
            }

            else if (directionToPlayer.Y >= 0)
            {
              
                previousPosition = enemySprite3.Position;
                currentAnimation = AnimationEnemy.RunDown;
                enemySprite3.Position += directionToPlayer * move * deltaTime;
            }

            else if (directionToPlayer.Y < 0 )
            {
               
                previousPosition = enemySprite3.Position;
                currentAnimation = AnimationEnemy.RunUp;
                enemySprite3.Position += directionToPlayer * move * deltaTime;
            }
         
        }

        /// <summary>
        /// Constant-direction movement; a zero X falls through to the Y tests, and (0, 0) picks
        /// RunDown without moving.
        /// </summary>
        public void ScatterBehavior(float deltaTime)
        {
            // Bewegung in die aktuelle Richtung für Scatter-Verhalten
            if (moveDirection.X > 0)
            {
                
              currentAnimation = AnimationEnemy.RunRight;
                enemySprite3.Position += moveDirection * move * deltaTime;
            }
            else if(moveDirection.X < 0)
            {
                
               currentAnimation = AnimationEnemy.RunLeft;
               
               enemySprite3.Position += moveDirection * move * deltaTime;
            }
            else if (moveDirection.Y >= 0)
            {
                
                currentAnimation = AnimationEnemy.RunDown;

                enemySprite3.Position += moveDirection * move * deltaTime;
            }
            else if(moveDirection.Y < 0)
            {
                
               currentAnimation = AnimationEnemy.RunUp;
                enemySprite3.Position += moveDirection * move * deltaTime;
            }
           
        }

        private void DoSpriteAnimation()
        {
            // Wraps the time index into the current row's frame count; 15.3 in a 7-frame row gives
            // frame 1.
            int currentFrame = (int)animationTimeIndex % animationTypeFramesCount[(int)currentAnimation];
            // Relies on TextureRect keeping one tile's size from Initialize; only the offset
            // changes here.
            enemySprite3.TextureRect = new IntRect(currentFrame * enemySprite3.TextureRect.Width,
                (int)currentAnimation * enemySprite3.TextureRect.Height,
                enemySprite3.TextureRect.Width,
                enemySprite3.TextureRect.Height);
        }


   

        /// <summary>
        /// Global bounds shrunk 3 units on each side and 2 on top and bottom, so the hitbox stays
        /// centred inside the sprite.
        /// </summary>
        public FloatRect GetBounds()
        {
            FloatRect bounds = enemySprite3.GetGlobalBounds();

            // Verkleinere den Hitbox-Bereich (ändere die Werte nach Bedarf)
            bounds.Left += 3;  // Verschiebt den linken Rand nach rechts
            bounds.Top += 2;   // Verschiebt den oberen Rand nach unten
            bounds.Width -= 6; // Verkleinert die Breite
            bounds.Height -= 4; // Verkleinert die Höhe

            return bounds;
        }


        public override void Draw(RenderWindow window)
        {
           
            window.Draw(enemySprite3);
            // Drawn after the sprite; both colours are transparent, so it is invisible even though
            // it is drawn.
            window.Draw(collisionCircle);

        }
    }
}
