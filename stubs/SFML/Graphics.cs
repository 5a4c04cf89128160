// Replacement for SFML.Net (SFML.Graphics): hands on to Debian's CSFML 2.5 (libcsfml-graphics.so.2.5).
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using SFML.System;
using SFML.Window;

namespace SFML.Graphics
{
    [StructLayout(LayoutKind.Sequential)]
    public struct Color
    {
        public byte R;
        public byte G;
        public byte B;
        public byte A;

        public Color(byte r, byte g, byte b, byte a = 255)
        {
            R = r;
            G = g;
            B = b;
            A = a;
        }

        public static readonly Color Transparent = new(0, 0, 0, 0);
        public static readonly Color Blue = new(0, 0, 255);
        public static readonly Color White = new(255, 255, 255);
        public static readonly Color Black = new(0, 0, 0);
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct IntRect
    {
        public int Left;
        public int Top;
        public int Width;
        public int Height;

        public IntRect(int left, int top, int width, int height)
        {
            Left = left;
            Top = top;
            Width = width;
            Height = height;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct FloatRect
    {
        public float Left;
        public float Top;
        public float Width;
        public float Height;

        /// <summary>True when the two rectangles share an area; a negative size counts from the other edge.</summary>
        public bool Intersects(FloatRect other)
        {
            var left = Math.Max(Math.Min(Left, Left + Width), Math.Min(other.Left, other.Left + other.Width));
            var top = Math.Max(Math.Min(Top, Top + Height), Math.Min(other.Top, other.Top + other.Height));
            var right = Math.Min(Math.Max(Left, Left + Width), Math.Max(other.Left, other.Left + other.Width));
            var bottom = Math.Min(Math.Max(Top, Top + Height), Math.Max(other.Top, other.Top + other.Height));
            return left < right && top < bottom;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct Vertex
    {
        public Vector2f Position;
        public Color Color;
        public Vector2f TexCoords;

        public Vertex(Vector2f position, Color color)
        {
            Position = position;
            Color = color;
            TexCoords = default;
        }
    }

    public enum PrimitiveType
    {
        Points,
        Lines
    }

    /// <summary>Position, rotation, scale and origin; GameObject derives from it.</summary>
    public class Transformable
    {
        public virtual Vector2f Position { get; set; }
        public virtual float Rotation { get; set; }
        public virtual Vector2f Scale { get; set; } = new(1, 1);
        public virtual Vector2f Origin { get; set; }
    }

    /// <summary>
    /// A CSFML object (sfSprite, sfRectangleShape, sfCircleShape, sfText) whose functions share the
    /// type's prefix; they are looked up once per name in the native library.
    /// </summary>
    public abstract unsafe class NativeDrawable : Transformable
    {
        private static readonly IntPtr library = NativeLibrary.Load(Native.Graphics);
        private static readonly Dictionary<string, IntPtr> functions = new();
        internal readonly IntPtr Handle;
        /// <summary>sfRenderWindow_drawSprite for an sfSprite, sfRenderWindow_drawCircleShape for an sfCircleShape.</summary>
        internal readonly IntPtr DrawFunction;
        private readonly string prefix;

        protected NativeDrawable(string prefix)
        {
            this.prefix = prefix;
            Handle = ((delegate* unmanaged<IntPtr>)Function("create"))();
            DrawFunction = Export("sfRenderWindow_draw" + prefix.Substring(2));
        }

        internal static IntPtr Export(string name)
        {
            lock (functions)
            {
                if (!functions.TryGetValue(name, out var function))
                {
                    function = NativeLibrary.GetExport(library, name);
                    functions.Add(name, function);
                }
                return function;
            }
        }

        protected IntPtr Function(string name) => Export(prefix + "_" + name);

        protected Vector2f GetVector(string name) => ((delegate* unmanaged<IntPtr, Vector2f>)Function(name))(Handle);
        protected void SetVector(string name, Vector2f value) => ((delegate* unmanaged<IntPtr, Vector2f, void>)Function(name))(Handle, value);
        protected void SetFloat(string name, float value) => ((delegate* unmanaged<IntPtr, float, void>)Function(name))(Handle, value);
        protected void SetColor(string name, Color value) => ((delegate* unmanaged<IntPtr, Color, void>)Function(name))(Handle, value);

        public override Vector2f Position { get => GetVector("getPosition"); set => SetVector("setPosition", value); }
        public override Vector2f Scale { get => GetVector("getScale"); set => SetVector("setScale", value); }
        public override Vector2f Origin { get => GetVector("getOrigin"); set => SetVector("setOrigin", value); }

        public override float Rotation
        {
            get => ((delegate* unmanaged<IntPtr, float>)Function("getRotation"))(Handle);
            set => SetFloat("setRotation", value);
        }

        public FloatRect GetGlobalBounds() => ((delegate* unmanaged<IntPtr, FloatRect>)Function("getGlobalBounds"))(Handle);

        ~NativeDrawable()
        {
            ((delegate* unmanaged<IntPtr, void>)Function("destroy"))(Handle);
        }
    }

    public unsafe class Sprite : NativeDrawable
    {
        private readonly Texture texture;

        public Sprite(Texture texture) : base("sfSprite")
        {
            // The sprite keeps its texture alive, since CSFML only stores the pointer.
            this.texture = texture;
            ((delegate* unmanaged<IntPtr, IntPtr, int, void>)Function("setTexture"))(Handle, texture.Handle, 1);
        }

        public IntRect TextureRect
        {
            get => ((delegate* unmanaged<IntPtr, IntRect>)Function("getTextureRect"))(Handle);
            set => ((delegate* unmanaged<IntPtr, IntRect, void>)Function("setTextureRect"))(Handle, value);
        }
    }

    public class Shape : NativeDrawable
    {
        protected Shape(string prefix) : base(prefix)
        {
        }

        public Color FillColor { set => SetColor("setFillColor", value); }
        public Color OutlineColor { set => SetColor("setOutlineColor", value); }
        public float OutlineThickness { set => SetFloat("setOutlineThickness", value); }
    }

    public class RectangleShape : Shape
    {
        public RectangleShape(Vector2f size) : base("sfRectangleShape")
        {
            SetVector("setSize", size);
        }
    }

    public class CircleShape : Shape
    {
        public CircleShape(float radius) : base("sfCircleShape")
        {
            SetFloat("setRadius", radius);
        }
    }

    public unsafe class Text : NativeDrawable
    {
        private readonly Font font;

        public Text(string text, Font font, uint characterSize) : base("sfText")
        {
            this.font = font;
            var utf8 = Marshal.StringToCoTaskMemUTF8(text);
            ((delegate* unmanaged<IntPtr, IntPtr, void>)Function("setString"))(Handle, utf8);
            Marshal.FreeCoTaskMem(utf8);
            ((delegate* unmanaged<IntPtr, IntPtr, void>)Function("setFont"))(Handle, font.Handle);
            ((delegate* unmanaged<IntPtr, uint, void>)Function("setCharacterSize"))(Handle, characterSize);
        }

        public Color FillColor { set => SetColor("setFillColor", value); }
    }

    /// <summary>
    /// The native texture is never destroyed here, and the same goes for Font and View below,
    /// whereas SFML.Net frees those it created when they are disposed or finalized.
    /// </summary>
    public class Texture
    {
        internal readonly IntPtr Handle;

        public Texture(string filename)
        {
            Handle = LoadingFailedException.Check(sfTexture_createFromFile(filename, IntPtr.Zero), "texture", filename);
        }

        [DllImport(Native.Graphics)] private static extern IntPtr sfTexture_createFromFile(string filename, IntPtr area);
    }

    public class Font
    {
        internal readonly IntPtr Handle;

        public Font(string filename)
        {
            Handle = LoadingFailedException.Check(sfFont_createFromFile(filename), "font", filename);
        }

        [DllImport(Native.Graphics)] private static extern IntPtr sfFont_createFromFile(string filename);
    }

    public class LoadingFailedException : Exception
    {
        public LoadingFailedException(string kind, string filename) : base($"Failed to load {kind} from file {filename}")
        {
        }

        /// <summary>The handle that a CSFML createFromFile gave, or the exception when it gave none.</summary>
        internal static IntPtr Check(IntPtr handle, string kind, string filename) =>
            handle != IntPtr.Zero ? handle : throw new LoadingFailedException(kind, filename);
    }

    public class View
    {
        internal readonly IntPtr Handle;

        internal View(IntPtr handle)
        {
            Handle = handle;
        }

        public View(View copy) : this(sfView_copy(copy.Handle))
        {
        }

        public Vector2f Center
        {
            get => sfView_getCenter(Handle);
            set => sfView_setCenter(Handle, value);
        }

        [DllImport(Native.Graphics)] private static extern IntPtr sfView_copy(IntPtr view);
        [DllImport(Native.Graphics)] private static extern Vector2f sfView_getCenter(IntPtr view);
        [DllImport(Native.Graphics)] private static extern void sfView_setCenter(IntPtr view, Vector2f center);
    }

    public unsafe class RenderWindow
    {
        private const uint DefaultStyle = 7; // sfTitlebar | sfResize | sfClose
        private const int EventClosed = 0;
        private const int EventKeyPressed = 5;
        private const int EventKeyReleased = 6;
        private readonly IntPtr handle;

        public event EventHandler Closed;
        public event EventHandler<KeyEventArgs> KeyPressed;
        public event EventHandler<KeyEventArgs> KeyReleased;

        public RenderWindow(VideoMode mode, string title)
        {
            handle = sfRenderWindow_create(mode, title, DefaultStyle, IntPtr.Zero);
        }

        public bool IsOpen => sfRenderWindow_isOpen(handle) != 0;

        /// <summary>The view that shows the window's own size. The window owns it; SetView copies it in, and new View(DefaultView) makes a copy to move.</summary>
        public View DefaultView => new(sfRenderWindow_getDefaultView(handle));

        public void SetVerticalSyncEnabled(bool enabled) => sfRenderWindow_setVerticalSyncEnabled(handle, enabled ? 1 : 0);
        public void Close() => sfRenderWindow_close(handle);
        public void Clear(Color color) => sfRenderWindow_clear(handle, color);
        public void Display() => sfRenderWindow_display(handle);
        public void SetView(View view) => sfRenderWindow_setView(handle, view.Handle);

        public void Draw(NativeDrawable drawable)
        {
            ((delegate* unmanaged<IntPtr, IntPtr, IntPtr, void>)drawable.DrawFunction)(handle, drawable.Handle, IntPtr.Zero);
        }

        public void Draw(Vertex[] vertices, uint start, uint count, PrimitiveType type)
        {
            fixed (Vertex* first = &vertices[start])
            {
                sfRenderWindow_drawPrimitives(handle, first, count, type, IntPtr.Zero);
            }
        }

        /// <summary>Raises Closed, KeyPressed and KeyReleased for every event waiting in the queue.</summary>
        public void DispatchEvents()
        {
            var sfEvent = stackalloc int[8];
            while (sfRenderWindow_pollEvent(handle, sfEvent) != 0)
            {
                // Any other event type is polled and dropped, whereas SFML.Net's DispatchEvents
                // raises an event for each kind, such as Resized, MouseMoved or TextEntered.
                switch (sfEvent[0])
                {
                    case EventClosed:
                        Closed?.Invoke(this, EventArgs.Empty);
                        break;
                    case EventKeyPressed:
                        KeyPressed?.Invoke(this, new KeyEventArgs((Keyboard.Key)sfEvent[1]));
                        break;
                    case EventKeyReleased:
                        KeyReleased?.Invoke(this, new KeyEventArgs((Keyboard.Key)sfEvent[1]));
                        break;
                }
            }
        }

        [DllImport(Native.Graphics)] private static extern IntPtr sfRenderWindow_create(VideoMode mode, string title, uint style, IntPtr settings);
        [DllImport(Native.Graphics)] private static extern int sfRenderWindow_isOpen(IntPtr window);
        [DllImport(Native.Graphics)] private static extern void sfRenderWindow_close(IntPtr window);
        [DllImport(Native.Graphics)] private static extern int sfRenderWindow_pollEvent(IntPtr window, int* sfEvent);
        [DllImport(Native.Graphics)] private static extern void sfRenderWindow_setVerticalSyncEnabled(IntPtr window, int enabled);
        [DllImport(Native.Graphics)] private static extern void sfRenderWindow_clear(IntPtr window, Color color);
        [DllImport(Native.Graphics)] private static extern void sfRenderWindow_display(IntPtr window);
        [DllImport(Native.Graphics)] private static extern IntPtr sfRenderWindow_getDefaultView(IntPtr window);
        [DllImport(Native.Graphics)] private static extern void sfRenderWindow_setView(IntPtr window, IntPtr view);
        [DllImport(Native.Graphics)] private static extern void sfRenderWindow_drawPrimitives(IntPtr window, Vertex* vertices, nuint count, PrimitiveType type, IntPtr states);
    }
}
