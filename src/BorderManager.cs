/*
 * Builds a fixed set of invisible rectangles as the level's walls and keeps them in borderList,
 * which Game passes to the collision checks for the player and the enemies. The shapes are drawn
 * every frame but filled with a transparent colour, so they never show.
 */
using System.Collections.Generic;
using SFML.Graphics;
using SFML.System;

namespace MMP1
{
    public class BorderManager : GameObject
    {
        public readonly List<RectangleShape> borderList = new();

        /// <summary>
        /// Two frames are built. The inner one has its top at y -25, its bottom at y 480, its right
        /// side at x 915 and its left side at x -17 in two pieces. The outer one has walls at x -95
        /// and 1000 and at y -100 and 600.
        /// </summary>
        public override void Initialize()
        {
            RectangleShape rectangle = CreateRectangleShape(new Vector2f(1000, -100), new Vector2f(10, 800), Color.Transparent);
            borderList.Add(rectangle);

            RectangleShape rectangle2 = CreateRectangleShape(new Vector2f(-15, 480), new Vector2f(950, 10), Color.Transparent);
            borderList.Add(rectangle2);

            RectangleShape rectangle3 = CreateRectangleShape(new Vector2f(-15, -25), new Vector2f(950, 10), Color.Transparent);
            borderList.Add(rectangle3);

            RectangleShape rectangle4 = CreateRectangleShape(new Vector2f(915, -15), new Vector2f(10, 500), Color.Transparent);
            borderList.Add(rectangle4);

            // The two left pieces cover y -20 to 190 and y 285 to 490, which leaves an opening
            // between them; Enemy's start position (-10, 195) lies in that opening.
            RectangleShape rectangle5 = CreateRectangleShape(new Vector2f(-17, -20), new Vector2f(10, 210), Color.Transparent);
            borderList.Add(rectangle5);

            RectangleShape rectangle6 = CreateRectangleShape(new Vector2f(-17, 285), new Vector2f(10, 205), Color.Transparent);
            borderList.Add(rectangle6);

            RectangleShape rectangle7 = CreateRectangleShape(new Vector2f(-95, -100), new Vector2f(10, 800), Color.Transparent);
            borderList.Add(rectangle7);

            RectangleShape rectangle8 = CreateRectangleShape(new Vector2f(-100, 600), new Vector2f(1200, 10), Color.Transparent);
            borderList.Add(rectangle8);

            RectangleShape rectangle9 = CreateRectangleShape(new Vector2f(-100, -100), new Vector2f(1200, 10), Color.Transparent);
            borderList.Add(rectangle9);
        }

        public static RectangleShape CreateRectangleShape(Vector2f position, Vector2f size, Color color)
        {
            var shape = new RectangleShape(size);

            shape.Position = position;
            shape.FillColor = color;

            return shape;
        }

        public override void Update(float deltaTime)
        {
        }

        public override void Draw(RenderWindow window)
        {
            foreach (var border in borderList) window.Draw(border);
        }
    }
}
