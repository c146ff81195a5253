/*
 * Each frame points this object's forward away from the main camera within the XY plane, ignoring
 * depth, and uses the camera's up as its up.
 */
using UnityEngine;

public class csBillboardQuardZ : MonoBehaviour
{
	private void Update()
	{
		Vector3 v3MainXZDir = Camera.main.transform.position - transform.position;
		v3MainXZDir.x = v3MainXZDir.y = 0.0f;
		Vector3 v3Pos = 2 * transform.position - (Camera.main.transform.position - v3MainXZDir);

		transform.LookAt(v3Pos, Camera.main.transform.up);
	}
}
