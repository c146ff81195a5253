/*
 * Loads textures from Unity Resources folders: loadAllTextrue returns every Texture2D under a
 * path, and loadTextrue loads one asset cast to Texture2D, giving null when missing or not a
 * texture.
 */
using UnityEngine;

public class csUniformKeeper : MonoBehaviour
{
    public Renderer _KeeperRender;
    public Texture[] _uniformTex;
    public string[] _UniformTexFile;
    Texture2D tex;

    public string _UniformPath;

    Texture2D[] texAll;

    void Awake()
    {
    }

    public Texture2D[] loadAllTextrue(string pathName)
    {
        Texture2D[] texturesAll = Resources.LoadAll<Texture2D>(pathName);

        return texturesAll;
    }

    public Texture2D loadTextrue(string path_FileName)
    {
        Texture2D txt2d = Resources.Load(path_FileName) as Texture2D;
        return txt2d;
    }
}
