using System.Collections.Generic;
using SFML.Audio;
using SFML.Graphics;

namespace MMP1;

/// <summary>
/// Static caches shared by the whole game and keyed by name. The first successful load for a name
/// wins for the life of the process.
/// </summary>
internal static class AssetManager
{
    //Dictionaries for each asset type.
    public static readonly Dictionary<string, Texture> Textures = new Dictionary<string, Texture>();
    public static readonly Dictionary<string, Sound> Sounds = new Dictionary<string, Sound>();
    public static readonly Dictionary<string, Music> Music = new Dictionary<string, Music>();
    public static readonly Dictionary<string, Font> Fonts = new Dictionary<string, Font>();

    //Method for loading sprites if they do not already exist.
    public static void LoadTexture(string name, string fileName)
    {
        // A repeated name returns early and keeps the existing asset, even if fileName now points
        // to a different file.
        if (Textures.ContainsKey(name))
        {
            return;
        }
        
        // If the file can't be loaded, the constructor throws before Add, so no entry is stored
        // for the name.
        var newTexture = new Texture(fileName);
        Textures.Add(name, newTexture);
    }

    //Method for loading sound effects if they do not already exist.
    public static void LoadSound(string name, string fileName)
    {
        if (Sounds.ContainsKey(name))
        {
            return;
        }
        
        // Each name gets its own buffer, and the Sound plays from it. One Sound per name means
        // replaying a name restarts that sound instead of overlapping it.
        var newSoundBuffer = new SoundBuffer(fileName);
        var newSound = new Sound(newSoundBuffer);
        Sounds.Add(name, newSound);
    }

    //Method for loading music if they do not already exist.
    public static void LoadMusic(string name, string fileName)
    {
        if (Music.ContainsKey(name))
        {
            return;
        }
        
        // Music is stored without playing. Callers start it themselves.
        var newMusic = new Music(fileName);
        Music.Add(name, newMusic);
    }

    //Method for loading fonts if they do not already exist.
    public static void LoadFont(string name, string fileName)
    {
        if (Fonts.ContainsKey(name))
        {
            return;
        }

        var newFont = new Font(fileName);
        Fonts.Add(name, newFont);
    }
}
