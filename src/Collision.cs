using System.Collections.Generic;
using SFML.Audio;
using SFML.Graphics;
using SFML.System;

namespace MMP1;

//Class for collisions.
public class Collision
{
    //Variables to see in which state the game is.
    public static bool gameEnded;
    public static bool gameWon;

    //Timer for when the player gets hurt.
    private static System.Timers.Timer hurtTimer;
    /// <summary>
    /// Set true when a heart is lost and cleared by the timer. While true, enemy contact costs
    /// nothing.
    /// </summary>
    public static bool isHurt;

    //Initialize for the animation for when the player collides with an enemy.
    public void Initialize()
    {
        // One-shot 200 ms timer, because AutoReset is false. After a hit the player can't lose
        // another heart until it fires.
        hurtTimer = new System.Timers.Timer(200.0);

        hurtTimer.AutoReset = false;
        // Elapsed runs on a thread-pool thread, so isHurt is cleared off the game-loop thread.
        hurtTimer.Elapsed += HurtTimerElapsed;
    }

    //Ends the hurt state once the timer has elapsed.
    private void HurtTimerElapsed(object? sender, System.Timers.ElapsedEventArgs e)
    {
        isHurt = false;
    }

    public static void CheckCollisionWithEnemy3(Enemy3 enemySprite, Player player)
    {
        // The result goes into a static flag shared by every Enemy3, so with several instances the
        // last call decides the value.
        Enemy3.isCollidingWithPlayer = player.GetBounds().Intersects(enemySprite.collisionCircle.GetGlobalBounds());
    }

    public static void CheckCollisionWithEnemy2(Enemy2 enemySprite, Player player)
    {
        Enemy2.isCollidingWithPlayer = player.GetBounds().Intersects(enemySprite.collisionCircle.GetGlobalBounds());
    }

    public static void CheckCollisionWithEnemy1(Enemy enemySprite, Player player)
    {
        Enemy.isCollidingWithPlayer = player.GetBounds().Intersects(enemySprite.collisionCircle.GetGlobalBounds());
    }

    //Collision method for the player with the borders.
    public static void BorderCollision(Player player, BorderManager border, List<RectangleShape> borderList)
    {
        foreach (var border1 in borderList)
        {
            if (player.GetBounds().Intersects(border1.GetGlobalBounds()))
            {
                // Undoes this frame's move by restoring previousPosition. This only works if
                // previousPosition was recorded before the player moved.
                player.player.Position = player.previousPosition;

            }
        }
    }

    //Collision method for the enemy (number 1) with the borders.
    public static void Enemy1CollisionWithBorder(Enemy enemy, List<RectangleShape> borderList)
    {
        foreach (var border1 in borderList)
        {
            if (enemy.GetBounds().Intersects(border1.GetGlobalBounds()) &&
                enemy.currentState == Enemy.EnemyState.Scatter)
            {
                // Flips the sign once per call, so overlapping two rectangles at once, such as at a
                // corner, still turns the enemy back. Only Scatter enemies are reversed.
                enemy.moveDirection *= -1;
                return;
            }
        }
    }

    //Collision method for the enemy (number 2) with the borders.
    public static void Enemy2CollisionWithBorder(Enemy2 enemy, List<RectangleShape> borderList)
    {
        foreach (var border1 in borderList)
        {
            if (enemy.GetBounds().Intersects(border1.GetGlobalBounds()) &&
                enemy.currentState == Enemy2.Enemy2State.Scatter)
            {
                enemy.moveDirection *= -1;
                return;
            }
        }
    }

    //Collision method for the enemy (number 3) wiht the borders.
    public static void Enemy3CollisionWithBorder(Enemy3 enemy, List<RectangleShape> borderList)
    {
        foreach (var border1 in borderList)
        {
            if (enemy.GetBounds().Intersects(border1.GetGlobalBounds()) &&
                enemy.currentState == Enemy3.Enemy3State.Scatter)
            {
                enemy.moveDirection *= -1;
                return;
            }
        }
    }
    
    //Collision with the items.
    public static void CollisionWithItems(Player player, Item item)
    {
        //A little safety to make sure the items are not null.
        if (item.item1 != null && item.item2 != null && item.item3 != null && item.item4 != null && item.item5 != null && item.item6 != null)
        {
            //Player collision with item 1.
            if (player.GetBounds().Intersects(item.item1.GetGlobalBounds()))
            {
                // Play 'eating' sound effect.
                AssetManager.Sounds["Food"].Play();
                // Make the item disappear.
                item.item1.Position = new Vector2f(-400f, -400f);
                // Give the position of the next item.
                item.item2.Position = new Vector2f(205, 65);
            }

            //Player collision with item 2.
            if (player.GetBounds().Intersects(item.item2.GetGlobalBounds()))
            {
                AssetManager.Sounds["Food"].Play();
                item.item2.Position = new Vector2f(-400f, -400f);
                // Only the item currently on screen can be touched. The others wait off-screen
                // until the previous pickup places them.
                item.item3.Position = new Vector2f(365, 95);
            }

            //Player collision with item 3.
            if (player.GetBounds().Intersects(item.item3.GetGlobalBounds()))
            {
                AssetManager.Sounds["Food"].Play();
                item.item3.Position = new Vector2f(-400f, -400f);
                item.item4.Position = new Vector2f(275, 320);
            }

            //Player collision with item 4.
            if (player.GetBounds().Intersects(item.item4.GetGlobalBounds()))
            {
                AssetManager.Sounds["Food"].Play();
                item.item4.Position = new Vector2f(-400f, -400f);
                item.item5.Position = new Vector2f(545, 140);
            }

            //Player collision with item 5.
            if (player.GetBounds().Intersects(item.item5.GetGlobalBounds()))
            {
                AssetManager.Sounds["Food"].Play();
                item.item5.Position = new Vector2f(-400f, -400f);
                item.item6.Position = new Vector2f(180, 440);
            }

            //Player collision with item 6.
            if (player.GetBounds().Intersects(item.item6.GetGlobalBounds()))
            {
                // Item 6 isn't parked off-screen but moved to (170, 10), so touching it there
                // again repeats the sound and the win.
                AssetManager.Sounds["Food"].Play();
                // Move the item to the top of the screen.
                item.item6.Position = new Vector2f(170, 10);

                //Stop the background music and play the victory music.
                AssetManager.Sounds["Background"].Stop();
                // Background is looked up among Sounds, not Music. It must have been loaded with
                // LoadSound or the lookup throws.
                AssetManager.Sounds["Win"].Play();

                //The game has been won.
                gameWon = true;
            }
        }
    }
    
    //Collision between player and shelves (sprite and rectangle).
    public static void PlayerShelfCollision(Player player, List<Sprite> shelfList, List<RectangleShape> shelfList2)
    {
        foreach (var shelf in shelfList)
        {
            if (player.GetBounds().Intersects(shelf.GetGlobalBounds()))
            {
                player.player.Position = player.previousPosition;
            }
        }
        foreach (var rect in shelfList2)
        {
            if (player.GetBounds().Intersects(rect.GetGlobalBounds()))
            {
                player.player.Position = player.previousPosition;
            }
        }
    }

    //Collision between enemy 1 and the hitboxes on top of the shelves.
    public static void Enemy1CollisionWithShelves(Enemy enemy, List<RectangleShape> hitBoxListTop)
    {
        foreach (var rect in hitBoxListTop)
        {
            if (enemy.GetBounds().Intersects(rect.GetGlobalBounds()) && enemy.currentState == Enemy.EnemyState.Chase)
            {
                // Signals the enemy to back off. moveBackX and moveBackY give the push direction.
                enemy.isCollision = true;

                // A negative Y pushes up, because SFML's y axis grows downward. If several
                // hitboxes overlap, the last one in the list sets the push.
                enemy.moveBackY = -0.5f;
                enemy.moveBackX = 0;
            }
        }
    }

    //Collision between enemy 2 and the hitboxes on top of the shelves.
    public static void Enemy2CollisionWithShelves(Enemy2 enemy, List<RectangleShape> hitBoxListTop)
    {
        foreach (var rect in hitBoxListTop)
        {
            if (enemy.GetBounds().Intersects(rect.GetGlobalBounds()) && enemy.currentState == Enemy2.Enemy2State.Chase)
            {
                enemy.isCollision = true;

                enemy.moveBackY = -0.5f;
                enemy.moveBackX = 0;
            }
        }
    }

    //Collision between enemy 3 and the hitboxes on top of the shelves.
    public static void Enemy3CollisionWithShelves(Enemy3 enemy, List<RectangleShape> hitBoxListTop)
    {
        foreach (var rect in hitBoxListTop)
        {
            if (enemy.GetBounds().Intersects(rect.GetGlobalBounds()) && enemy.currentState == Enemy3.Enemy3State.Chase)
            {
                enemy.isCollision = true;

                enemy.moveBackY = -0.5f;
                enemy.moveBackX = 0;
            }
        }
    }
    
    //Collision between enemy 1 and the hitboxes on the bottom of the shelves.
    public static void Enemy1CollisionWithShelvesBottom(Enemy enemy, List<RectangleShape> hitBoxListBottom)
    {
        foreach (var rect in hitBoxListBottom)
        {
            if (enemy.GetBounds().Intersects(rect.GetGlobalBounds()) && enemy.currentState == Enemy.EnemyState.Chase)
            {
                enemy.isCollision = true;

                // A positive Y pushes the enemy down, away from the bottom hitbox.
                enemy.moveBackY = 0.5f;
                enemy.moveBackX = 0;
            }
        }
    }

    //Collision between enemy 2 and the hitboxes on the bottom of the shelves.
    public static void Enemy2CollisionWithShelvesBottom(Enemy2 enemy, List<RectangleShape> hitBoxListBottom)
    {
        foreach (var rect in hitBoxListBottom)
        {
            if (enemy.GetBounds().Intersects(rect.GetGlobalBounds()) && enemy.currentState == Enemy2.Enemy2State.Chase)
            {
                enemy.isCollision = true;

                enemy.moveBackY = 0.5f;
                enemy.moveBackX = 0;
            }
        }
    }

    //Collision between enemy 3 and the hitboxes on the bottom of the shelves.
    public static void Enemy3CollisionWithShelvesBottom(Enemy3 enemy, List<RectangleShape> hitBoxListBottom)
    {
        foreach (var rect in hitBoxListBottom)
        {
            if (enemy.GetBounds().Intersects(rect.GetGlobalBounds()) && enemy.currentState == Enemy3.Enemy3State.Chase)
            {
                enemy.isCollision = true;

                enemy.moveBackY = 0.5f;
                enemy.moveBackX = 0;
            }
        }
    }
    
    //Collision between enemy 1 and the hitboxes on the left of the shelves.
    public static void Enemy1CollisionWithShelvesLeft(Enemy enemy, List<RectangleShape> hitBoxListLeft)
    {
        foreach (var rect in hitBoxListLeft)
        {
            if (enemy.GetBounds().Intersects(rect.GetGlobalBounds()) && enemy.currentState == Enemy.EnemyState.Chase)
            {
                enemy.isCollision = true;

                enemy.moveBackY = 0;
                // A negative X pushes the enemy left.
                enemy.moveBackX = -0.5f;
            }
        }
    }

    //Collision between enemy 2 and the hitboxes on the left of the shelves.
    public static void Enemy2CollisionWithShelvesLeft(Enemy2 enemy, List<RectangleShape> hitBoxListLeft)
    {
        foreach (var rect in hitBoxListLeft)
        {
            if (enemy.GetBounds().Intersects(rect.GetGlobalBounds()) && enemy.currentState == Enemy2.Enemy2State.Chase)
            {
                enemy.isCollision = true;

                enemy.moveBackY = 0;
                enemy.moveBackX = -0.5f;
            }
        }
    }

    //Collision between enemy 3 and the hitboxes on the left of the shelves.
    public static void Enemy3CollisionWithShelvesLeft(Enemy3 enemy, List<RectangleShape> hitBoxListLeft)
    {
        foreach (var rect in hitBoxListLeft)
        {
            if (enemy.GetBounds().Intersects(rect.GetGlobalBounds()) && enemy.currentState == Enemy3.Enemy3State.Chase)
            {
                enemy.isCollision = true;

                enemy.moveBackY = 0;
                enemy.moveBackX = -0.5f;
            }
        }
    }
    
    //Collision between enemy 1 and the hitboxes on the right of the shelves.
    public static void Enemy1CollisionWithShelvesRight(Enemy enemy, List<RectangleShape> hitBoxListRight)
    {
        foreach (var rect in hitBoxListRight)
        {
            if (enemy.GetBounds().Intersects(rect.GetGlobalBounds()) && enemy.currentState == Enemy.EnemyState.Chase)
            {
                enemy.isCollision = true;

                enemy.moveBackY = 0;
                // A positive X pushes the enemy right.
                enemy.moveBackX = 0.5f;
            }
        }
    }

    //Collision between enemy 2 and the hitboxes on the right of the shelves.
    public static void Enemy2CollisionWithShelvesRight(Enemy2 enemy, List<RectangleShape> hitBoxListRight)
    {
        foreach (var rect in hitBoxListRight)
        {
            if (enemy.GetBounds().Intersects(rect.GetGlobalBounds()) && enemy.currentState == Enemy2.Enemy2State.Chase)
            {
                enemy.isCollision = true;

                enemy.moveBackY = 0;
                enemy.moveBackX = 0.5f;
            }
        }
    }

    //Collision between enemy 3 and the hitboxes on the right of the shelves.
    public static void Enemy3CollisionWithShelvesRight(Enemy3 enemy, List<RectangleShape> hitBoxListRight)
    {
        foreach (var rect in hitBoxListRight)
        {
            if (enemy.GetBounds().Intersects(rect.GetGlobalBounds()) && enemy.currentState == Enemy3.Enemy3State.Chase)
            {
                enemy.isCollision = true;

                enemy.moveBackY = 0;
                enemy.moveBackX = 0.5f;
            }
        }
    }
    
    //Collision Enemy 1 with Shelves while the enemy is in the scatter phase.
    public static void Enemy1CollisionWithShelvesInScatter(Enemy enemy, List<Sprite> shelves, List<RectangleShape> shelfList2)
    {
        //Collision with sprite shelfs.
        foreach (var shelf in shelves)
        {
            // Shelves reverse only Scatter enemies. Chasing enemies use the side hitboxes instead.
            if (enemy.GetBounds().Intersects(shelf.GetGlobalBounds()) && enemy.currentState == Enemy.EnemyState.Scatter)
            {
                enemy.moveDirection *= -1;
                return;
            }
        }

        //Collision with rectangle shelfs.
        foreach (var rect in shelfList2)
        {
            if (enemy.GetBounds().Intersects(rect.GetGlobalBounds()) && enemy.currentState == Enemy.EnemyState.Scatter)
            {
                enemy.moveDirection *= -1;
                return;
            }
        }
    }

    //Collision Enemy 2 with Shelves while the enemy is in the scatter phase.
    public static void Enemy2CollisionWithShelvesInScatter(Enemy2 enemy, List<Sprite> shelves,
        List<RectangleShape> shelfList2)
    {
        //Collision with sprite shelfs.
        foreach (var shelf in shelves)
        {
            if (enemy.GetBounds().Intersects(shelf.GetGlobalBounds()) &&
                enemy.currentState == Enemy2.Enemy2State.Scatter)
            {
                enemy.moveDirection *= -1;
                return;
            }
        }

        //Collision with rectangle shelfs.
        foreach (var rect in shelfList2)
        {
            if (enemy.GetBounds().Intersects(rect.GetGlobalBounds()) &&
                enemy.currentState == Enemy2.Enemy2State.Scatter)
            {
                enemy.moveDirection *= -1;
                return;
            }
        }
    }

    //Collision Enemy 3 with Shelves while the enemy is in the scatter phase.
    public static void Enemy3CollisionWithShelvesInScatter(Enemy3 enemy, List<Sprite> shelves,
        List<RectangleShape> shelfList2)
    {
        //Collision with sprite shelfs.
        foreach (var shelf in shelves)
        {
            if (enemy.GetBounds().Intersects(shelf.GetGlobalBounds()) &&
                enemy.currentState == Enemy3.Enemy3State.Scatter)
            {
                enemy.moveDirection *= -1;
                return;
            }
        }

        //Collision with rectangle shelfs.
        foreach (var rect in shelfList2)
        {
            if (enemy.GetBounds().Intersects(rect.GetGlobalBounds()) &&
                enemy.currentState == Enemy3.Enemy3State.Scatter)
            {
                enemy.moveDirection *= -1;
                return;
            }
        }
    }
    
    //Collision between player and enemy.
    public static void PlayerEnemyGameOver(Player player, Enemy enemy, Enemy2 enemy2, Enemy3 enemy3, List<Sprite> hearts, RenderWindow window)
    {
        //If the player collides with enemy 1, 2 or 3 and is not hurt, the player will lose a life.
        if (enemy.GetBounds().Intersects(player.GetBounds()) && !isHurt || enemy2.GetBounds().Intersects(player.GetBounds()) && !isHurt || enemy3.GetBounds().Intersects(player.GetBounds()) && !isHurt)
        {
            //plays the fail sound effect
            AssetManager.Sounds["Fail"].Play();

            //Remove the first heart.
            Sprite heart = null;
            // Keeps the first heart in list order. An empty list leaves heart null and nothing is
            // removed.
            foreach (var heart2 in hearts)
            {
                if (heart == null)
                {
                    heart = heart2;
                }
            }

            if (heart != null)
            {
                hearts.Remove(heart);
            }
            
            // Without Initialize, hurtTimer is null. A heart is still removed and positions reset,
            // but there is no game-over check and no hurt window.
            if (hurtTimer != null)
            {
                // Zero hearts left after this removal ends the game. The return skips the position
                // reset and the hurt timer.
                if (hearts.Count == 0)
                {
                    gameEnded = true;
                    var gameOver = new GameOver(window);
                    
                    //Execute the game over method.
                    gameOver.Draw();
                    
                    //Stops background music and starts the game-over sound-effect.
                    AssetManager.Sounds["Background"].Stop();
                    AssetManager.Sounds["GameOver"].Play();
                    return;
                }

                //Start the collision timer.
                hurtTimer.Start();
                isHurt = true;
            }

            //Bring everything back to their starting position, use this position each time a life is lost.
            player.player.Position = player.startPosition;
            enemy3.enemySprite3.Position = enemy3.startPosition;
            enemy2.enemySprite2.Position = enemy2.startPosition;
            enemy.enemySprite.Position = enemy.startPosition;
        }
    }
}
