/*
 * Two-line text screen naming Enter to start and Escape to quit.
 */
using SFML.Graphics;

namespace MMP1;

public class Mainmenu : Screen
{
    public Mainmenu(RenderWindow window) : base(window, "Press Enter to start", "Press Escape to quit")
    {
    }
}
