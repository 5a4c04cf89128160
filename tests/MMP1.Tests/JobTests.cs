/*
 * End-to-end tests that drive the real game on an X display. Some start Program.Main on a
 * background thread and steer it only through xdotool key events and screenshots. Others build a
 * Session, which calls the game's HandleEvents, Draw and Update itself at a fixed 1/60 s per
 * frame, so moves and timings can be worked out exactly. Assertions read the game's statics and
 * public fields directly, such as Game.gameObjects, Game.cameraView, the Collision flags and
 * AssetManager's caches, so every run starts by resetting those statics. All tests share one
 * display and those statics, which is why the assembly turns off parallel test runs.
 */
using System;
using System.Linq;
using System.Threading;
using SFML.Audio;
using SFML.Graphics;
using SFML.System;
using Xunit;

namespace MMP1.Tests;

/// <summary>One test for each job that the game offers.</summary>
public class JobTests
{
    /// <summary>
    /// The colour expected at pixel (5, 200) once the shop floor is drawn, which tells the game
    /// scene from the black menu.
    /// </summary>
    private static readonly Color Floor = new(0xe8, 0xdc, 0xb0);

    /// <summary>Runs the program itself on its own thread, as the start does.</summary>
    private static Thread Start()
    {
        // Clears what an earlier test left in the statics, such as gameObjects and the Collision
        // flags, before Main builds a new Game.
        Internal.ResetStatics();
        // A background thread cannot keep the test process alive if Main never returns; the tests
        // join it with a time limit to see the program end.
        var run = new Thread(Program.Main) { IsBackground = true };
        run.Start();
        return run;
    }

    /// <summary>
    /// Return stays down until a screenshot shows the floor colour, so the game sees the key
    /// however late it polls; Wait gives up after 5 s.
    /// </summary>
    private static void PressEnter(string window)
    {
        Display.KeyDown("Return");
        Assert.True(Display.Wait(() => Display.Pixel(Display.Screenshot(window), 5, 200).Equals(Floor)), "the game did not start");
        Display.KeyUp("Return");
    }

    [Fact]
    public void StartShowsTheMenuEnterStartsTheGameAndEscapeEndsTheProgram()
    {
        var run = Start();
        var window = Display.FocusWindow();

        Assert.Equal(Display.Title, Display.Xdotool("getwindowname " + window));
        Assert.Contains("768x432", Display.Xdotool("getwindowgeometry " + window));
        Assert.True(Display.Wait(() => Display.ShowsTextScreen(Display.Screenshot(window))), "no menu");
        // Background is expected to play already on the menu and, below, to keep playing once the
        // game has started.
        Assert.True(Display.Wait(() => Internal.Sound("Background").Status == SoundStatus.Playing), "no background sound");

        PressEnter(window);
        Assert.Equal(SoundStatus.Playing, Internal.Sound("Background").Status);

        // xdotool key presses and releases Escape at once; Main's thread ending within 10 s shows
        // that Run returned.
        Display.Xdotool("key Escape");
        Assert.True(run.Join(10000), "the program did not end");
    }

    [Fact]
    public void WasdMoveTheRaccoonAndTheCameraAndHeartsFollow()
    {
        using var session = new Session();
        var player = session.Player.player;
        // At the 100 px/s the test expects, 10 frames move 100 × 1/60 × 10 ≈ 16.67 px.
        var step = 100f * Session.FrameTime * 10;

        // Keys go one at a time and are released before the next, so each move is along one axis
        // and the sheet row must be that direction's run row.
        foreach (var (key, direction, row) in new[]
                 {
                     ("s", new Vector2f(0, 1), AnimationType.RunDown), ("a", new Vector2f(-1, 0), AnimationType.RunLeft),
                     ("w", new Vector2f(0, -1), AnimationType.RunUp), ("d", new Vector2f(1, 0), AnimationType.RunRight)
                 })
        {
            var before = player.Position;
            session.Press(key);
            session.Frames(10);
            Assert.Equal(before.X + direction.X * step, player.Position.X, 2);
            Assert.Equal(before.Y + direction.Y * step, player.Position.Y, 2);
            // A row's top edge is its index times the frame height; RunDown is index 5, so Top
            // must be 5 × Height.
            Assert.Equal((int)row * player.TextureRect.Height, player.TextureRect.Top);
            session.Release(key);
        }

        // One frame with no key held must switch to the idle row facing the last direction,
        // IdleRight, index 3, after 'd'.
        session.Frames(1);
        Assert.Equal((int)AnimationType.IdleRight * player.TextureRect.Height, player.TextureRect.Top);
        // The camera must sit on the raccoon, the first heart 360 px left of and 200 px above the
        // camera centre, and the third heart 80 px right of the first.
        Assert.Equal(player.Position, Game.cameraView.Center);
        var hearts = session.Get<Lifes>().hearts;
        Assert.Equal(Game.cameraView.Center + new Vector2f(-360, -200), hearts[0].Position);
        Assert.Equal(hearts[0].Position + new Vector2f(80, 0), hearts[2].Position);
    }

    [Fact]
    public void WallsShelvesAndCheckoutsStopTheRaccoonButTheEntranceLetsItIn()
    {
        using var session = new Session();
        // The first customer walks past the entrance; it is sent to the far side of the shop.
        session.Get<Enemy>().enemySprite.Position = new Vector2f(700, 215);

        // Through the gap in the left wall, and against the wall beside it.
        session.PlaceBounds(-65, 240);
        // 40 frames of 'd' move about 66.7 px, so from left -65 the hitbox reaches about 1.7 and
        // passes -7 only if no wall stopped it in the gap.
        session.Hold("d", 40);
        Assert.True(session.Player.GetBounds().Left > -7);
        session.PlaceBounds(-65, 120);
        session.Hold("d", 40);
        // At top 120 the same move must stop at the wall, with Left + 15 between -19 and -17, far
        // short of the 1.7 an open path gives.
        Assert.InRange(session.Player.GetBounds().Left + 15, -19f, -17f);

        // Against the long cornflakes shelf from the left, and a checkout rectangle from below.
        session.PlaceBounds(240, 140);
        session.Hold("d", 20);
        // 20 frames would move 33.3 px to left 273.3; Left + 15 ending between 258 and 260 means
        // the shelf stopped the raccoon after only a few pixels.
        Assert.InRange(session.Player.GetBounds().Left + 15, 258f, 260f);
        session.PlaceBounds(60, 180);
        session.Hold("w", 20);
        // From top 180, 20 frames up would reach about 146.7; the checkout must hold Top between
        // 171 and 173.
        Assert.InRange(session.Player.GetBounds().Top, 171f, 173f);
    }

    [Fact]
    public void TheSixItemsInTurnWinTheGame()
    {
        var run = Start();
        var window = Display.FocusWindow();
        PressEnter(window);
        // One Item object holds all six item sprites; the raccoon is put on each of them in turn,
        // from item1 to item6.
        var item = Game.gameObjects.OfType<Item>().First();
        var items = new[] { item.item1, item.item2, item.item3, item.item4, item.item5, item.item6 };

        for (var i = 0; i < items.Length; i++)
        {
            var shown = items[i].GetGlobalBounds();
            // The placement repeats on every poll because the game's own thread keeps moving the
            // raccoon; a pickup shows as the item's Position leaving the corner it was drawn at.
            Assert.True(Display.Wait(() =>
            {
                Game.player.previousPosition = new Vector2f(shown.Left - 30, shown.Top - 20);
                Game.player.player.Position = Game.player.previousPosition;
                return !items[i].Position.Equals(new Vector2f(shown.Left, shown.Top));
            }), $"item {i + 1} was not picked up");
            // Items 1 to 5 must each play Food and leave gameWon false, so only the sixth can win.
            if (i < 5)
            {
                Assert.Equal(SoundStatus.Playing, Internal.Sound("Food").Status);
                Assert.False(Collision.gameWon);
            }
        }

        Assert.True(Collision.gameWon);
        // Winning must stop Background, play Win and, within 5 s, show a text screen.
        Assert.Equal(SoundStatus.Stopped, Internal.Sound("Background").Status);
        Assert.Equal(SoundStatus.Playing, Internal.Sound("Win").Status);
        Assert.True(Display.Wait(() => Display.ShowsTextScreen(Display.Screenshot(window))), "no win screen");

        Display.Xdotool("key Escape");
        Assert.True(run.Join(10000));
    }

    [Fact]
    public void CustomersWalkTurnAtWallsAndChaseTheRaccoon()
    {
        using var session = new Session();
        var enemy = session.Get<Enemy>();
        var enemy2 = session.Get<Enemy2>();
        var enemy3 = session.Get<Enemy3>();
        var start = (enemy.enemySprite.Position, enemy2.enemySprite2.Position, enemy3.enemySprite3.Position);

        // Within 10 frames the first and third customers must move right and the second down.
        session.Frames(10);
        Assert.True(enemy.enemySprite.Position.X > start.Item1.X);
        Assert.True(enemy2.enemySprite2.Position.Y > start.Item2.Y);
        Assert.True(enemy3.enemySprite3.Position.X > start.Item3.X);

        // Each customer walks 45 px a second: its Update runs once a frame.
        var walked = (enemy.enemySprite.Position, enemy2.enemySprite2.Position, enemy3.enemySprite3.Position);
        // 60 frames of 1/60 s make one second, so each customer must cover 45 px in a straight
        // line, checked to one decimal place, without turning in that second.
        session.Frames(60);
        Assert.Equal(45f, Distance(walked.Item1, enemy.enemySprite.Position), 1);
        Assert.Equal(45f, Distance(walked.Item2, enemy2.enemySprite2.Position), 1);
        Assert.Equal(45f, Distance(walked.Item3, enemy3.enemySprite3.Position), 1);

        // Scatter turns back at the right wall.
        enemy.enemySprite.Position = new Vector2f(870, 215);
        // From x 870 the customer must reach the wall and flip moveDirection.X below zero; five
        // more frames must then carry it back to the left.
        Assert.True(session.FramesUntil(() => enemy.moveDirection.X < 0));
        var turned = enemy.enemySprite.Position.X;
        session.Frames(5);
        Assert.True(enemy.enemySprite.Position.X < turned);

        // Inside the third customer's circle, it chases the raccoon.
        session.PlaceBounds(enemy3.enemySprite3.Position.X - 60, enemy3.enemySprite3.Position.Y - 40);
        // The distance before the chase; after 10 frames the customer must be in Chase and nearer
        // to the raccoon.
        var distance = Distance(session.Player.player.Position, enemy3.enemySprite3.Position);
        session.Frames(10);
        Assert.Equal(Enemy3.Enemy3State.Chase, enemy3.currentState);
        Assert.True(Distance(session.Player.player.Position, enemy3.enemySprite3.Position) < distance);
    }

    private static float Distance(Vector2f a, Vector2f b) => MathF.Sqrt((a.X - b.X) * (a.X - b.X) + (a.Y - b.Y) * (a.Y - b.Y));

    [Fact]
    public void EachTouchCostsAHeartAndTheLastOneEndsTheGame()
    {
        using var session = new Session();
        var enemy3 = session.Get<Enemy3>();
        var hearts = session.Get<Lifes>().hearts;

        // Three touches count the hearts down to 2, 1 and 0, each putting the raccoon's hitbox 5
        // px inside the customer's.
        for (var left = 2; left >= 0; left--)
        {
            var bounds = enemy3.GetBounds();
            session.PlaceBounds(bounds.Left + 5, bounds.Top + 5);
            session.Frames(1);
            Assert.Equal(left, hearts.Count);
            // Every touch but the last must play Fail, send both raccoon and customer to their
            // start positions and set isHurt; waiting for isHurt to clear puts the next touch
            // after the grace.
            if (left > 0)
            {
                Assert.Equal(SoundStatus.Playing, Internal.Sound("Fail").Status);
                Assert.Equal(session.Player.startPosition, session.Player.player.Position);
                Assert.Equal(enemy3.startPosition, enemy3.enemySprite3.Position);
                Assert.True(Display.Wait(() => !Collision.isHurt), "the grace did not end");
            }
        }

        // The last heart ends the game: Background stops, GameOver plays, and the text screen is
        // expected in the very next screenshot, with no Wait.
        Assert.True(Collision.gameEnded);
        Assert.Equal(SoundStatus.Stopped, Internal.Sound("Background").Status);
        Assert.Equal(SoundStatus.Playing, Internal.Sound("GameOver").Status);
        Assert.True(Display.ShowsTextScreen(Display.Screenshot(session.WindowId)));
    }

    [Fact]
    public void SpaceHidesTheRaccoonInACanAndQBringsItBack()
    {
        using var session = new Session();
        var player = session.Player;
        // The position after two frames is the spot the raccoon must come back to after leaving
        // the can.
        session.PlaceBounds(278, -10);
        session.Frames(2);
        var stood = player.player.Position;

        session.Hold("space", 1);
        // The first GarbageCan in gameObjects must still be flagged after a frame in which every
        // can has run its Update.
        Assert.True(session.Get<GarbageCan>().isHidden, "the other cans undid the hiding");
        Assert.True(session.FramesUntil(() => player.isHidden));
        var camera = Game.cameraView.Center;
        session.Frames(5);
        // While hidden, the raccoon is parked at (-300, -300) and the camera stays where it was.
        Assert.Equal(new Vector2f(-300, -300), player.player.Position);
        Assert.Equal(camera, Game.cameraView.Center);

        // 'q' leaves the can; one frame later both the raccoon and the camera centre must be back
        // on the spot where it stood.
        session.Hold("q", 1);
        Assert.True(session.FramesUntil(() => !player.isHidden));
        session.Frames(1);
        Assert.Equal(stood, player.player.Position);
        Assert.Equal(stood, Game.cameraView.Center);
    }

    [Fact]
    public void AssetsAreLoadedOncePerNameAndTheFirstLoadWins()
    {
        using var session = new Session();
        var textures = Internal.Cache("Textures");
        // Two names give two cache entries.
        Assert.NotSame(textures["heart"], textures["heart2"]);

        var heart = textures["heart"];
        // A second load under a taken name with another file must leave the first object in place;
        // sounds, music and fonts are checked the same way below.
        Internal.Call("AssetManager", "LoadTexture", "heart", "./Assets/GarbageCan.png");
        Assert.Same(heart, textures["heart"]);

        var food = Internal.Sound("Food");
        Internal.Call("AssetManager", "LoadSound", "Food", "./Assets/Music/Fail.wav");
        Assert.Same(food, Internal.Sound("Food"));

        // Win is loaded once under Music first, so that there is an entry for the second load to
        // leave alone.
        Internal.Call("AssetManager", "LoadMusic", "Win", "./Assets/Music/Win.wav");
        var music = Internal.Cache("Music")["Win"];
        Internal.Call("AssetManager", "LoadMusic", "Win", "./Assets/Music/Fail.wav");
        Assert.Same(music, Internal.Cache("Music")["Win"]);

        var font = Internal.Cache("Fonts")["Font"];
        Internal.Call("AssetManager", "LoadFont", "Font", "./Assets/DejaVuSans.ttf");
        Assert.Same(font, Internal.Cache("Fonts")["Font"]);
    }

    [Fact]
    public void DebugDrawDrawsLinesOutlinesAndFilledRectanglesOnTheGameWindow()
    {
        using var session = new Session();
        var red = new Color(255, 0, 0);
        var green = new Color(0, 255, 0);
        var yellow = new Color(255, 255, 0);
        // Draws straight on the window between Clear and Display, outside any game frame, so only
        // these shapes are on screen for the screenshot.
        session.Window.Clear(Color.Black);
        // The filled 40 × 30 rectangle at (100, 100) covers (120, 115), and the IntRect one at
        // (200, 100) covers (220, 115).
        Internal.Call("DebugDraw", "DrawRectangle", new Vector2f(100, 100), 40, 30, red);
        Internal.Call("DebugDraw", "DrawRectangle", new IntRect(200, 100, 40, 30), green);
        // x 300.5 is the centre of pixel column 300, so the vertical line from y 100 to 140 lands
        // on that column and covers (300, 120).
        Internal.Call("DebugDraw", "DrawLine", new Vector2f(300.5f, 100), new Vector2f(300.5f, 140), yellow);
        // The outline at (400.5, 100.5) puts its left edge on column 400 and its bottom edge at y
        // 130.5 on row 130, while the inside at (420, 115) stays black.
        Internal.Call("DebugDraw", "DrawRectOutline", new Vector2f(400.5f, 100.5f), 40, 30, red);
        Internal.Call("DebugDraw", "DrawRectOutline", new IntRect(500, 100, 40, 30), green);
        session.Window.Display();

        var pixels = Display.Screenshot(session.WindowId);
        Assert.Equal(red, Display.Pixel(pixels, 120, 115));
        Assert.Equal(green, Display.Pixel(pixels, 220, 115));
        Assert.Equal(yellow, Display.Pixel(pixels, 300, 120));
        Assert.Equal(red, Display.Pixel(pixels, 400, 115));
        Assert.Equal(red, Display.Pixel(pixels, 420, 130));
        Assert.Equal(Color.Black, Display.Pixel(pixels, 420, 115));
        // This outline starts on a whole coordinate, so its left edge may fall on column 499, 500
        // or 501, and any of them counts.
        Assert.Contains(green, new[] { 499, 500, 501 }.Select(x => Display.Pixel(pixels, x, 115)));
        Assert.Equal(Color.Black, Display.Pixel(pixels, 520, 115));
    }
}
