/*
 * Defines a scroll track between BeginTr and EndTr along one axis for the scroller children. Awake
 * reads the two positions on that axis. The getters give the track length and a position's
 * distance from the start. scrollSpeed and Delta drive each child's step.
 */
using UnityEngine;


public class csScrollerParent : MonoBehaviour
{
    public static int mode = 1;

    public eAxis ScrollAxis = eAxis.z;

    public Transform BeginTr, EndTr;

    [HideInInspector]
    public float begin;
    [HideInInspector]
    public float end;
    public float scrollSpeed = 2;
    private float baseSpeed;

    void Awake()
    { 
        Vector3 v3Begin = BeginTr.position;
        Vector3 v3End = EndTr.position;
        baseSpeed = scrollSpeed;

        // Any other axis value falls back to x.
        switch (ScrollAxis)
        {
            case eAxis.x:
                begin = v3Begin.x;
                end = v3End.x;
                break;
            case eAxis.y:
                begin = v3Begin.y;
                end = v3End.y;
                break;
            case eAxis.z:
                begin = v3Begin.z;
                end = v3End.z;
                break;
            default:
                begin = v3Begin.x;
                end = v3End.x;
                break;
        }
    }

    public float getDist()
    { 
        float dist = Mathf.Abs(end-begin);
        return dist;
    }

    public bool isPositive()
    {
        bool isPositive = end - begin > 0 ? true : false;

        return isPositive;
    }

    public float getCurrentPostion(Vector3 pos)
    {
        float position;
        switch (ScrollAxis)
        {
            case eAxis.x:
                position = Mathf.Abs(pos.x - begin);
                break;
            case eAxis.y:
                position = Mathf.Abs(pos.y - begin);
                break;
            case eAxis.z:
                position = Mathf.Abs(pos.z - begin);
                break;
            default:
                print("warn!");
                position = 0;
				break;
        }
        return position;
    }
    /// <summary>
    /// With scrollSpeed 2 the speed swings between 1.75 and 2.25 once every ~1.57 s; baseSpeed
    /// comes from Awake, so editing scrollSpeed at runtime gets overwritten.
    /// </summary>
    void Update()
    {
        // Oscillates the speed around its set value with a sine term.
        scrollSpeed = baseSpeed + 0.25f * Mathf.Sin(4f * Time.time % (Mathf.PI * 2f));
    }
	
    public float Delta
    { 

		get {
			// Integer division: mode -2 to 2 uses deltaTime, 3 to 5 smoothDeltaTime, and other
			// values a fixed 1/30; inside FixedUpdate, deltaTime returns the fixed step.
			switch( mode / 3 ) {
				case 0: return Time.deltaTime;
				case 1: return Time.smoothDeltaTime;
				default: return 1f / 30;
			}
		}
	}
}
