/*
 * Each frame turns this object about Y only, so its forward faces the main camera horizontally;
 * the height difference is ignored.
 */
using UnityEngine;

public class csBillboardY : MonoBehaviour
{
	private void Update()
	{
		Vector3 v3MainXZDir = Camera.main.transform.position - transform.position;
		v3MainXZDir.x = v3MainXZDir.z = 0.0f;

		transform.LookAt(Camera.main.transform.position-v3MainXZDir);
	}
}
