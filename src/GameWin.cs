/*
 * Two-line text screen, white on black, reporting the won game.
 */
using SFML.Graphics;

namespace MMP1;

public class GameWin : Screen
{
    public GameWin(RenderWindow window) : base(window, "You won!", "The raccoon got all six items")
    {
    }
}
