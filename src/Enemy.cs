/*
 * Drives one enemy sprite. Each Update places a collision circle on the sprite, then moves the
 * sprite either toward the Player given to the constructor or along a fixed direction. It picks
 * next frame's behaviour from a static flag, puts the sprite back when its collision flag is set,
 * and advances the animation on an 8 by 4 sprite sheet. Initialize must run before Update or Draw,
 * because both use the sprite and circle it creates.
 */
using System;
using SFML.Audio;
using SFML.Graphics;
using SFML.System;
using static MMP1.Collision;

namespace MMP1;

public class Enemy : GameObject
{
    public enum EnemyState
    {
        Chase,
        Scatter
    }

    private const int enemySprite_TILING_X = 8;
    private const int enemySprite_TILING_Y = 4;

    public float animationTimeIndex;

    public readonly float animationSpeed = 8f;
    /// <summary>
    /// Frames per sheet row, indexed by the AnimationEnemy value cast to int; the first row has 7
    /// frames and the others have 8.
    /// </summary>
    private readonly int[] animationTypeFramesCount = { 7, 8, 8, 8 };
    public AnimationEnemy currentAnimation = AnimationEnemy.RunLeft;
    public bool isCollision;

    /// <summary>
    /// Static, so one value is shared by every Enemy. Update reads it after moving, so a change
    /// shows as Chase or Scatter on the following frame.
    /// </summary>
    public static bool isCollidingWithPlayer;

    public EnemyState currentState;

    public float move = 45f;

    public Sprite enemySprite;
    public float moveBackX;
    public float moveBackY;
    public Vector2f moveDirection = new(1, 0); // Start moving to the right
    private Player player;
    public Vector2f previousPosition;

    public CircleShape collisionCircle;
    public float collisionRadius = 80f;
    private Vector2f collisionCircleOffset = new (30,30); 

    public Vector2f startPosition = new(-10f, 195f);

    public Enemy(Player player)
    {
        this.player = player;
    }

    public override void Initialize()
    {
        AssetManager.LoadTexture("enemySprite", "./Assets/CostumerSpriteSheet1.png");
        enemySprite = new Sprite(AssetManager.Textures["enemySprite"]);
        enemySprite.Scale = new Vector2f(1.7f, 1.7f);
        enemySprite.Position = startPosition;
        previousPosition = enemySprite.Position;

        // The first rectangle is one cell of the 8 by 4 grid; DoSpriteAnimation keeps this width
        // and height and only moves the rectangle's corner.
        enemySprite.TextureRect = new IntRect(0, 0, enemySprite.TextureRect.Width / enemySprite_TILING_X,
            enemySprite.TextureRect.Height / enemySprite_TILING_Y);

        collisionCircle = new CircleShape(collisionRadius);
        // With the origin at the centre, Position is the circle's centre, which Update sets 30
        // pixels right and down of the sprite's corner. The transparent fill and outline keep it
        // invisible although Draw draws it.
        collisionCircle.Origin = new Vector2f(collisionRadius, collisionRadius);
        collisionCircle.FillColor = Color.Transparent;
        collisionCircle.OutlineColor = Color.Transparent;
        collisionCircle.OutlineThickness = 2f;

    }

    public override void Update(float deltaTime)
    {

        if (collisionCircle != null)
        {
            collisionCircle.Position = enemySprite.Position + collisionCircleOffset;
        }

        switch (currentState)
        {
            case EnemyState.Chase:
                ChaseBehavior(deltaTime);
                break;
            case EnemyState.Scatter:
                ScatterBehavior(deltaTime);
                break;
        }

        if (isCollidingWithPlayer) currentState = EnemyState.Chase;
        else currentState = EnemyState.Scatter;

        // Puts the sprite back at previousPosition shifted by moveBackX and moveBackY, then clears
        // the flag so the correction is applied once.
        if (isCollision)
        {
            move = 0;
            enemySprite.Position = new Vector2f(previousPosition.X + moveBackX, previousPosition.Y + moveBackY);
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
            // Aims from the circle's centre to a point 45 pixels right and down of the player
            // sprite's corner. For example, a difference of (30, 40) has magnitude 50 and
            // normalises to (0.6, 0.8), which gives a step of 27 and 36 pixels per second.
            var direction = player.player.Position + new Vector2f(45f, 45f) - collisionCircle.Position;
            var magnitude = (float)Math.Sqrt(direction.X * direction.X + direction.Y * direction.Y);

            // At zero distance the direction stays (0, 0), so the sprite does not move and the
            // animation restarts from its first frame.
            if (magnitude > 0)
            {
                direction.X /= magnitude;
                direction.Y /= magnitude;
            }
            else if (magnitude == 0)
                animationTimeIndex = 0;


            // The sign of X alone picks the right or left facing, and previousPosition is saved
            // before each step.
            if (direction.X >= 0)
            {
                previousPosition = enemySprite.Position;
                currentAnimation = AnimationEnemy.RunRight;
                enemySprite.Position += direction * move * deltaTime;
            }
            else if (direction.X < 0)
            {
                previousPosition = enemySprite.Position;
                currentAnimation = AnimationEnemy.RunLeft;
                enemySprite.Position += direction * move * deltaTime;
            }
            else if (direction.Y >= 0)
            {
                previousPosition = enemySprite.Position;
                currentAnimation = AnimationEnemy.RunDown;
                enemySprite.Position += direction * move * deltaTime;
            }
            else if (direction.Y < 0)
            {
                previousPosition = enemySprite.Position;
                currentAnimation = AnimationEnemy.RunUp;
                enemySprite.Position += direction * move * deltaTime;
            }
        }
    }

    public void ScatterBehavior(float deltaTime)
    {
        // Moves along moveDirection as given, without normalising it, and does not save
        // previousPosition first.
        if (moveDirection.X > 0)
        {
            currentAnimation = AnimationEnemy.RunRight;
            enemySprite.Position += moveDirection * move * deltaTime;
        }
        else if (moveDirection.X < 0)
        {
            currentAnimation = AnimationEnemy.RunLeft;
            enemySprite.Position += moveDirection * move * deltaTime;
        }
        else if (moveDirection.Y >= 0)
        {
            currentAnimation = AnimationEnemy.RunDown;
            enemySprite.Position += moveDirection * move * deltaTime;
        }
        else if (moveDirection.Y < 0)
        {
            currentAnimation = AnimationEnemy.RunUp;
            enemySprite.Position += moveDirection * move * deltaTime;
        }
    }


    private void DoSpriteAnimation()

    {
        // Example: with animationTimeIndex 9.6 and an 8-frame row, the frame is 9 % 8 = 1, so the
        // rectangle starts one cell width from the left of that row.
        var index = (int)animationTimeIndex % animationTypeFramesCount[(int)currentAnimation];
        var xPosition = index * enemySprite.TextureRect.Width;
        var yPosition = (int)currentAnimation * enemySprite.TextureRect.Height;

        enemySprite.TextureRect = new IntRect(
            xPosition,
            yPosition,
            enemySprite.TextureRect.Width,
            enemySprite.TextureRect.Height);
    }


    public FloatRect GetBounds()
    {
        // Trims 20 pixels from each side and 15 from the top and bottom of the sprite's global
        // bounds.
        var bounds = enemySprite.GetGlobalBounds();

        // Justera boundingrektangeln för att minska den.
        bounds.Left += 20; // Flytta vänsterkanten lite.
        bounds.Top += 15; // Flytta den övre kanten lite.
        bounds.Width -= 40; // Minska bredden.
        bounds.Height -= 30; // Minska höjden.

        return bounds;
    }

    public override void Draw(RenderWindow window)
    {
        window.Draw(enemySprite);
        window.Draw(collisionCircle);
    }
}
