/*
 * Each frame points this object's forward straight away from the main camera, by looking at the
 * camera's position mirrored through the object.
 */
using UnityEngine;

public class csBillboardQuard : MonoBehaviour
{
	private void Update()
	{
		transform.rotation = Quaternion.LookRotation(transform.position - Camera.main.transform.position);

		transform.LookAt(2*transform.position - Camera.main.transform.position, Vector3.up);
	}
}
