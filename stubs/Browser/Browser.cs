// Stand-in for the file browser asset: no window; the choice is made over System.IO.
using System;
using System.IO;
using UnityEngine;

public class Browser : MonoBehaviour
{
    /// <summary>Picks the first file (by name) in p_directory; null when there is none.</summary>
    public string OpenFile(string p_directory)
    {
        if (!Directory.Exists(p_directory))
        {
            return null;
        }
        string[] files = Directory.GetFiles(p_directory);
        Array.Sort(files, StringComparer.Ordinal);
        return files.Length > 0 ? files[0] : null;
    }

    /// <summary>Copies p_sourcePath into p_directory (created if needed) and returns the new path.</summary>
    public string SaveFile(string p_sourcePath, string p_directory)
    {
        Directory.CreateDirectory(p_directory);
        string target = Path.Combine(p_directory, Path.GetFileName(p_sourcePath));
        File.Copy(p_sourcePath, target, true);
        return target;
    }
}
