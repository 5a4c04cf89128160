// Replacement for SFML.Net (SFML.System): hands on to Debian's CSFML 2.5 (libcsfml-system.so.2.5).
using System;
using System.Runtime.InteropServices;

namespace SFML.System
{
    [StructLayout(LayoutKind.Sequential)]
    public struct Vector2f
    {
        public float X;
        public float Y;

        public Vector2f(float x, float y)
        {
            X = x;
            Y = y;
        }

        public static Vector2f operator +(Vector2f a, Vector2f b) => new(a.X + b.X, a.Y + b.Y);
        public static Vector2f operator -(Vector2f a, Vector2f b) => new(a.X - b.X, a.Y - b.Y);
        public static Vector2f operator *(Vector2f v, float factor) => new(v.X * factor, v.Y * factor);
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct Time
    {
        private long microseconds;

        public float AsSeconds() => sfTime_asSeconds(this);

        [DllImport(Native.System)] private static extern float sfTime_asSeconds(Time time);
    }

    /// <summary>
    /// The native clock is never destroyed here, unlike SFML.Net's Clock, which frees it when
    /// disposed or finalized.
    /// </summary>
    public class Clock
    {
        private readonly IntPtr handle = sfClock_create();

        public Time Restart() => sfClock_restart(handle);

        [DllImport(Native.System)] private static extern IntPtr sfClock_create();
        [DllImport(Native.System)] private static extern Time sfClock_restart(IntPtr clock);
    }

    /// <summary>The Debian library names of CSFML 2.5.</summary>
    internal static class Native
    {
        public const string System = "libcsfml-system.so.2.5";
        public const string Window = "libcsfml-window.so.2.5";
        public const string Graphics = "libcsfml-graphics.so.2.5";
        public const string Audio = "libcsfml-audio.so.2.5";
    }
}
