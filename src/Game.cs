/*
 * Owns the window and the main loop. Each pass measures the frame time and dispatches window
 * events. It then shows the main menu, the game-over screen or the win screen, or while playing
 * draws and updates the world under frameLock. Initialize builds every game object once into the
 * static gameObjects list. Update moves the camera to the player, updates enemies before
 * everything else, pins the hearts to the camera and then runs the collision checks in a fixed
 * order.
 */
using System.Collections.Generic;
using System.Linq;
using SFML.Audio;
using SFML.Graphics;
using SFML.System;
using SFML.Window;

namespace MMP1;

public class Game
{
    private readonly Clock clock = new();
    /// <summary>
    /// Static, so other code can read it too; its order is both the draw order and the update order
    /// of the non-enemy objects.
    /// </summary>
    public static List<GameObject> gameObjects = new();
    private readonly VideoMode mode = new(WIDTH, HEIGHT);
    private readonly RenderWindow window;

    private float gameTime;

    private bool isInMainMenu = true;

    public static Player player;

    public static Enemy enemy;

    private Enemy2 enemy2;
    private Enemy3 enemy3;
    public ShelvesManager shelf;
    public const int WIDTH = 768;
    public const int HEIGHT = 432;
    private const string TITLE = "MMT-B2023 MMP1 - SYDALIX DALTEREN";

    public static View cameraView;
    private Mainmenu mainMenu;
    private GameWin gameWin;

    private GameOver gameOver;


    /// <summary>
    /// Cleared while the player is hidden, so the camera stays where it was until the player shows
    /// again.
    /// </summary>
    public static bool isFollowingPlayer = true;

    /// <summary>
    /// Held while a frame is drawn and updated; the timers' handlers take it too, so they never
    /// change the player or a can between two steps of a frame.
    /// </summary>
    public static readonly object frameLock = new();

    public Game()
    {
        window = new RenderWindow(mode, TITLE);
        // With vertical sync the loop runs about once per display refresh, which sets the usual
        // size of deltaTime.
        window.SetVerticalSyncEnabled(true);
        window.Closed += (sender, args) => window.Close();
        window.KeyPressed += CloseGame;
        DebugDraw.ActiveWindow = window;
    }

    public void Run()
    {
        Initialize();

        while (window.IsOpen)
        {
            var deltaTime = clock.Restart().AsSeconds();
            HandleEvents();
            // All three screens are created in Initialize, which Run calls before this loop, so
            // this test passes from the first pass on.
            if (mainMenu != null && gameOver != null && gameWin != null)
            {
                if (isInMainMenu)
                {
                    // Started only when it is not playing, since Play restarts a playing sound.
                    if (AssetManager.Sounds["Background"].Status != SoundStatus.Playing)
                        AssetManager.Sounds["Background"].Play();
                    UpdateMainMenu();
                    mainMenu.Draw();
                }
                else if (Collision.gameEnded)
                {
                    // The end screens are drawn with the window's default view, so the camera that
                    // followed the player no longer shifts them.
                    window.SetView(window.DefaultView);

                    gameOver.Draw();
                }
                else if (Collision.gameWon)
                {
                    window.SetView(window.DefaultView);

                    gameWin.Draw();
                }
                else
                {
                    lock (frameLock)
                    {
                        // Draw runs before Update, so each displayed frame shows the state left by
                        // the previous frame's Update.
                        Draw();
                        Update(deltaTime);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Objects are added in drawing order: the background first, then the can, player, enemies,
    /// item, borders, shelves and hitboxes, and finally the hearts on top.
    /// </summary>
    public void Initialize()
    {
        InputManager.Instance.Initialize(window);
        var backGround = new Background();
        backGround.Initialize();
        gameObjects.Add(backGround);

        var garbageCan = new GarbageCan();
        garbageCan.Initialize();
        gameObjects.Add(garbageCan);

        player = new Player();        
        player.Initialize();
        gameObjects.Add(player);

        // Starts from the default view, so the camera has the window's 768 by 432 size.
        cameraView = new View(window.DefaultView);

        enemy = new Enemy(player);        
        enemy.Initialize();
        gameObjects.Add(enemy);

        enemy2 = new Enemy2(player);
        enemy2.Initialize();
        gameObjects.Add(enemy2);


        enemy3 = new Enemy3(player);
        enemy3.Initialize();
        gameObjects.Add(enemy3);

        var item = new Item();
        item.Initialize();
        gameObjects.Add(item);

        var border = new BorderManager();
        border.Initialize();
        gameObjects.Add(border);

        var shelves = new ShelvesManager();
        shelves.Initialize();
        gameObjects.Add(shelves);


        var hitbox = new Hitbox();
        hitbox.Initialize();
        gameObjects.Add(hitbox);

 
        var lifes = new Lifes();
        lifes.Initialize();
        gameObjects.Add(lifes);

        mainMenu = new Mainmenu(window);
        gameOver = new GameOver(window);
        gameWin = new GameWin(window);

        // Registrera sig på händelsen i Player-klassen
        player.PlayerStateChanged += OnPlayerStateChanged;
    }

    /// <summary>
    /// Hiding stops the camera from following the player. Unhiding resumes following and moves the
    /// camera centre to the player at once, rather than waiting for the next Update.
    /// </summary>
    private void OnPlayerStateChanged(object sender, bool isHidden)
    {
        if (cameraView != null)
        {
            if (isHidden)
            {
                isFollowingPlayer = false;
            }
            else
            {
                isFollowingPlayer = true;

                if (isFollowingPlayer && player != null && !player.isHidden)
                {
                    // Uppdatera centrumet på cameraView direkt för att följa spelaren
                    cameraView.Center = player.player.Position;
                }
            }
        }
    }

    public void Update(float deltaTime)
    {
        // Once the game has ended, the player's four movement values are zeroed and the rest of
        // this method is skipped.
        if (player != null && Collision.gameEnded)
        {
            player.moveDown = 0;
            player.moveLeft = 0;
            player.moveUp = 0;
            player.moveRight = 0;
        }
        else
        {
            if (cameraView != null && isFollowingPlayer)
            {
                if (player?.isHidden == false)
                {
                    cameraView.Center = player.player.Position;
                }
            }

            // The view is applied every frame, so camera moves made here or in
            // OnPlayerStateChanged show in the next Draw.
            window.SetView(cameraView);

            // Each object is looked up by type on every frame. FirstOrDefault gives null when no
            // match exists, and the collision block below then does not run.
            Item item = gameObjects.OfType<Item>().FirstOrDefault();
            BorderManager border = gameObjects.OfType<BorderManager>().FirstOrDefault();
            ShelvesManager shelf = gameObjects.OfType<ShelvesManager>().FirstOrDefault();

            // Hämta instanser av fiendeklasser.
            Enemy enemy = gameObjects.OfType<Enemy>().FirstOrDefault();
            Enemy2 enemy2 = gameObjects.OfType<Enemy2>().FirstOrDefault();
            Enemy3 enemy3 = gameObjects.OfType<Enemy3>().FirstOrDefault();

            var garbageCan = gameObjects.OfType<GarbageCan>().FirstOrDefault();
            var hitBox = gameObjects.OfType<Hitbox>().FirstOrDefault();
            var lifes = gameObjects.OfType<Lifes>().FirstOrDefault();



            // Loopa igenom alla spelobjekt och kalla dess Update-metod.
            foreach (var gameObject in gameObjects)
                if (gameObject is Enemy)
                    gameObject.Update(deltaTime);

            // Each enemy type gets its own pass; the general loop below skips the enemies, so an
            // enemy's Update runs once per frame.
            foreach (var gameObject in gameObjects)
                if (gameObject is Enemy2)
                    gameObject.Update(deltaTime);

            foreach (var gameObject in gameObjects)
                if (gameObject is Enemy3)
                    gameObject.Update(deltaTime);

            // Every other object is updated here; the enemies were already updated above.
            foreach (var gameObject in gameObjects)
                if (gameObject is not (Enemy or Enemy2 or Enemy3))
                    gameObject.Update(deltaTime);


            gameTime += deltaTime;

            InputManager.Instance.Update(deltaTime);

            foreach (var lifeObject in gameObjects.OfType<Lifes>())
                if (cameraView != null)
                {
                    var cameraCenter = cameraView.Center;
                    // Hearts are placed 360 pixels left and 200 up from the camera centre, 40
                    // pixels apart. With a 768 by 432 view that is 24 pixels from the left edge
                    // and 16 from the top. For example, centre (400, 300) gives (40, 100), (80,
                    // 100) and (120, 100).
                    var startPosition = new Vector2f(cameraCenter.X - 360, cameraCenter.Y - 200);
                    for (var i = 0; i < lifeObject.hearts.Count; i++)
                        lifeObject.hearts[i].Position = new Vector2f(startPosition.X + 40 * i, startPosition.Y);
                }

            if (player != null && border != null && item != null &&
                enemy != null && enemy2 != null && enemy3 != null &&
                hitBox != null && lifes != null && shelf != null)
            {
                var collision = new Collision();
                collision.Initialize();

                // The enemies have already moved this frame, so these checks see their new
                // positions. Whatever they leave in an enemy's collision flag is acted on in that
                // enemy's next Update.
                Collision.BorderCollision(player, border, border.borderList);
                Collision.CollisionWithItems(player, item);
                Collision.PlayerShelfCollision(player, shelf.shelveList, shelf.shelveList2);
                Collision.CheckCollisionWithEnemy1(enemy, player);
                Collision.CheckCollisionWithEnemy2(enemy2, player);
                Collision.CheckCollisionWithEnemy3(enemy3, player);
                Collision.Enemy1CollisionWithBorder(enemy, border.borderList);
                Collision.Enemy2CollisionWithBorder(enemy2, border.borderList);
                Collision.Enemy3CollisionWithBorder(enemy3, border.borderList);
                Collision.Enemy1CollisionWithShelves(enemy, hitBox.hitBoxListTop);
                Collision.Enemy2CollisionWithShelves(enemy2, hitBox.hitBoxListTop);
                Collision.Enemy3CollisionWithShelves(enemy3, hitBox.hitBoxListTop);
                Collision.Enemy1CollisionWithShelvesBottom(enemy, hitBox.hitBoxListBottom);
                Collision.Enemy2CollisionWithShelvesBottom(enemy2, hitBox.hitBoxListBottom);
                Collision.Enemy3CollisionWithShelvesBottom(enemy3, hitBox.hitBoxListBottom);
                Collision.Enemy1CollisionWithShelvesLeft(enemy, hitBox.hitBoxListLeft);
                Collision.Enemy2CollisionWithShelvesLeft(enemy2, hitBox.hitBoxListLeft);
                Collision.Enemy3CollisionWithShelvesLeft(enemy3, hitBox.hitBoxListLeft);
                Collision.Enemy1CollisionWithShelvesRight(enemy, hitBox.hitBoxListRight);
                Collision.Enemy2CollisionWithShelvesRight(enemy2, hitBox.hitBoxListRight);
                Collision.Enemy3CollisionWithShelvesRight(enemy3, hitBox.hitBoxListRight);
                Collision.Enemy1CollisionWithShelvesInScatter(enemy, shelf.shelveList, shelf.shelveList2);
                Collision.Enemy2CollisionWithShelvesInScatter(enemy2, shelf.shelveList, shelf.shelveList2);
                Collision.Enemy3CollisionWithShelvesInScatter(enemy3, shelf.shelveList, shelf.shelveList2);
                // Runs last, after every movement check for the frame.
                Collision.PlayerEnemyGameOver(player, enemy, enemy2, enemy3, lifes.hearts, window);
            }
        }
    }

    public void UpdateMainMenu()
    {
        // Run calls this only while isInMainMenu is true, so the menu is left on the first pass
        // with Enter held, and this method is not reached after that.
        isInMainMenu = !Keyboard.IsKeyPressed(Keyboard.Key.Enter);
    }

    public void Draw()
    {
        // Clears to blue, draws every object in list order so later ones cover earlier ones, then
        // shows the frame.
        window.Clear(Color.Blue);
        foreach (var gameObject in gameObjects) gameObject.Draw(window);


        window.Display();
    }

    public void HandleEvents()
    {
        window.DispatchEvents();
    }

    public void CloseGame(object sender, KeyEventArgs e)
    {
        // Escape closes the window, which ends Run's loop at its next check of IsOpen.
        if (e.Code == Keyboard.Key.Escape)
        {
            window?.Close();
        }
    }
}
