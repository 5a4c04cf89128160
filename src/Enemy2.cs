/*
 * Drives a second enemy sprite with the same behaviour as Enemy but its own texture, start point,
 * target offset and bounds. Each Update positions the collision circle, chases the player or moves
 * along moveDirection, picks next frame's state from a static flag, undoes the step on a
 * collision, and steps the sprite-sheet animation. Initialize must run first, since Update and
 * Draw use the sprite and circle it creates.
 */
using System;
using SFML.Audio;
using SFML.Graphics;
using SFML.System;
using static MMP1.Collision;

namespace MMP1;

public class Enemy2 : GameObject
{
    public enum Enemy2State
    {
        Chase,
        Scatter
    }

    private const int ENEMY_TILING_X = 8;
    private const int ENEMY_TILING_Y = 4;

    public float animationTimeIndex;

    public readonly float animationSpeed = 8f;
    private readonly int[] animationTypeFramesCount = { 7, 8, 8, 8 };
    public AnimationEnemy currentAnimation = AnimationEnemy.RunLeft;
    public bool isCollision;

    /// <summary>
    /// Static, so every Enemy2 shares this one value; it is read after moving, so it picks the
    /// state for the next frame.
    /// </summary>
    public static bool isCollidingWithPlayer;

    public float move = 45f;

    public Sprite enemySprite2;
    public float moveBackX;
    public float moveBackY;
    /// <summary>
    /// X is 0 and Y is positive, so ScatterBehavior takes the RunDown branch and moves the sprite
    /// 45 pixels per second straight down.
    /// </summary>
    public Vector2f moveDirection = new(0, 1); //for vertical

    private Player player;
    public Vector2f previousPosition;

    public CircleShape collisionCircle;
    public float collisionRadius = 80f;
    private Vector2f collisionCircleOffset = new(30, 30);

    public Vector2f startPosition = new(440, 50f);

    public Enemy2State currentState;

    public Enemy2(Player player)
    {
        this.player = player;
    }

    public override void Initialize()
    {
        AssetManager.LoadTexture("Enemy2", "./Assets/Enemy2.png");
        enemySprite2 = new Sprite(AssetManager.Textures["Enemy2"]);
        enemySprite2.Scale = new Vector2f(1.7f, 1.7f);
        enemySprite2.Position = startPosition;
        previousPosition = enemySprite2.Position;

        // One cell of the 8 by 4 grid; later frames keep this cell size and only move the
        // rectangle's corner.
        enemySprite2.TextureRect = new IntRect(0, 0, enemySprite2.TextureRect.Width / ENEMY_TILING_X,
            enemySprite2.TextureRect.Height / ENEMY_TILING_Y);

        collisionCircle = new CircleShape(collisionRadius);
        // The centred origin makes Position the circle's centre, which Update sets 30 pixels right
        // and down of the sprite's corner. It is transparent, so drawing it shows nothing.
        collisionCircle.Origin = new Vector2f(collisionRadius, collisionRadius);
        collisionCircle.FillColor = Color.Transparent;
        collisionCircle.OutlineColor = Color.Transparent;
        collisionCircle.OutlineThickness = 2f;

    }

    public override void Update(float deltaTime)
    {

        if (collisionCircle != null)
        {
            collisionCircle.Position = enemySprite2.Position + collisionCircleOffset;
        }

        switch (currentState)
        {
            case Enemy2State.Chase:
                ChaseBehavior(deltaTime);
                break;
            case Enemy2State.Scatter:
                ScatterBehavior(deltaTime);
                break;
        }

        if (isCollidingWithPlayer) currentState = Enemy2State.Chase;
            else currentState = Enemy2State.Scatter;

        // Writes to the console, moves the sprite to previousPosition plus moveBackX and
        // moveBackY, and clears the flag so this happens once per set.
        if (isCollision)
        {
            Console.WriteLine("Boom");
            move = 0;
            enemySprite2.Position = new Vector2f(previousPosition.X + moveBackX, previousPosition.Y + moveBackY);
            isCollision = false;
            move = 45f;
        }

        animationTimeIndex += deltaTime * animationSpeed;
        DoSpriteAnimation();
    }

    public void ChaseBehavior(float deltaTime)
    {
        if (collisionCircle != null)
        {
            // Targets 50 pixels right and down of the player sprite's corner. For example, a
            // difference of (-60, 80) has magnitude 100 and becomes (-0.6, 0.8), which selects
            // RunLeft and gives a step of 27 and 36 pixels per second.
            var direction = player.player.Position + new Vector2f(50f, 50f) - collisionCircle.Position;
            var magnitude = (float)Math.Sqrt(direction.X * direction.X + direction.Y * direction.Y);

            // A zero distance leaves the direction at (0, 0), so the sprite stays still and the
            // animation returns to its first frame.
            if (magnitude > 0)
            {
                direction.X /= magnitude;
                direction.Y /= magnitude;
            }
            else if (magnitude == 0)
                animationTimeIndex = 0;



            // The sign of X alone chooses the facing; previousPosition is stored before every step
            // so a collision can restore it.
            if (direction.X >= 0)
            {
                previousPosition = enemySprite2.Position;
                currentAnimation = AnimationEnemy.RunRight;
                enemySprite2.Position += direction * move * deltaTime;
            }
            else if (direction.X < 0)
            {
                previousPosition = enemySprite2.Position;
                currentAnimation = AnimationEnemy.RunLeft;
                enemySprite2.Position += direction * move * deltaTime;
            }
            else if (direction.Y >= 0)
            {
                previousPosition = enemySprite2.Position;
                currentAnimation = AnimationEnemy.RunDown;
                enemySprite2.Position += direction * move * deltaTime;
            }
            else if (direction.Y < 0)
            {
                previousPosition = enemySprite2.Position;
                currentAnimation = AnimationEnemy.RunUp;
                enemySprite2.Position += direction * move * deltaTime;
            }
        }
    }

    /// <summary>
    /// Uses moveDirection unnormalised and does not store previousPosition.
    /// </summary>
    public void ScatterBehavior(float deltaTime)
    {
        if (moveDirection.X > 0)
        {
            currentAnimation = AnimationEnemy.RunRight;
            enemySprite2.Position += moveDirection * move * deltaTime;
        }
        else if (moveDirection.X < 0)
        {
            currentAnimation = AnimationEnemy.RunLeft;
            enemySprite2.Position += moveDirection * move * deltaTime;
        }
        else if (moveDirection.Y >= 0)
        {
            currentAnimation = AnimationEnemy.RunDown;
            enemySprite2.Position += moveDirection * move * deltaTime;
        }
        else if (moveDirection.Y < 0)
        {
            currentAnimation = AnimationEnemy.RunUp;
            enemySprite2.Position += moveDirection * move * deltaTime;
        }
    }

        private void DoSpriteAnimation()

    {
        // Example: animationTimeIndex 17.2 on an 8-frame row gives 17 % 8 = 1, so the second cell
        // of that row is shown.
        var index = (int)animationTimeIndex % animationTypeFramesCount[(int)currentAnimation];
        var xPosition = index * enemySprite2.TextureRect.Width;
        var yPosition = (int)currentAnimation * enemySprite2.TextureRect.Height;

        enemySprite2.TextureRect = new IntRect(
            xPosition,
            yPosition,
            enemySprite2.TextureRect.Width,
            enemySprite2.TextureRect.Height);
    }


    public FloatRect GetBounds()
    {
        // Trims 4 pixels from each side and 1 from the top and bottom of the sprite's global
        // bounds.
        var bounds = enemySprite2.GetGlobalBounds();

        // Justera boundingrektangeln för att minska den.
        bounds.Left += 4;   // Flytta vänsterkanten lite.
        bounds.Top += 1;     // Flytta den övre kanten lite.
        bounds.Width -= 8;   // Minska bredden.
        bounds.Height -= 2;  // Minska höjden.

        return bounds;
    }

    public override void Draw(RenderWindow window)
    {
        window.Draw(enemySprite2);
        window.Draw(collisionCircle);
    }
}
