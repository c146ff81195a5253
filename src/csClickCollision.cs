/*
 * Turns a click or tap on this object into a camera switch, but only while the room camera is
 * active. A press raycasts and remembers the hit transform. A release raycasts again and counts
 * only if it hits that same transform and that transform's name matches this GameObject's name. A
 * counted click asks the shared UI to move to the player or ball camera and records the new camera
 * state, which blocks further clicks here until the state returns to Room.
 */
using UnityEngine;

public class csClickCollision : MonoBehaviour {

    bool useMainCam = false;
	public Camera Cam;
	private Transform selected;
    public eCam targetCamera;

	void Awake()
	{
        // Cam is replaced by the main camera only when useMainCam is set.
        if (useMainCam)
        {
            Cam = Camera.main;
        }
	}


	void select()
	{
        if (csStatic.instance.curRoomCamera == eCam.Room)
        {
            // Any active touch takes precedence, and the mouse is read only when no finger is
            // down.
            if (Input.touchCount > 0)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Began)
                {
                    Ray ray = Cam.ScreenPointToRay(Input.touches[0].position);
                    RaycastHit hit;
                    // Rays reach at most 1000 units, and a miss clears the pressed selection.
                    if (Physics.Raycast(ray, out hit, 1000))
                    {
                        selected = hit.transform;
                    }
                    else
                    {
                        selected = null;
                    }
                }
                if (Input.GetTouch(0).phase == TouchPhase.Ended)
                {
                    Ray ray = Cam.ScreenPointToRay(Input.touches[0].position);
                    RaycastHit hit;
                    if (Physics.Raycast(ray, out hit, 1000) && selected == hit.transform && hit.transform.name == gameObject.name)
                    {
                        checkCamera();
                    }
                }

            }
            else
            {
                if (Input.GetMouseButtonDown(0))
                {
                    Ray ray = Cam.ScreenPointToRay(Input.mousePosition);
                    RaycastHit hit;
                    if (Physics.Raycast(ray, out hit, 1000))
                    {
                        selected = hit.transform;
                    }
                    else
                    {
                        selected = null;
                    }
                }
                if (Input.GetMouseButtonUp(0))
                {
                    Ray ray = Cam.ScreenPointToRay(Input.mousePosition);
                    RaycastHit hit;
                    if (Physics.Raycast(ray, out hit, 1000) && selected == hit.transform && hit.transform.name == gameObject.name)
                    {
                        checkCamera();
                    }
                }
            }
        }
    }

	void Update()
	{	    
		select();
	}

    void checkCamera()
    {
        // Any targetCamera other than Player or Ball leaves the state unchanged.
        if (targetCamera == eCam.Player)
        {
            csStatic.instance.ui.movetoPlayerCam();
            csStatic.instance.curRoomCamera = eCam.Player;
        }
        else if (targetCamera == eCam.Ball)
        {
            csStatic.instance.ui.movetoBallCam();
            csStatic.instance.curRoomCamera = eCam.Ball;
        }
    }

}
