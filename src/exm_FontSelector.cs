/*
 * Lists the system's installed fonts as buttons in a scroll view; clicking one sets the GUI skin
 * font to it at size 32.
 */
using UnityEngine;

public class exm_FontSelector : MonoBehaviour {

	Vector2 scrollPos;

	string[] fonts;

	// Use this for initialization
	void Start () {
	
		fonts = Font.GetOSInstalledFontNames();
	
	}
	void OnGUI()
	{
		scrollPos = GUILayout.BeginScrollView(scrollPos);

		foreach (string f in fonts)
		{
			if (GUILayout.Button("한글, "+f))
			{
				GUI.skin.font = Font.CreateDynamicFontFromOSFont(f, 32);
			}
		}
		
		GUILayout.EndScrollView();
		
	}
}
