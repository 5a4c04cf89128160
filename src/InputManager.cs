using System.Collections.Generic;
using SFML.Graphics;
using SFML.Window;

namespace MMP1;

/// <summary>
/// One shared keyboard state for the whole game, fed by the game window's key events.
/// </summary>
public class InputManager
{
    public static readonly InputManager Instance = new();

    private readonly HashSet<Keyboard.Key> keysDown = new();

    public void Initialize(RenderWindow window)
    {
        window.KeyPressed += (sender, args) => keysDown.Add(args.Code);
        window.KeyReleased += (sender, args) => keysDown.Remove(args.Code);
    }

    // True on every frame while the key is held down.
    public bool GetKeyPressed(Keyboard.Key key)
    {
        return keysDown.Contains(key);
    }

    // The state is kept by the window's events, so there is nothing left to do once a frame.
    public void Update(float deltaTime)
    {
    }
}
