/*
 * Prints this object's name when an OnMessage message reaches it.
 */
using UnityEngine;

public class csMessageReceive : MonoBehaviour {

	void OnMessage() {
		print("-----receiveMessage: " + this.name);
	}
}
