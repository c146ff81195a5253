/*
 * MonoBehaviour with empty Start and Update and no state.
 */
using UnityEngine;
using UnityEngine.UI;
using SmartLocalization;

public class TimeAttackPanel_Com : MonoBehaviour {


	void Start () {
	
	}
	

	void Update () {
	
	}
}
