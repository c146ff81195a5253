/*
 * Forwards enable and disable events as named messages to this GameObject's own components, and
 * offers public methods that toggle this object's Button interactable state or load named scenes
 * additively.
 */
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.UI;		//ui button使うときの呪文
using UnityEngine.SceneManagement;

public class csStateByMsg : MonoBehaviour {

	public string WhenEnabled;
	public string WhenDisabled;

	public void OnEnable() 
	{
		// An empty name sends nothing; DontRequireReceiver means no error when no component has
		// the method.
		if( !WhenEnabled.Equals(string.Empty) )
		{
			print("name:" + this.gameObject.name + ",  state:" + this.gameObject.activeSelf + ",  msg:" + WhenEnabled);
			this.gameObject.SendMessage( WhenEnabled, SendMessageOptions.DontRequireReceiver );
		}
	}

	public void OnDisable() 
	{
		if( !WhenDisabled.Equals(string.Empty) )
		{
			print("name:" + this.gameObject.name + ",  state:" + this.gameObject.activeSelf + ",  msg:" + WhenDisabled);
			this.gameObject.SendMessage( WhenDisabled, SendMessageOptions.DontRequireReceiver );
		}
	}
		
	public void interactiveOn(){
		// Needs a Button on this GameObject; without one, setting interactable throws.
		Button btn = this.GetComponent<Button>();
		btn.interactable = true;
	}
	public void interactiveOff(){
		Button btn = this.GetComponent<Button>();
		btn.interactable = false;
	}
	/// <summary>
	/// Additive loading keeps the current scenes loaded alongside the new one.
	/// </summary>
	public void loadScene_TidyObject(){
		SceneManager.LoadScene("6.TidyObject",LoadSceneMode.Additive);
	}

	public void loadScene_TextGameScene(){
		SceneManager.LoadScene("TextGame",LoadSceneMode.Additive);
	}

}
