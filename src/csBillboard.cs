/*
 * Each frame turns this object's forward axis toward the main camera, upright on world up, and
 * does nothing while there is no main camera.
 */
using UnityEngine;

public class csBillboard : MonoBehaviour {
	private void Update()
	{
		if (Camera.main == null)
			return;

		transform.rotation = Quaternion.LookRotation(transform.position-Camera.main.transform.position);

		transform.LookAt(Camera.main.transform.position, Vector3.up);
	}
}
