/*
 * Each frame turns this object about Y only, so its forward points horizontally away from the main
 * camera; the height difference is removed first.
 */
using UnityEngine;

public class csBillboardQuardY : MonoBehaviour
{
	private void Update()
	{
		Vector3 v3MainXZDir = Camera.main.transform.position - transform.position;
		v3MainXZDir.x = v3MainXZDir.z = 0.0f;

		transform.LookAt(2*transform.position - (Camera.main.transform.position-v3MainXZDir));
	}
}
