/*
 * Draws two on-screen test buttons for the Browser component. One opens the browser at the
 * persistent data folder. The other writes a short text file into the project data folder, then
 * hands that file's path and a folder under persistent data to the browser's save routine.
 */
using UnityEngine;
using System.IO;

public class BrawerTestWindow : MonoBehaviour {

    public Browser m_Browser;

	void Awake ()
    {
	
	}

    void Start ()
    {
	
	}
    
    public void OnGUI()
    {
        if (GUI.Button(new Rect(5, 5, 230, 30), "Test Browser's Open File function"))
        {
            m_Browser.OpenFile(Application.persistentDataPath);
        }

        if (GUI.Button(new Rect(5, 50, 230, 30), "Test Browser's Save File function"))
        {
            string path = Application.dataPath + "/TempSaveFile";
            // The single-argument StreamWriter constructor overwrites any earlier file at this
            // path, and Close flushes the lines to disk before the path is passed on.
            StreamWriter sw = new StreamWriter(path);
            sw.WriteLine("This is an example save file.");
            sw.WriteLine(string.Empty);
            sw.WriteLine("It was righten to show the ''Browser.SaveFile'' function in action.");
            sw.WriteLine("...and apparently...");
            sw.WriteLine("It works!!!");
            sw.WriteLine(string.Empty);
            sw.WriteLine("YAY!!!!");
            sw.Close();
            m_Browser.SaveFile(path, Application.persistentDataPath + "/Demo Directory Tree");
        }
        
    }
}
