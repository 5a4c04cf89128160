/*
 * Loads two textures into the shared AssetManager and wraps each one in a sprite that is scaled,
 * rotated and placed. Draw renders both sprites each frame, and Update does nothing.
 */
using SFML.Graphics;
using SFML.System;


namespace MMP1
{
    public class Shelves : GameObject
    {
        public Sprite kassa1;
        public Sprite kassa2;
        public Sprite kassading1;
        public Sprite kassading2;
      

        public override void Initialize()
        {
          
            
            // The same key is used to store the texture and to read it back from
            // AssetManager.Textures, so the two strings must match.
            AssetManager.LoadTexture("Kassa1", "./Assets/shelves/Kassa1.png");
            kassa1 = new Sprite(AssetManager.Textures["Kassa1"]);
            // A scale of 2.6 turns a 20-pixel-wide texture into a 52-pixel-wide sprite. The
            // rotation turns the sprite about its origin, which this code leaves at the top-left
            // corner.
            kassa1.Scale = new Vector2f(2.6f, 2.6f);
            kassa1.Position = new Vector2f(120,145);
            kassa1.Rotation = 90;
            // The rect starts at (0, 0) and keeps its current width and height, so the whole
            // texture is shown.
            kassa1.TextureRect = new IntRect(0,0,kassa1.TextureRect.Width,kassa1.TextureRect.Height);

            AssetManager.LoadTexture("Kassa2", "./Assets/shelves/Kassa2.png");
            kassa2 = new Sprite(AssetManager.Textures["Kassa2"]);
            kassa2.Scale = new Vector2f(2.6f, 2.6f);
            kassa2.Position = new Vector2f(60,330);
            // In SFML a positive angle turns clockwise, so 270 degrees is a quarter turn
            // counterclockwise, the reverse of kassa1's 90.
            kassa2.Rotation = 270;
            kassa2.TextureRect = new IntRect(0, 0, kassa2.TextureRect.Width, kassa2.TextureRect.Height);



            
        }

        public override void Update(float deltaTime)
        {
         
        }


        public override void Draw(RenderWindow window)
        {
            window.Draw(kassa1);
            window.Draw(kassa2);
            
        }
    }
}
