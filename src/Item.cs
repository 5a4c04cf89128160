/*
 * Loads six item textures into sprites and draws them every frame. Only the first sprite gets an
 * on-screen position, (620, 280). The other five are put at (-400, -400), up and left of the
 * origin, and they stay there unless something changes their public Position. Initialize must run
 * before Draw, because the sprites are null until it does.
 */
using SFML.Graphics;
using SFML.System;

namespace MMP1
{
    public class Item : GameObject
    {
        /// <summary>
        /// The sprites are public, so other code can read or move them. Each one is built from its
        /// own AssetManager texture key.
        /// </summary>
        public Sprite item1; //Broccoli
        public Sprite item2;
        public Sprite item3;
        public Sprite item4;
        public Sprite item5;
        public Sprite item6;

        /// <summary>
        /// This is static and public, and only the first sprite's texture is loaded from it.
        /// Changing it before Initialize changes which image the first sprite shows.
        /// </summary>
        public static string startpath = "./Assets/items/Broccoli.png";

        public override void Initialize()
        {
            //Levels 1
            AssetManager.LoadTexture("Broccoli", startpath);
            item1 = new Sprite(AssetManager.Textures["Broccoli"]);
            item1.Scale = new Vector2f(0.9f,0.9f);
            item1.Position = new Vector2f(620f,280f);
            // The source rectangle is rebuilt at (0, 0) from its own width and height, so the
            // sprite keeps showing the whole texture with no sub-region cut out.
            item1.TextureRect = new IntRect(0, 0, item1.TextureRect.Width , item1.TextureRect.Height);

            AssetManager.LoadTexture("Donut", "./Assets/items/Donut.png");
            item2 = new Sprite(AssetManager.Textures["Donut"]);
            item2.Scale = new Vector2f(0.9f,0.9f);
            item2.Position = new Vector2f(-400f,-400f);
            item2.TextureRect = new IntRect(0, 0, item2.TextureRect.Width , item2.TextureRect.Height);

            AssetManager.LoadTexture("Bread", "./Assets/items/bread.png");
            item3 = new Sprite(AssetManager.Textures["Bread"]);
            // Scales differ per item, so drawn sizes are texture size times the scale; for
            // example, a 40 px wide bread texture would draw 60 px wide at 1.5.
            item3.Scale = new Vector2f(1.5f,1.5f);
            item3.Position = new Vector2f(-400f,-400f);
            item3.TextureRect = new IntRect(0, 0, item3.TextureRect.Width , item3.TextureRect.Height);

            AssetManager.LoadTexture("Carrot", "./Assets/items/Carrot.png");
            item4 = new Sprite(AssetManager.Textures["Carrot"]);
            item4.Scale = new Vector2f(1.1f,1.1f);
            item4.Position = new Vector2f(-400f,-400f);
            item4.TextureRect = new IntRect(0, 0, item4.TextureRect.Width , item4.TextureRect.Height);

            AssetManager.LoadTexture("Apple", "./Assets/items/Apple.png");
            item5 = new Sprite(AssetManager.Textures["Apple"]);
            item5.Scale = new Vector2f(1f,1f);
            item5.Position = new Vector2f(-400f,-400f);
            item5.TextureRect = new IntRect(0, 0, item5.TextureRect.Width , item5.TextureRect.Height);


            AssetManager.LoadTexture("NicNacs", "./Assets/items/NicNacs.png");
            item6 = new Sprite(AssetManager.Textures["NicNacs"]);
            item6.Scale = new Vector2f(1.1f,1.1f);
            item6.Position = new Vector2f(-400f,-400f);
            item6.TextureRect = new IntRect(0, 0, item6.TextureRect.Width , item6.TextureRect.Height);
        }

        public override void Update(float deltaTime)
        {
        }
        
        /// <summary>
        /// Sprites are drawn in call order, so where two overlap, the later one covers the earlier.
        /// </summary>
        public override void Draw(RenderWindow window)
        {
            window.Draw(item1);
            window.Draw(item2);
            window.Draw(item3);
            window.Draw(item4);
            window.Draw(item4);
            window.Draw(item5);
            window.Draw(item6);
        }
    }
}
