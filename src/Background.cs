/*
 * Loads the background and rules images, turns each into a scaled and positioned sprite once, and
 * draws both every frame without changing them. Initialize must run before Draw, since Draw uses
 * both sprites.
 */
using SFML.Graphics;
using SFML.System;

namespace MMP1;

public class Background : GameObject
{
    public Sprite background;

    public Sprite rules;
    public override void Initialize()
    {
        AssetManager.LoadTexture("Background", "./Assets/Background.png"); 
        background = new Sprite(AssetManager.Textures["Background"]);
        background.Scale = new Vector2f(0.6f, 0.6f);
        background.Position = new Vector2f(-775f, -522f);
        background.TextureRect = new IntRect(0, 0, background.TextureRect.Width, background.TextureRect.Height);

        AssetManager.LoadTexture("Rules", "./Assets/RulesRosa2.png");
        rules = new Sprite(AssetManager.Textures["Rules"]);
        rules.Scale = new Vector2f(0.25f, 0.25f);
        rules.Position = new Vector2f(-400f, -150f);
        rules.TextureRect = new IntRect(0, 0, rules.TextureRect.Width, rules.TextureRect.Height);
    }

    public override void Update(float deltaTime)
    {
    }

    public override void Draw(RenderWindow window)
    {
        window.Draw(background);
        // Drawn after the background so the rules image lies on top of it.
        window.Draw(rules);
    }
}
