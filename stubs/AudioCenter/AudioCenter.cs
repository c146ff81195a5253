// Stand-in for the AudioCenter native sound plugin: no sound, a record of the names loaded and played.
using System.Collections.Generic;

public static class AudioCenter
{
    public static readonly HashSet<string> LoadedSounds = new HashSet<string>();
    public static readonly List<string> PlayedSounds = new List<string>();

    public static void loadSound(string p_name)
    {
        LoadedSounds.Add(p_name);
    }

    public static void playSound(string p_name)
    {
        PlayedSounds.Add(p_name);
    }

    public static void playSound(string p_name, float p_volume)
    {
        PlayedSounds.Add(p_name);
    }

    public static void playSound(string p_name, float p_leftVolume, float p_rightVolume, int p_priority, int p_loop, float p_rate)
    {
        PlayedSounds.Add(p_name);
    }
}
