/*
 * Debug helpers that draw lines, rectangle outlines and filled rectangles onto one shared window
 * held in ActiveWindow. Every method draws straight to that window, so it must be assigned before
 * any of them is called. Outlines are built from four separate two-vertex line draws, and filled
 * rectangles from a new RectangleShape made on each call.
 */
using SFML.Graphics;
using SFML.System;

namespace MMP1;

// Static class with debug methods
internal static class DebugDraw
{
    //Public variable for window
    public static RenderWindow ActiveWindow
    {
        // Each draw method uses this window with no null check, so it must be set first.
        get;
        set;
    }

    // Draws a line from one point to another.
    public static void DrawLine(Vector2f startPoint, Vector2f endPoint, Color color)
    {
        Vertex[] lineVertices =
        {
            new Vertex(startPoint, color),
            new Vertex(endPoint, color)
        };

        // With PrimitiveType.Lines, vertices are taken in pairs, so starting at index 0 with count
        // 2 draws exactly one segment.
        ActiveWindow.Draw(lineVertices, 0, 2, PrimitiveType.Lines);
    }

    // Draws a rectangle outline.
    public static void DrawRectOutline(Vector2f position, int width, int height, Color color)
    {
        // Corners in SFML screen space, where y grows downward: point1 bottom-left, point2
        // top-left, point3 top-right, point4 bottom-right. For position (10,20), width 30, height
        // 5 they are (10,25), (10,20), (40,20), (40,25).
        Vector2f point1 = new Vector2f(position.X, position.Y + height);
        Vector2f point2 = new Vector2f(position.X, position.Y);
        Vector2f point3 = new Vector2f(position.X + width, position.Y);
        Vector2f point4 = new Vector2f(position.X + width, position.Y + height);

        // Edges are drawn left, top, right, then bottom, and the last one returns to point1 to
        // close the outline.
        Vertex[] lineVertices =
        {
            new Vertex(point1, color),
            new Vertex(point2, color)
        };

        ActiveWindow.Draw(lineVertices, 0, 2, PrimitiveType.Lines);

        lineVertices = new Vertex[]
        {
            new Vertex(point2, color),
            new Vertex(point3, color)
        };

        ActiveWindow.Draw(lineVertices, 0, 2, PrimitiveType.Lines);

        lineVertices = new Vertex[]
        {
            new Vertex(point3, color),
            new Vertex(point4, color)
        };

        ActiveWindow.Draw(lineVertices, 0, 2, PrimitiveType.Lines);

        lineVertices = new Vertex[]
        {
            new Vertex(point4, color),
            new Vertex(point1, color)
        };

        ActiveWindow.Draw(lineVertices, 0, 2, PrimitiveType.Lines);
    }

    // Draws a rectangle outline.
    public static void DrawRectOutline(IntRect intRect, Color color)
    {
        // The IntRect's integer Left and Top become the float position, and its Width and Height
        // are added to those floats below.
        Vector2f position = new Vector2f(intRect.Left, intRect.Top);
        int width = intRect.Width;
        int height = intRect.Height;
        
        // Same corner order and edge order as the other DrawRectOutline overload.
        Vector2f point1 = new Vector2f(position.X, position.Y + height);
        Vector2f point2 = new Vector2f(position.X, position.Y);
        Vector2f point3 = new Vector2f(position.X + width, position.Y);
        Vector2f point4 = new Vector2f(position.X + width, position.Y + height);

        Vertex[] lineVertices =
        {
            new Vertex(point1, color),
            new Vertex(point2, color)
        };

        ActiveWindow.Draw(lineVertices, 0, 2, PrimitiveType.Lines);

        lineVertices = new Vertex[]
        {
            new Vertex(point2, color),
            new Vertex(point3, color)
        };

        ActiveWindow.Draw(lineVertices, 0, 2, PrimitiveType.Lines);

        lineVertices = new Vertex[]
        {
            new Vertex(point3, color),
            new Vertex(point4, color)
        };

        ActiveWindow.Draw(lineVertices, 0, 2, PrimitiveType.Lines);

        lineVertices = new Vertex[]
        {
            new Vertex(point4, color),
            new Vertex(point1, color)
        };

        ActiveWindow.Draw(lineVertices, 0, 2, PrimitiveType.Lines);
    }

    // Draws a filled rectangle.
    public static void DrawRectangle(Vector2f position, int width, int height, Color color)
    {
        // The shape's Position is its top-left corner, and only the fill is set, so no outline is
        // drawn.
        RectangleShape Rectangle = new RectangleShape(new Vector2f(width, height));
        Rectangle.Position = position;
        Rectangle.FillColor = color;

        ActiveWindow.Draw(Rectangle);
    }

    // Draws a filled rectangle.
    public static void DrawRectangle(IntRect rect, Color color)
    {
        // Same as the other DrawRectangle overload, with the size and top-left corner taken from
        // the IntRect.
        RectangleShape Rectangle = new RectangleShape(new Vector2f(rect.Width, rect.Height));
        Rectangle.Position = new Vector2f(rect.Left, rect.Top);
        Rectangle.FillColor = color;

        ActiveWindow.Draw(Rectangle);
    }
}
