using SFML.Graphics;
using SFML.System;

namespace MMP1;

/// <summary>
/// A full-window screen of text lines; Mainmenu, GameOver and GameWin differ only in their lines.
/// </summary>
public abstract class Screen
{
    private readonly RenderWindow window;
    private readonly Text[] texts;

    protected Screen(RenderWindow window, params string[] lines)
    {
        this.window = window;
        AssetManager.LoadFont("Font", "./Assets/DejaVuSans.ttf");
        texts = new Text[lines.Length];
        for (var i = 0; i < lines.Length; i++)
        {
            texts[i] = new Text(lines[i], AssetManager.Fonts["Font"], 28);
            texts[i].FillColor = Color.White;
            texts[i].Position = new Vector2f(60f, 150f + 60f * i);
        }
    }

    public void Draw()
    {
        window.Clear(Color.Black);
        foreach (var text in texts) window.Draw(text);
        window.Display();
    }
}
