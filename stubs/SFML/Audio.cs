// Replacement for SFML.Net (SFML.Audio): hands on to Debian's CSFML 2.5 (libcsfml-audio.so.2.5).
using System;
using System.Runtime.InteropServices;
using SFML.Graphics;
using SFML.System;

namespace SFML.Audio
{
    public enum SoundStatus
    {
        Stopped,
        Paused,
        Playing
    }

    public class SoundBuffer
    {
        internal readonly IntPtr Handle;

        public SoundBuffer(string filename)
        {
            Handle = LoadingFailedException.Check(sfSoundBuffer_createFromFile(filename), "sound buffer", filename);
        }

        [DllImport(Native.Audio)] private static extern IntPtr sfSoundBuffer_createFromFile(string filename);
    }

    public class Sound
    {
        private readonly IntPtr handle = sfSound_create();
        private readonly SoundBuffer buffer;

        public Sound(SoundBuffer buffer)
        {
            // The sound keeps its buffer alive, since CSFML only stores the pointer.
            this.buffer = buffer;
            sfSound_setBuffer(handle, buffer.Handle);
        }

        public SoundStatus Status => sfSound_getStatus(handle);

        public void Play() => sfSound_play(handle);
        public void Stop() => sfSound_stop(handle);

        [DllImport(Native.Audio)] private static extern IntPtr sfSound_create();
        [DllImport(Native.Audio)] private static extern void sfSound_setBuffer(IntPtr sound, IntPtr buffer);
        [DllImport(Native.Audio)] private static extern SoundStatus sfSound_getStatus(IntPtr sound);
        [DllImport(Native.Audio)] private static extern void sfSound_play(IntPtr sound);
        [DllImport(Native.Audio)] private static extern void sfSound_stop(IntPtr sound);
    }

    /// <summary>
    /// This Music only opens the file and never frees it, unlike SFML.Net's Music, which can also
    /// be played, stopped and looped and is freed when disposed or finalized.
    /// </summary>
    public class Music
    {
        private readonly IntPtr handle;

        public Music(string filename)
        {
            handle = LoadingFailedException.Check(sfMusic_createFromFile(filename), "music", filename);
        }

        [DllImport(Native.Audio)] private static extern IntPtr sfMusic_createFromFile(string filename);
    }
}
