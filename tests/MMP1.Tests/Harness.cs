using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using SFML.Audio;
using SFML.Graphics;
using SFML.System;
using SFML.Window;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MMP1.Tests;

/// <summary>The X display that xvfb-run gives the tests: keys go in and screenshots come out.</summary>
internal static class Display
{
    public const string Title = "MMT-B2023 MMP1 - SYDALIX DALTEREN";

    public static string Xdotool(string arguments)
    {
        var process = Process.Start(new ProcessStartInfo("xdotool", arguments) { RedirectStandardOutput = true });
        var output = process.StandardOutput.ReadToEnd();
        process.WaitForExit();
        return output.Trim();
    }

    /// <summary>The newest visible game window, focused so that its key events reach the game.</summary>
    public static string FocusWindow()
    {
        var id = Xdotool($"search --sync --onlyvisible --name \"{Title}\"").Split('\n').Last();
        Xdotool($"windowfocus {id}");
        return id;
    }

    public static void KeyDown(string key) => Xdotool("keydown " + key);
    public static void KeyUp(string key) => Xdotool("keyup " + key);

    /// <summary>The window's pixels as RGB bytes, row by row.</summary>
    public static byte[] Screenshot(string window)
    {
        var file = Path.GetTempFileName();
        Process.Start("import", $"-window {window} -depth 8 rgb:{file}").WaitForExit();
        var pixels = File.ReadAllBytes(file);
        File.Delete(file);
        return pixels;
    }

    public static Color Pixel(byte[] pixels, int x, int y)
    {
        var i = (y * Game.WIDTH + x) * 3;
        return new Color(pixels[i], pixels[i + 1], pixels[i + 2]);
    }

    /// <summary>True for a text screen: black with white text, none of the game's colours.</summary>
    public static bool ShowsTextScreen(byte[] pixels)
    {
        var white = 0;
        for (var i = 0; i < pixels.Length; i += 3)
        {
            if (pixels[i] != pixels[i + 1] || pixels[i] != pixels[i + 2]) return false;
            if (pixels[i] == 255) white++;
        }
        return white > 100;
    }

    public static bool Wait(Func<bool> condition, int milliseconds = 5000)
    {
        var clock = Stopwatch.StartNew();
        while (!condition())
        {
            if (clock.ElapsedMilliseconds > milliseconds) return false;
            Thread.Sleep(20);
        }
        return true;
    }
}

/// <summary>The game's internal classes, reached by name.</summary>
internal static class Internal
{
    private static readonly Assembly game = typeof(Game).Assembly;

    public static object Call(string type, string method, params object[] arguments) =>
        game.GetType("MMP1." + type).GetMethod(method, arguments.Select(a => a.GetType()).ToArray()).Invoke(null, arguments);

    /// <summary>One of AssetManager's caches: Textures, Sounds, Music or Fonts.</summary>
    public static IDictionary Cache(string name) => (IDictionary)game.GetType("MMP1.AssetManager").GetField(name).GetValue(null);

    public static Sound Sound(string name) => (Sound)Cache("Sounds")[name];

    public static void ResetStatics()
    {
        Game.gameObjects.Clear();
        Game.isFollowingPlayer = true;
        GarbageCan.garbageCans.Clear();
        GarbageCan.isRaccoon = false;
        Collision.gameEnded = false;
        Collision.gameWon = false;
        Collision.isHurt = false;
        Enemy.isCollidingWithPlayer = false;
        Enemy2.isCollidingWithPlayer = false;
        Enemy3.isCollidingWithPlayer = false;
    }
}

/// <summary>A real Game with its window, driven frame by frame with the calls that Run makes.</summary>
internal sealed class Session : IDisposable
{
    public const float FrameTime = 1f / 60f;
    private static readonly string[] keys = { "w", "a", "s", "d", "q", "space" };
    public readonly Game Game;
    public readonly string WindowId;

    public Session()
    {
        Internal.ResetStatics();
        Game = new Game();
        Game.Initialize();
        WindowId = Display.FocusWindow();
    }

    public RenderWindow Window => (RenderWindow)typeof(Game).GetField("window", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Game);
    public Player Player => Game.player;
    public T Get<T>() => Game.gameObjects.OfType<T>().First();

    public void Frames(int count)
    {
        for (var i = 0; i < count; i++)
        {
            Game.HandleEvents();
            Game.Draw();
            Game.Update(FrameTime);
            Thread.Sleep(1);
        }
    }

    /// <summary>Runs frames one by one until the condition holds; false if it doesn't within Display.Wait's limit.</summary>
    public bool FramesUntil(Func<bool> condition) => Display.Wait(() =>
    {
        Frames(1);
        return condition();
    });

    /// <summary>Puts the player where its hitbox's top-left corner is at the given point.</summary>
    public void PlaceBounds(float left, float top)
    {
        Player.previousPosition = new Vector2f(left - 35, top - 27);
        Player.player.Position = Player.previousPosition;
    }

    /// <summary>Presses the keys and pumps frames until the game has seen them all.</summary>
    public void Press(params string[] names)
    {
        foreach (var name in names) Display.KeyDown(name);
        Pump(() => names.All(name => InputManager.Instance.GetKeyPressed(ToKey(name))));
    }

    public void Release(params string[] names)
    {
        foreach (var name in names) Display.KeyUp(name);
        Pump(() => names.All(name => !InputManager.Instance.GetKeyPressed(ToKey(name))));
    }

    /// <summary>Holds the key for that many frames, once the game has seen it go down.</summary>
    public void Hold(string name, int frames)
    {
        Press(name);
        Frames(frames);
        Release(name);
    }

    private void Pump(Func<bool> seen)
    {
        Assert.True(Display.Wait(() =>
        {
            Game.HandleEvents();
            return seen();
        }), "the window did not get the keys");
    }

    private static Keyboard.Key ToKey(string name) => name == "space" ? Keyboard.Key.Space : Enum.Parse<Keyboard.Key>(name.ToUpperInvariant());

    public void Dispose()
    {
        Release(keys);
        Game.CloseGame(this, new KeyEventArgs(Keyboard.Key.Escape));
    }
}
