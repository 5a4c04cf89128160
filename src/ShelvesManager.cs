/*
 * Builds the static store layout once in Initialize and draws it every frame. Two rotated sprites
 * and four RectangleShapes made by BorderManager with Color.Transparent come first. After them, a
 * list of shelf and trolley sprites is filled, each created from its own texture key, scaled and
 * placed at a fixed position. Update does nothing, so the layout never changes after setup unless
 * outside code edits the public sprites or lists. Draw paints the two rotated sprites, then the
 * sprite list in insertion order, then the shapes, so the order in which Initialize adds items
 * sets which one covers which.
 */
using System.Collections.Generic;
using SFML.Graphics;
using SFML.System;

namespace MMP1
{
    /// <summary>
    /// Initialize must run before Draw, because kassa1 and kassa2 stay null until then.
    /// </summary>
    public class ShelvesManager : GameObject
    {
        /// <summary>
        /// The readonly modifier only fixes the list reference, so other code can still add to or
        /// remove from it, and Draw picks up any change.
        /// </summary>
        public readonly List<Sprite> shelveList = new List<Sprite>();
        /// <summary>
        /// This holds the four RectangleShapes created alongside the two rotated sprites. They are
        /// drawn after every sprite, so they sit on top of them.
        /// </summary>
        public readonly List<RectangleShape> shelveList2 = new List<RectangleShape>();
        public Sprite kassa1;
        public Sprite kassa2;

        /// <summary>
        /// Each texture gets a distinct key even where several keys share one file, such as
        /// Kassading1 and Kassading2. Reusing a key that is already registered would depend on how
        /// AssetManager.LoadTexture handles duplicates.
        /// </summary>
        public override void Initialize()
        {
            // LvL Kassa
            AssetManager.LoadTexture("Kassa1", "./Assets/shelves/Kassa1.png");
            kassa1 = new Sprite(AssetManager.Textures["Kassa1"]);
            kassa1.Scale = new Vector2f(2.6f, 2.6f);
            kassa1.Position = new Vector2f(120f, 135f);
            // With the default top-left origin, a 90 degree rotation turns the texture's width
            // downward and its height to the left. This sprite therefore spans x from 120 minus
            // 2.6 times the texture height up to 120, and y from 135 down by 2.6 times the width.
            kassa1.Rotation = 90.0f;
            // The source rectangle is rebuilt at (0, 0) with the texture's own size, so the whole
            // image is used and is not a cell of a sheet.
            kassa1.TextureRect = new IntRect(0, 0, kassa1.TextureRect.Width, kassa1.TextureRect.Height);
            // BorderManager.CreateRectangleShape gets two vectors and a colour. The colour here is
            // Color.Transparent, so any visible result when drawn depends on what that helper sets
            // beyond the fill.
            var tempShape = BorderManager.CreateRectangleShape(new Vector2f(50f, 135f), new Vector2f(70f, 36f), Color.Transparent);
            shelveList2.Add(tempShape);
            // This is a second, smaller shape placed next to the first one for the same rotated
            // sprite.
            var tempShape1 = BorderManager.CreateRectangleShape(new Vector2f(90f, 170f), new Vector2f(20f, 30f), Color.Transparent);
            shelveList2.Add(tempShape1);
            
            AssetManager.LoadTexture("Kassa2", "./Assets/shelves/Kassa2.png");
            kassa2 = new Sprite(AssetManager.Textures["Kassa2"]);
            kassa2.Scale = new Vector2f(2.6f, 2.6f);
            kassa2.Position = new Vector2f(60f, 320f);
            // At 270 degrees the texture's width points upward and its height to the right. The
            // sprite covers x from 60 to 60 plus 2.6 times the height, and y from 320 up by 2.6
            // times the width.
            kassa2.Rotation = 270.0f;
            kassa2.TextureRect = new IntRect(0, 0, kassa2.TextureRect.Width, kassa2.TextureRect.Height);
            
            // These two shapes pair with kassa2, the way the first two pair with kassa1, using
            // mirrored vertical coordinates.
            var tempShape2 = BorderManager.CreateRectangleShape(new Vector2f(60f, 283f), new Vector2f(70f, 36f), Color.Transparent);
            shelveList2.Add(tempShape2);
            
            var tempShape3 = BorderManager.CreateRectangleShape(new Vector2f(70f, 255f), new Vector2f(20f, 30f), Color.Transparent);
            shelveList2.Add(tempShape3);

            ///Kassading1
            AssetManager.LoadTexture("Kassading1", "./Assets/shelves/Kassadinger.png");
            // From here on, each sprite is added to shelveList, and its place in the list decides
            // its drawing layer against its neighbours.
            var tempSprite11 = new Sprite(AssetManager.Textures["Kassading1"]);
            tempSprite11.Scale = new Vector2f(1.3f, 1.3f);
            tempSprite11.Position = new Vector2f(55f, 60f);
            tempSprite11.TextureRect = new IntRect(0, 0, tempSprite11.TextureRect.Width, tempSprite11.TextureRect.Height);
            shelveList.Add(tempSprite11);

            // This is the same image as Kassading1 under a different key, placed lower at y 390 to
            // mirror the first one at y 60.
            AssetManager.LoadTexture("Kassading2", "./Assets/shelves/Kassadinger.png");
            var tempSprite12 = new Sprite(AssetManager.Textures["Kassading2"]);
            tempSprite12.Scale = new Vector2f(1.3f, 1.3f);
            tempSprite12.Position = new Vector2f(55f, 390f);
            tempSprite12.TextureRect = new IntRect(0, 0, tempSprite12.TextureRect.Width, tempSprite12.TextureRect.Height);
            shelveList.Add(tempSprite12);

            // Most of the shelves come in top and bottom pairs: this one at y 35 and its twin,
            // langesRegal2, at y 397.
            AssetManager.LoadTexture("langesRegal1", "./Assets/shelves/LangesRegal.png");
            var tempSprite13 = new Sprite(AssetManager.Textures["langesRegal1"]);
            tempSprite13.Scale = new Vector2f(0.5f, 0.5f);
            tempSprite13.Position = new Vector2f(135f, 35f);
            tempSprite13.TextureRect = new IntRect(0, 0, tempSprite13.TextureRect.Width, tempSprite13.TextureRect.Height);
            shelveList.Add(tempSprite13);

            // The single shelf is added after the long one and sits at x 166, inside the long
            // shelf's area that starts at x 135, so where they overlap it is drawn over it.
            AssetManager.LoadTexture("einzelnesRegal1", "./Assets/shelves/EinzelnesRegal.png");
            var tempSprite14 = new Sprite(AssetManager.Textures["einzelnesRegal1"]);
            tempSprite14.Scale = new Vector2f(0.8f, 0.8f);
            tempSprite14.Position = new Vector2f(166f, 58f);
            tempSprite14.TextureRect = new IntRect(0, 0, tempSprite14.TextureRect.Width, tempSprite14.TextureRect.Height);
            shelveList.Add(tempSprite14);

            AssetManager.LoadTexture("langesRegal2", "./Assets/shelves/LangesRegal.png");
            var tempSprite15 = new Sprite(AssetManager.Textures["langesRegal2"]);
            tempSprite15.Scale = new Vector2f(0.5f, 0.5f);
            tempSprite15.Position = new Vector2f(135f, 397f);
            tempSprite15.TextureRect = new IntRect(0, 0, tempSprite15.TextureRect.Width, tempSprite15.TextureRect.Height);
            shelveList.Add(tempSprite15);

            AssetManager.LoadTexture("einzelnesRegal2", "./Assets/shelves/EinzelnesRegal.png");
            var tempSprite16 = new Sprite(AssetManager.Textures["einzelnesRegal2"]);
            tempSprite16.Scale = new Vector2f(0.8f, 0.8f);
            tempSprite16.Position = new Vector2f(166f, 374f);
            tempSprite16.TextureRect = new IntRect(0, 0, tempSprite16.TextureRect.Width, tempSprite16.TextureRect.Height);
            shelveList.Add(tempSprite16);

            // The three cornflakes images form one group per half: the rear piece is added first,
            // then the long one and then the front one, so each later piece is drawn over the
            // earlier ones.
            AssetManager.LoadTexture("cornflakesShelf1b", "./Assets/shelves/HinteresCornflakesRegal.png");
            var tempSprite17 = new Sprite(AssetManager.Textures["cornflakesShelf1b"]);
            tempSprite17.Scale = new Vector2f(0.6f, 0.6f);
            tempSprite17.Position = new Vector2f(320f, 85f);
            tempSprite17.TextureRect = new IntRect(0, 0, tempSprite17.TextureRect.Width, tempSprite17.TextureRect.Height);
            shelveList.Add(tempSprite17);

            // The long piece sits at (260, 135), 60 px left of and 50 px below the rear piece at
            // (320, 85).
            AssetManager.LoadTexture("cornflakesShelf1a", "./Assets/shelves/LangesCornflakesRegal.png");
            var tempSprite18 = new Sprite(AssetManager.Textures["cornflakesShelf1a"]);
            tempSprite18.Scale = new Vector2f(0.6f, 0.6f);
            tempSprite18.Position = new Vector2f(260f, 135f);
            tempSprite18.TextureRect = new IntRect(0, 0, tempSprite18.TextureRect.Width, tempSprite18.TextureRect.Height);
            shelveList.Add(tempSprite18);

            // The front piece is added last in the upper group, so it covers both other cornflakes
            // sprites wherever they overlap.
            AssetManager.LoadTexture("cornflakesShelf1c", "./Assets/shelves/VorderesCornflakesRegal.png");
            var tempSprite19 = new Sprite(AssetManager.Textures["cornflakesShelf1c"]);
            tempSprite19.Scale = new Vector2f(0.6f, 0.6f);
            tempSprite19.Position = new Vector2f(380f, 165f);
            tempSprite19.TextureRect = new IntRect(0, 0, tempSprite19.TextureRect.Width, tempSprite19.TextureRect.Height);
            shelveList.Add(tempSprite19);

            // In the lower group the order is reversed: the front piece comes first, so the long
            // and rear pieces added after it are drawn over it.
            AssetManager.LoadTexture("cornflakesShelf2c", "./Assets/shelves/VorderesCornflakesRegal.png");
            var tempSprite20 = new Sprite(AssetManager.Textures["cornflakesShelf2c"]);
            tempSprite20.Scale = new Vector2f(0.6f, 0.6f);
            tempSprite20.Position = new Vector2f(260f, 265f);
            tempSprite20.TextureRect = new IntRect(0, 0, tempSprite20.TextureRect.Width, tempSprite20.TextureRect.Height);
            shelveList.Add(tempSprite20);

            AssetManager.LoadTexture("cornflakesShelf2a", "./Assets/shelves/LangesCornflakesRegal.png");
            var tempSprite21 = new Sprite(AssetManager.Textures["cornflakesShelf2a"]);
            tempSprite21.Scale = new Vector2f(0.6f, 0.6f);
            tempSprite21.Position = new Vector2f(260f, 285f);
            tempSprite21.TextureRect = new IntRect(0, 0, tempSprite21.TextureRect.Width, tempSprite21.TextureRect.Height);
            shelveList.Add(tempSprite21);

            AssetManager.LoadTexture("cornflakesShelf2b", "./Assets/shelves/HinteresCornflakesRegal.png");
            var tempSprite22 = new Sprite(AssetManager.Textures["cornflakesShelf2b"]);
            tempSprite22.Scale = new Vector2f(0.6f, 0.6f);
            tempSprite22.Position = new Vector2f(320f, 305f);
            tempSprite22.TextureRect = new IntRect(0, 0, tempSprite22.TextureRect.Width, tempSprite22.TextureRect.Height);
            shelveList.Add(tempSprite22);

            AssetManager.LoadTexture("longMilkShelf1", "./Assets/shelves/LangesMilchRegal.png");
            var tempSprite23 = new Sprite(AssetManager.Textures["longMilkShelf1"]);
            tempSprite23.Scale = new Vector2f(0.6f, 0.6f);   
            // A y of -16 places the top of this shelf above the origin, so its first 16 px fall
            // outside a view that starts at 0.
            tempSprite23.Position = new Vector2f(370f, -16f);
            tempSprite23.TextureRect = new IntRect(0, 0, tempSprite23.TextureRect.Width, tempSprite23.TextureRect.Height);
            shelveList.Add(tempSprite23);

            AssetManager.LoadTexture("shortMilkShelf1", "./Assets/shelves/KurzesMilchRegal.png");
            var tempSprite24 = new Sprite(AssetManager.Textures["shortMilkShelf1"]);
            tempSprite24.Scale = new Vector2f(0.6f, 0.6f);
            // The short milk shelf is added after the long one, so it is drawn over the long shelf
            // where the two meet.
            tempSprite24.Position = new Vector2f(407f, 15f);
            tempSprite24.TextureRect = new IntRect(0, 0, tempSprite24.TextureRect.Width, tempSprite24.TextureRect.Height);
            shelveList.Add(tempSprite24);

            AssetManager.LoadTexture("longMilkShelf2", "./Assets/shelves/LangesMilchRegal.png");
            var tempSprite25 = new Sprite(AssetManager.Textures["longMilkShelf2"]);
            tempSprite25.Scale = new Vector2f(0.6f, 0.6f);   
            // This is the lower twin of longMilkShelf1. Its y of 447 pairs with 416 for
            // shortMilkShelf2, mirroring -16 and 15 above.
            tempSprite25.Position = new Vector2f(370f, 447f);
            tempSprite25.TextureRect = new IntRect(0, 0, tempSprite25.TextureRect.Width, tempSprite25.TextureRect.Height);
            shelveList.Add(tempSprite25);

            AssetManager.LoadTexture("shortMilkShelf2", "./Assets/shelves/KurzesMilchRegal.png");
            var tempSprite26 = new Sprite(AssetManager.Textures["shortMilkShelf2"]);
            tempSprite26.Scale = new Vector2f(0.6f, 0.6f);
            tempSprite26.Position = new Vector2f(407f, 416f);
            tempSprite26.TextureRect = new IntRect(0, 0, tempSprite26.TextureRect.Width, tempSprite26.TextureRect.Height);
            shelveList.Add(tempSprite26);

            // The vegetable shelves repeat the same three images in both halves at x 520, 552 and
            // 590. Only the y values differ, and they are not an exact mirror.
            AssetManager.LoadTexture("vegetablesShelf1a", "./Assets/shelves/LangesGemüseRegal1.png");
            var tempSprite27 = new Sprite(AssetManager.Textures["vegetablesShelf1a"]);
            tempSprite27.Scale = new Vector2f(0.6f, 0.6f);
            tempSprite27.Position = new Vector2f(520f, 105f);
            tempSprite27.TextureRect = new IntRect(0, 0, tempSprite27.TextureRect.Width, tempSprite27.TextureRect.Height);
            shelveList.Add(tempSprite27);

            AssetManager.LoadTexture("vegetablesShelf1b", "./Assets/shelves/Karottenregal.png");
            var tempSprite28 = new Sprite(AssetManager.Textures["vegetablesShelf1b"]);
            tempSprite28.Scale = new Vector2f(0.6f, 0.6f);
            tempSprite28.Position = new Vector2f(552f, 72f);
            tempSprite28.TextureRect = new IntRect(0, 0, tempSprite28.TextureRect.Width, tempSprite28.TextureRect.Height);
            shelveList.Add(tempSprite28);

            // This sprite is added last of the upper vegetable group, so at (590, 137) it is drawn
            // over the other two where they overlap.
            AssetManager.LoadTexture("vegetablesShelf1c", "./Assets/shelves/GemischtesGemüse.png");
            var tempSprite29 = new Sprite(AssetManager.Textures["vegetablesShelf1c"]);
            tempSprite29.Scale = new Vector2f(0.6f, 0.6f);
            tempSprite29.Position = new Vector2f(590f, 137f);
            tempSprite29.TextureRect = new IntRect(0, 0, tempSprite29.TextureRect.Width, tempSprite29.TextureRect.Height);
            shelveList.Add(tempSprite29);

            AssetManager.LoadTexture("vegetablesShelf2a", "./Assets/shelves/LangesGemüseRegal1.png");
            var tempSprite30 = new Sprite(AssetManager.Textures["vegetablesShelf2a"]);
            tempSprite30.Scale = new Vector2f(0.6f, 0.6f);
            tempSprite30.Position = new Vector2f(520f, 320f);
            tempSprite30.TextureRect = new IntRect(0, 0, tempSprite30.TextureRect.Width, tempSprite30.TextureRect.Height);
            shelveList.Add(tempSprite30);

            AssetManager.LoadTexture("vegetablesShelf2b", "./Assets/shelves/Karottenregal.png");
            var tempSprite31 = new Sprite(AssetManager.Textures["vegetablesShelf2b"]);
            tempSprite31.Scale = new Vector2f(0.6f, 0.6f);
            tempSprite31.Position = new Vector2f(552f, 352f);
            tempSprite31.TextureRect = new IntRect(0, 0, tempSprite31.TextureRect.Width, tempSprite31.TextureRect.Height);
            shelveList.Add(tempSprite31);

            AssetManager.LoadTexture("vegetablesShelf2c", "./Assets/shelves/GemischtesGemüse.png");
            var tempSprite32 = new Sprite(AssetManager.Textures["vegetablesShelf2c"]);
            tempSprite32.Scale = new Vector2f(0.6f, 0.6f);
            // At y 256 this lower mixed-vegetable sprite sits above the other two lower pieces, at
            // 320 and 352, unlike the upper group, where it is the lowest.
            tempSprite32.Position = new Vector2f(590f, 256f);
            tempSprite32.TextureRect = new IntRect(0, 0, tempSprite32.TextureRect.Width, tempSprite32.TextureRect.Height);
            shelveList.Add(tempSprite32);

            // The two wide shelves use different images, BreitesRegal1 and BreitesRegal2, at the
            // same x of 720, for the top and bottom.
            AssetManager.LoadTexture("bigShelf1", "./Assets/shelves/BreitesRegal1.png");
            var tempSprite33 = new Sprite(AssetManager.Textures["bigShelf1"]);
            tempSprite33.Scale = new Vector2f(0.6f, 0.6f);
            tempSprite33.Position = new Vector2f(720f, 40f);
            tempSprite33.TextureRect = new IntRect(0, 0, tempSprite33.TextureRect.Width, tempSprite33.TextureRect.Height);
            shelveList.Add(tempSprite33);

            AssetManager.LoadTexture("bigShelf2", "./Assets/shelves/BreitesRegal2.png");
            var tempSprite34 = new Sprite(AssetManager.Textures["bigShelf2"]);
            tempSprite34.Scale = new Vector2f(0.6f, 0.6f);
            tempSprite34.Position = new Vector2f(720f, 362f);
            tempSprite34.TextureRect = new IntRect(0, 0, tempSprite34.TextureRect.Width, tempSprite34.TextureRect.Height);
            shelveList.Add(tempSprite34);

            // Both trolley sprites share one image under two keys and sit 110 px apart vertically,
            // at y 160 and 270.
            AssetManager.LoadTexture("trolley1", "./Assets/shelves/Einkaufswagengruppe.png");
            var tempSprite35 = new Sprite(AssetManager.Textures["trolley1"]);
            tempSprite35.Scale = new Vector2f(0.6f, 0.6f);
            tempSprite35.Position = new Vector2f(750f, 160f);
            tempSprite35.TextureRect = new IntRect(0, 0, tempSprite35.TextureRect.Width, tempSprite35.TextureRect.Height);
            shelveList.Add(tempSprite35);

            // This is the last sprite added, so it is drawn above every other entry in shelveList.
            AssetManager.LoadTexture("trolley2", "./Assets/shelves/Einkaufswagengruppe.png");
            var tempSprite36 = new Sprite(AssetManager.Textures["trolley2"]);
            tempSprite36.Scale = new Vector2f(0.6f, 0.6f);
            tempSprite36.Position = new Vector2f(750f, 270f);
            tempSprite36.TextureRect = new IntRect(0, 0, tempSprite36.TextureRect.Width, tempSprite36.TextureRect.Height);
            shelveList.Add(tempSprite36);
        }

        /// <summary>
        /// Nothing here changes per frame; all positions stay as Initialize set them.
        /// </summary>
        public override void Update(float deltaTime)
        {
        }

        /// <summary>
        /// The rotated sprites are drawn first, so any shelf sprite that overlaps them covers them.
        /// </summary>
        public override void Draw(RenderWindow window)
        {
            window.Draw(kassa1);
            window.Draw(kassa2);

            // This loop follows the insertion order from Initialize, which is what gives the
            // layering described above.
            foreach (var shelve in shelveList)
            {
                window.Draw(shelve);
            }

            // The shapes are drawn last, on top of every sprite, with whatever fill and outline
            // BorderManager gave them.
            foreach (var shelve2 in shelveList2)
            {
                window.Draw(shelve2);
            }
        }
    }
}
