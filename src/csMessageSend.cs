/*
 * On enable with UseStart set, calls the method named message[i] on each target[i], passing this
 * GameObject; message must be at least as long as target.
 */
using UnityEngine;

public class csMessageSend : MonoBehaviour {
	public bool UseStart;
	public GameObject[] target;
	public string[] message;
	float delay;

	void OnEnable() {
		if(UseStart) {
			SendTo();
		}
	}

	void SendTo() {
		LeanTween.delayedCall(delay, () => { });
		for(int i = 0; i < target.Length; i++) {
			string msg = message[i];
			target[i].SendMessage(msg, this.transform.gameObject, SendMessageOptions.DontRequireReceiver);
		}
	}
}
