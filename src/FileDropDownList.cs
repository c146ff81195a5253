/*
 * On Start, scans the persistent data folder and every subfolder for .json files and rebuilds the
 * dropdown with one option per file. It keeps a parallel FileInfo list in the same order, so a
 * dropdown index maps to a file through GetFileInfoAt.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System.IO;

public class FileDropDownList : MonoBehaviour
{


    public UnityEngine.UI.Dropdown DropDownList;

    protected List<FileInfo> m_FileInfoList = new List<FileInfo>();

    void Start()
    {
        UpdateFileLoadDropDownList();
    }

    public static string GetLocalPersistDataPath()
    {
        return Application.persistentDataPath;
    }

    public static string GetLocalStreamDataPath()
    {
        return Application.streamingAssetsPath;
    }

    /// <summary>
    /// The index must be within the list built by the last rescan; an out-of-range index throws
    /// ArgumentOutOfRangeException.
    /// </summary>
    public FileInfo GetFileInfoAt(int p_at)
    {
        return m_FileInfoList[p_at];
    }


    public void UpdateFileLoadDropDownList()
    {
        // Both lists are cleared before the rescan so their indices stay aligned.
        m_FileInfoList.Clear();

        string curDirectory = GetLocalPersistDataPath();
        Debug.LogFormat("Application.persistentDataPath : {0}", curDirectory);

        DirectoryInfo dinfo = new DirectoryInfo(curDirectory);
        FileInfo[] finfo = dinfo.GetFiles("*.json", SearchOption.AllDirectories);
        Debug.LogFormat("fileinfo count : {0}", finfo.Length);

        DropDownList.options.Clear();

        string tempFileName = string.Empty;
        for (int i = 0; i < finfo.Length; ++i)
        {
            Debug.LogFormat("file name : {0}", finfo[i].Name);

            // Strips the root prefix and keeps the leading separator, so a root of "/data" and a
            // file "/data/saves/a.json" give "/saves/a.json".
            tempFileName = (finfo[i].FullName.Substring(curDirectory.Length));

            Dropdown.OptionData tempDrop = new Dropdown.OptionData(tempFileName);
            DropDownList.options.Add(tempDrop);

            m_FileInfoList.Add(finfo[i]);
        }

        if (finfo.Length > 0)
        {
            DropDownList.value = 1;
        }
    }











}
