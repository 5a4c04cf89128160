/*
 * Builds three heart sprites from the same image file, each under its own texture key, and draws
 * whatever the public hearts list holds, in list order. All three get the same scale 1.7 and
 * position (768, 432).
 */
using System.Collections.Generic;
using SFML.Graphics;
using SFML.System;

namespace MMP1;

public class Lifes : GameObject
{
    /// <summary>
    /// The list is public, so adding or removing sprites changes what Draw shows; an empty list
    /// draws nothing.
    /// </summary>
    public List<Sprite> hearts = new List<Sprite>();

    public override void Initialize()
    {
        AssetManager.LoadTexture("heart", "./Assets/Heart.png");
        var heart = new Sprite(AssetManager.Textures["heart"])
        {
            Scale = new Vector2f(1.7f, 1.7f),
            Position = new Vector2f(768f, 432f)
        };
        hearts.Add(heart);

        AssetManager.LoadTexture("heart2", "./Assets/Heart.png");
        var heart2 = new Sprite(AssetManager.Textures["heart2"])
        {
            Scale = new Vector2f(1.7f, 1.7f),
            Position = new Vector2f(768f, 432f)
        };
        hearts.Add(heart2);

        AssetManager.LoadTexture("heart3", "./Assets/Heart.png");
        var heart3 = new Sprite(AssetManager.Textures["heart3"])
        {
            Scale = new Vector2f(1.7f, 1.7f),
            Position = new Vector2f(768f, 432f)
        };
        hearts.Add(heart3);
    }

    public override void Update(float deltaTime)
    {
        
    }
    
    public override void Draw(RenderWindow window)
    {
        foreach (var heart in hearts)
        {
            window.Draw(heart);
        }
    }
}
