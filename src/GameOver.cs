/*
 * Two-line text screen, white on black, reporting the lost game.
 */
using SFML.Graphics;

namespace MMP1;

public class GameOver : Screen
{
    public GameOver(RenderWindow window) : base(window, "Game over", "The customers caught the raccoon")
    {
    }
}
