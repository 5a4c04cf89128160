// Replacement for SFML.Net (SFML.Window): hands on to Debian's CSFML 2.5 (libcsfml-window.so.2.5).
using System;
using System.Runtime.InteropServices;
using SFML.System;

namespace SFML.Window
{
    [StructLayout(LayoutKind.Sequential)]
    public struct VideoMode
    {
        public uint Width;
        public uint Height;
        public uint BitsPerPixel;

        public VideoMode(uint width, uint height, uint bitsPerPixel = 32)
        {
            Width = width;
            Height = height;
            BitsPerPixel = bitsPerPixel;
        }
    }

    public static class Keyboard
    {
        /// <summary>The keys the game names, with CSFML's sfKeyCode values.</summary>
        public enum Key
        {
            A = 0,
            D = 3,
            Q = 16,
            S = 18,
            W = 22,
            Escape = 36,
            Space = 57,
            Enter = 58
        }

        public static bool IsKeyPressed(Key key) => sfKeyboard_isKeyPressed(key) != 0;

        [DllImport(Native.Window)] private static extern int sfKeyboard_isKeyPressed(Key key);
    }

    /// <summary>
    /// Carries only the key code, while SFML.Net's KeyEventArgs also tells whether Alt, Control,
    /// Shift or System was held.
    /// </summary>
    public class KeyEventArgs : EventArgs
    {
        public Keyboard.Key Code { get; }

        public KeyEventArgs(Keyboard.Key code)
        {
            Code = code;
        }
    }
}
