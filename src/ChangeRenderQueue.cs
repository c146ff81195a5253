/*
 * Sets this renderer's material render queue from the inspector value at Start.
 */
using UnityEngine;

public class ChangeRenderQueue : MonoBehaviour {
	
    public int renderQueuePosition = 100;

	void Start () {
        GetComponent<Renderer>().material.renderQueue = renderQueuePosition;
	}
	
}
