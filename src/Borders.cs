/*
 * Builds a fixed level layout from SFML rectangles: thirteen brown shelf pieces and four
 * transparent edge strips. Initialize creates and places every shape, Update leaves them
 * unchanged, and Draw renders them all each frame. The shapes are public fields, so other code can
 * read their positions and bounds. The fields stay unassigned until Initialize runs, so it has to
 * be called before Draw.
 */
using SFML.Graphics;
using SFML.System;
using SFML.Audio;

namespace MMP1
{
    public class Borders : GameObject
    {
        /// <summary>
        /// The number in each shelf name is its group and the letter is its piece; the two or three
        /// overlapping rectangles of one group make up one shelf outline.
        /// </summary>
        public RectangleShape shelf1a;
        public RectangleShape shelf1b;
        public RectangleShape shelf1c;
        public RectangleShape shelf2a;
        public RectangleShape shelf2b;
        public RectangleShape shelf2c;
        public RectangleShape shelf3a;
        public RectangleShape shelf3b;
        public RectangleShape shelf4a;
        public RectangleShape shelf4b;
        public RectangleShape shelf5a;
        public RectangleShape shelf5b;
        public RectangleShape shelf5c;
        public RectangleShape border1;
        public RectangleShape border2;
        public RectangleShape border3;
        public RectangleShape border4;

       
        public override void Initialize()
        {
           
            // Size is width by height in pixels and Position is the top-left corner, so this bar
            // covers x 320 to 460 and y 260 to 280.
            shelf1a = new RectangleShape(new Vector2f(140, 20)); // broj u zagradi označava duljinu
            shelf1a.Position = new Vector2f(320, 260);
            shelf1a.FillColor = new Color(132, 79, 57);

            // This 20 by 60 upright starts at the bar's top edge, so it spans y 260 to 320 and
            // reaches 40 pixels below the bar at x 380 to 400.
            shelf1b = new RectangleShape(new Vector2f(20, 60));
            shelf1b.Position = new Vector2f(380, 260);
            shelf1b.FillColor = new Color(132, 79, 57);

            // The 40 by 20 tab at (400, 240) ends at y 260, so it rests exactly on top of the bar.
            shelf1c = new RectangleShape(new Vector2f(40, 20));
            shelf1c.Position = new Vector2f(400, 240);
            shelf1c.FillColor = new Color(132, 79, 57);

            // Shelf 2 is shelf 1 turned upside down: its upright runs from y 100 to 160, 40 pixels
            // above the bar, and its tab sits under the bar at y 160 to 180.
            shelf2a = new RectangleShape(new Vector2f(140, 20));
            shelf2a.Position = new Vector2f(320, 140);
            shelf2a.FillColor = new Color(132, 79, 57);

            shelf2b = new RectangleShape(new Vector2f(20, 60));
            shelf2b.Position = new Vector2f(380, 100);
            shelf2b.FillColor = new Color(132, 79, 57);

            shelf2c = new RectangleShape(new Vector2f(40, 20));
            shelf2c.Position = new Vector2f(340, 160);
            shelf2c.FillColor = new Color(132, 79, 57);

            shelf3a = new RectangleShape(new Vector2f(140, 20));
            shelf3a.Position = new Vector2f(320, 390);
            shelf3a.FillColor = new Color(132, 79, 57);

            shelf3b = new RectangleShape(new Vector2f(60, 20));
            shelf3b.Position = new Vector2f(360, 370);
            shelf3b.FillColor = new Color(132, 79, 57);

            shelf4a = new RectangleShape(new Vector2f(140, 20));
            shelf4a.Position = new Vector2f(320, 10);
            shelf4a.FillColor = new Color(132, 79, 57);

            shelf4b = new RectangleShape(new Vector2f(60, 20));
            shelf4b.Position = new Vector2f(360, 30);
            shelf4b.FillColor = new Color(132, 79, 57);


            shelf5a = new RectangleShape(new Vector2f(140, 20));
            shelf5a.Position = new Vector2f(170, 70);
            shelf5a.FillColor = new Color(132, 79, 57);

            shelf5b = new RectangleShape(new Vector2f(20, 60));
            shelf5b.Position = new Vector2f(230, 90);
            shelf5b.FillColor = new Color(132, 79, 57);

            shelf5c = new RectangleShape(new Vector2f(20, 40));
            shelf5c.Position = new Vector2f(250, 30);
            shelf5c.FillColor = new Color(132, 79, 57);


            // The four borders are filled with Color.Transparent, so drawing them shows nothing.
            // They frame the area as a left strip at x -15 to -5, a right strip at x 915 to 925, a
            // top strip at y -15 to -5 and a bottom strip at y 480 to 490.
            border1 = new RectangleShape(new Vector2f(10, 500));
            border1.Position = new Vector2f(-15, -15);
            border1.FillColor = Color.Transparent;
           
            border2 = new RectangleShape(new Vector2f(950, 10));
            border2.Position = new Vector2f(-15, 480);
            border2.FillColor = Color.Transparent;

            border3 = new RectangleShape(new Vector2f(950, 10));
            border3.Position = new Vector2f(-15, -15);
            border3.FillColor = Color.Transparent;

            border4 = new RectangleShape(new Vector2f(10, 500));
            border4.Position = new Vector2f(915, -15);
            border4.FillColor = Color.Transparent;
        }

        public override void Update(float deltaTime)
        {
           
        }


        public override void Draw(RenderWindow window)
        {


            // The shelves are drawn before the borders, but because the borders are transparent
            // this order does not change what appears.
            window.Draw(shelf1a);
            window.Draw(shelf1b);
            window.Draw(shelf1c);
            window.Draw(shelf2a);
            window.Draw(shelf2b);
            window.Draw(shelf2c);
            window.Draw(shelf3a);
            window.Draw(shelf3b);
            window.Draw(shelf4a);
            window.Draw(shelf4b);
            window.Draw(shelf5a);
            window.Draw(shelf5b);
            window.Draw(shelf5c);
            window.Draw(border1);
            window.Draw(border2);
            window.Draw(border3);
            window.Draw(border4);

        }
    }
}
