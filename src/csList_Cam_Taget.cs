/*
 * Pairs camera positions with look targets by index for csCameraEventMovement.
 */
using UnityEngine;

public class csList_Cam_Taget : MonoBehaviour {

	public Transform[] Cams;
	public Transform[] Targets;

}
