/*
 * Builds a fixed set of rectangles, each made by BorderManager.CreateRectangleShape with
 * Color.Transparent, and sorts them into four public lists named for the sides top, bottom, left
 * and right. Initialize fills the lists, Update does nothing, and Draw renders every shape in all
 * four lists. In this file, the list a shape joins is the only thing that sets it apart from the
 * others, so other code that reads the lists decides what each side means.
 */
using System.Collections.Generic;
using SFML.Graphics;
using SFML.System;
using SFML.Window;

namespace MMP1
{
    /// <summary>
    /// Overrides the three GameObject members Initialize, Update and Draw.
    /// </summary>
    public class Hitbox : GameObject
    {
        /// <summary>
        /// readonly fixes only the list reference, not its contents; Initialize appends to the same
        /// lists on each call, so calling it twice holds every shape twice.
        /// </summary>
        public readonly List<RectangleShape> hitBoxListTop = new List<RectangleShape>();
        public readonly List<RectangleShape> hitBoxListBottom = new List<RectangleShape>();
        /// <summary>
        /// Every shape in the left and right lists has a second vector whose x is smaller than its
        /// y, and every shape in the bottom list has the opposite; the top list holds both kinds,
        /// the exceptions being borderblue4 to 7.
        /// </summary>
        public readonly List<RectangleShape> hitBoxListLeft = new List<RectangleShape>();
        public readonly List<RectangleShape> hitBoxListRight = new List<RectangleShape>();



      
        /// <summary>
        /// Each rectangle is added to its list right after it is created, and its local name is
        /// never used again, so a shape can be moved to another list or removed by editing its own
        /// two lines.
        /// </summary>
        public override void Initialize()
        {

            //TOILETTE LEFT TOP
            RectangleShape borderweis1 = BorderManager.CreateRectangleShape(new Vector2f(136, 34), new Vector2f(115, 10), Color.Transparent);
            // The four borderweis shapes share the first x of 136 and the second vector (115, 10),
            // differ only in first y (34, 51, 397, 416), and all go into the top list.
            hitBoxListTop.Add(borderweis1);

            RectangleShape borderweis2 = BorderManager.CreateRectangleShape(new Vector2f(136, 51), new Vector2f(115, 10), Color.Transparent);
            hitBoxListTop.Add(borderweis2);

            //TOILETTE LEFT BOTTOM
            RectangleShape borderweis3 = BorderManager.CreateRectangleShape(new Vector2f(136, 397), new Vector2f(115, 10), Color.Transparent);
            hitBoxListTop.Add(borderweis3);

            RectangleShape borderweis4 = BorderManager.CreateRectangleShape(new Vector2f(136, 416), new Vector2f(115, 10), Color.Transparent);
            hitBoxListTop.Add(borderweis4);


            // borderred1 to 4 follow the same pattern at x 262 with second vector (165, 10) and
            // first y 135, 157, 283 and 306, again all into the top list.
            RectangleShape borderred1 = BorderManager.CreateRectangleShape(new Vector2f(262, 135), new Vector2f(165, 10), Color.Transparent);
            hitBoxListTop.Add(borderred1);

            RectangleShape borderred2 = BorderManager.CreateRectangleShape(new Vector2f(262, 157), new Vector2f(165, 10), Color.Transparent);
            hitBoxListTop.Add(borderred2);

            RectangleShape borderred3 = BorderManager.CreateRectangleShape(new Vector2f(262, 283), new Vector2f(165, 10), Color.Transparent);
            hitBoxListTop.Add(borderred3);

            RectangleShape borderred4 = BorderManager.CreateRectangleShape(new Vector2f(262, 306), new Vector2f(165, 10), Color.Transparent);
            hitBoxListTop.Add(borderred4);

            // The borderblue group is mixed: one shape each goes into the right, left and bottom
            // lists, and the rest go into the top list, including borderblue4 to 7, whose second
            // vectors are (10, 50) or (10, 58).
            RectangleShape borderblue1 = BorderManager.CreateRectangleShape(new Vector2f(425, 135), new Vector2f(5, 55), Color.Transparent);
            hitBoxListRight.Add(borderblue1);

            RectangleShape borderblue3 = BorderManager.CreateRectangleShape(new Vector2f(10, 40), new Vector2f(10, 40), Color.Transparent);
            hitBoxListLeft.Add(borderblue3);

            RectangleShape borderblue4 = BorderManager.CreateRectangleShape(new Vector2f(320, 89), new Vector2f(10, 50), Color.Transparent);
            hitBoxListTop.Add(borderblue4);

            RectangleShape borderblue5 = BorderManager.CreateRectangleShape(new Vector2f(344, 89), new Vector2f(10, 50), Color.Transparent);
            hitBoxListTop.Add(borderblue5);

            RectangleShape borderblue6 = BorderManager.CreateRectangleShape(new Vector2f(320, 315), new Vector2f(10, 58), Color.Transparent);
            hitBoxListTop.Add(borderblue6);

            RectangleShape borderblue7 = BorderManager.CreateRectangleShape(new Vector2f(344, 315), new Vector2f(10, 58), Color.Transparent);
            hitBoxListTop.Add(borderblue7);

            RectangleShape borderblue8 = BorderManager.CreateRectangleShape(new Vector2f(381, 190), new Vector2f(47, 10), Color.Transparent);
            hitBoxListBottom.Add(borderblue8);  

            RectangleShape borderblue9 = BorderManager.CreateRectangleShape(new Vector2f(261, 265), new Vector2f(46, 10), Color.Transparent);
            hitBoxListTop.Add(borderblue9);  



            // The borderwhite shapes alternate: those with first y 104 and 319 go to the top list,
            // those with 133 and 349 to the bottom list, and all have a second vector close to
            // (128, 5).
            RectangleShape borderwhite1 = BorderManager.CreateRectangleShape(new Vector2f(519, 104), new Vector2f(128, 5 ), Color.Transparent);
            hitBoxListTop.Add(borderwhite1);  

            RectangleShape borderwhite2 = BorderManager.CreateRectangleShape(new Vector2f(521, 133), new Vector2f(128, 5 ), Color.Transparent);
            hitBoxListBottom.Add(borderwhite2);

            RectangleShape borderwhite3 = BorderManager.CreateRectangleShape(new Vector2f(519, 319), new Vector2f(129, 5), Color.Transparent);
            hitBoxListTop.Add(borderwhite3);

            RectangleShape borderwhite4 = BorderManager.CreateRectangleShape(new Vector2f(521, 349), new Vector2f(128, 5), Color.Transparent);
            hitBoxListBottom.Add(borderwhite4);
           

            // borderyellow1 to 8 alternate left and right: in each pair the smaller first x (585
            // or 550) goes to the left list and the larger (619, 618 or 575) to the right list.
            RectangleShape borderyellow1 = BorderManager.CreateRectangleShape(new Vector2f(585, 135), new Vector2f(5, 65), Color.Transparent);
            hitBoxListLeft.Add(borderyellow1);

            RectangleShape borderyellow2 = BorderManager.CreateRectangleShape(new Vector2f(619, 135), new Vector2f(5, 65), Color.Transparent);
            hitBoxListRight.Add(borderyellow2);

            RectangleShape borderyellow3 = BorderManager.CreateRectangleShape(new Vector2f(585, 256), new Vector2f(5, 65 ), Color.Transparent);
            hitBoxListLeft.Add(borderyellow3);


            RectangleShape borderyellow4 = BorderManager.CreateRectangleShape(new Vector2f(618, 256), new Vector2f(5, 65), Color.Transparent);
            hitBoxListRight.Add(borderyellow4);

            RectangleShape borderyellow5 = BorderManager.CreateRectangleShape(new Vector2f(550, 73 ), new Vector2f(10, 31), Color.Transparent);
            hitBoxListLeft.Add(borderyellow5);
 
            RectangleShape borderyellow6 = BorderManager.CreateRectangleShape(new Vector2f(575, 73), new Vector2f(10, 31), Color.Transparent);
            hitBoxListRight.Add(borderyellow6);
            
            RectangleShape borderyellow7 = BorderManager.CreateRectangleShape(new Vector2f(550, 352), new Vector2f(10, 31 ), Color.Transparent);
            hitBoxListLeft.Add(borderyellow7);
            
            RectangleShape borderyellow8 = BorderManager.CreateRectangleShape(new Vector2f(575, 352 ), new Vector2f(10, 31), Color.Transparent);
            hitBoxListRight.Add(borderyellow8); 
            
            // borderyellow9 and 10 share x 585 and second vector (37, 5); the one at y 199 goes to
            // the bottom list and the one at y 252 to the top list.
            RectangleShape borderyellow9 = BorderManager.CreateRectangleShape(new Vector2f(585, 199), new Vector2f(37, 5), Color.Transparent);
            hitBoxListBottom.Add(borderyellow9);
            
            RectangleShape borderyellow10 = BorderManager.CreateRectangleShape(new Vector2f(585, 252 ), new Vector2f(37, 5), Color.Transparent);
            hitBoxListTop.Add(borderyellow10);

            // The borderDarkblue shapes split the same way: first y 137 goes to top and 160 to
            // bottom, and first x 92 or 51 goes to left and 101 or 109 to right.
            RectangleShape borderDarkblue1 = BorderManager.CreateRectangleShape(new Vector2f(53, 137 ), new Vector2f(65, 10), Color.Transparent);
            hitBoxListTop.Add(borderDarkblue1);
            
            RectangleShape borderDarkblue2 = BorderManager.CreateRectangleShape(new Vector2f(53, 160 ), new Vector2f(65, 10), Color.Transparent);
            hitBoxListBottom.Add(borderDarkblue2);
            
            RectangleShape borderDarkblue3 = BorderManager.CreateRectangleShape(new Vector2f(92, 170 ), new Vector2f(8, 30), Color.Transparent);
            hitBoxListLeft.Add(borderDarkblue3);
            
            RectangleShape borderDarkblue4 = BorderManager.CreateRectangleShape(new Vector2f(101, 170 ), new Vector2f(8, 30), Color.Transparent);
            hitBoxListRight.Add(borderDarkblue4);

            RectangleShape borderDarkblue5 = BorderManager.CreateRectangleShape(new Vector2f(51, 136 ), new Vector2f(10, 35), Color.Transparent);
            hitBoxListLeft.Add(borderDarkblue5);
            
            RectangleShape borderDarkblue6 = BorderManager.CreateRectangleShape(new Vector2f(109, 136 ), new Vector2f(10, 35), Color.Transparent);
            hitBoxListRight.Add(borderDarkblue6);

            RectangleShape borderDarkblue7 = BorderManager.CreateRectangleShape(new Vector2f(53, 137 ), new Vector2f(65, 10), Color.Transparent);
            hitBoxListTop.Add(borderDarkblue7);
            
            RectangleShape borderDarkblue8 = BorderManager.CreateRectangleShape(new Vector2f(53, 160 ), new Vector2f(65, 10), Color.Transparent);
            hitBoxListBottom.Add(borderDarkblue8);
            
            RectangleShape borderDarkblue9 = BorderManager.CreateRectangleShape(new Vector2f(92, 170 ), new Vector2f(8, 30), Color.Transparent);
            hitBoxListLeft.Add(borderDarkblue9);
            
            RectangleShape borderDarkblue10 = BorderManager.CreateRectangleShape(new Vector2f(101,170 ), new Vector2f(8, 30), Color.Transparent);
            hitBoxListRight.Add(borderDarkblue10);

            RectangleShape borderDarkblue11 = BorderManager.CreateRectangleShape(new Vector2f(51, 136 ), new Vector2f(10, 34), Color.Transparent);
            hitBoxListLeft.Add(borderDarkblue11);
            
            RectangleShape borderDarkblue12 = BorderManager.CreateRectangleShape(new Vector2f(109, 136 ), new Vector2f(10, 34), Color.Transparent);
            hitBoxListRight.Add(borderDarkblue12);


            // bordergron1 to 4 share second vector (128, 10), with first y 169 and 279 in the top
            // list and 200 and 310 in the bottom list; bordergron5 to 8 share (10, 40), with first
            // x 752 in the left list and 870 in the right list.
            RectangleShape bordergron1 = BorderManager.CreateRectangleShape(new Vector2f(752,169), new Vector2f(128, 10), Color.Transparent);
            hitBoxListTop.Add(bordergron1);

            RectangleShape bordergron2 = BorderManager.CreateRectangleShape(new Vector2f(752,200), new Vector2f(128, 10), Color.Transparent);
            hitBoxListBottom.Add(bordergron2);

            RectangleShape bordergron3 = BorderManager.CreateRectangleShape(new Vector2f(752, 279), new Vector2f(128, 10), Color.Transparent);
            hitBoxListTop.Add(bordergron3);

            RectangleShape bordergron4 = BorderManager.CreateRectangleShape(new Vector2f(752, 310), new Vector2f(128, 10), Color.Transparent);
            hitBoxListBottom.Add(bordergron4);

            RectangleShape bordergron5 = BorderManager.CreateRectangleShape(new Vector2f(752, 169), new Vector2f(10, 40), Color.Transparent);
            hitBoxListLeft.Add(bordergron5);

            RectangleShape bordergron6 = BorderManager.CreateRectangleShape(new Vector2f(870, 169), new Vector2f(10, 40), Color.Transparent);
            hitBoxListRight.Add(bordergron6);

            RectangleShape bordergron7 = BorderManager.CreateRectangleShape(new Vector2f(752, 279 ), new Vector2f(10, 40), Color.Transparent);
            hitBoxListLeft.Add(bordergron7);

            RectangleShape bordergron8 = BorderManager.CreateRectangleShape(new Vector2f(870, 279 ), new Vector2f(10, 40), Color.Transparent);
            hitBoxListRight.Add(bordergron8);

            // borderOrange repeats that split twice. In the first set, top takes y 41, bottom y
            // 94, left x 721 and right x 774; the second set does the same with y 362 and 416, and
            // its side shapes start at y 363.
            RectangleShape borderOrange1 = BorderManager.CreateRectangleShape(new Vector2f(721, 41), new Vector2f(62, 10), Color.Transparent);
            hitBoxListTop.Add(borderOrange1);

            RectangleShape borderOrange2 = BorderManager.CreateRectangleShape(new Vector2f(721, 94), new Vector2f(62, 10), Color.Transparent);
            hitBoxListBottom.Add(borderOrange2);
        
            RectangleShape borderOrange3 = BorderManager.CreateRectangleShape(new Vector2f(721, 41), new Vector2f(10, 62), Color.Transparent);
            hitBoxListLeft.Add(borderOrange3);
            
            RectangleShape borderOrange4 = BorderManager.CreateRectangleShape(new Vector2f(774, 41 ), new Vector2f(10, 62), Color.Transparent);
            hitBoxListRight.Add(borderOrange4);
            
            RectangleShape borderOrange5 = BorderManager.CreateRectangleShape(new Vector2f(721, 362 ), new Vector2f(62, 10), Color.Transparent);
            hitBoxListTop.Add(borderOrange5);
            
            RectangleShape borderOrange6 = BorderManager.CreateRectangleShape(new Vector2f(721, 416 ), new Vector2f(62, 10), Color.Transparent);
            hitBoxListBottom.Add(borderOrange6);
        
            RectangleShape borderOrange7 = BorderManager.CreateRectangleShape(new Vector2f(721, 363 ), new Vector2f(10, 62), Color.Transparent);
            hitBoxListLeft.Add(borderOrange7);
            
            RectangleShape borderOrange8 = BorderManager.CreateRectangleShape(new Vector2f(774, 363 ), new Vector2f(10, 62), Color.Transparent);
            hitBoxListRight.Add(borderOrange8);


        }


         /// <summary>
         /// Empty override: nothing here changes the shapes after Initialize, so they stay where
         /// they were created unless other code changes them through the public lists.
         /// </summary>
         public override void Update(float deltaTime)
        {
           
        }
       
        /// <summary>
        /// Walks the lists in the order top, bottom, left, right. Each shape was created with
        /// Color.Transparent, and a shape added to any of the four lists is drawn without any
        /// change to this method.
        /// </summary>
        public override void Draw(RenderWindow window)
        {
            foreach(RectangleShape hitObject in hitBoxListTop)
            {
                window.Draw(hitObject);
            }
        
             foreach(RectangleShape hitObject in hitBoxListBottom)
            {
                window.Draw(hitObject);
            }
            
             foreach(RectangleShape hitObject in hitBoxListLeft)
            {
                window.Draw(hitObject);
            }
            
            foreach(RectangleShape hitObject in hitBoxListRight)
            {
                window.Draw(hitObject);
            }
           
        }

    }
}
