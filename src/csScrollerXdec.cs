/*
 * Each physics step while scrollSpeed is positive, moves this child from the parent's begin toward
 * lower x, wrapping back after the track length.
 */
using UnityEngine;

public class csScrollerXdec : MonoBehaviour
{
    private csScrollerParent ScrollParent;
    private float repeatDist;
    private float position;
    private float begin;
    void Start()
    {
        ScrollParent = transform.parent.GetComponent<csScrollerParent>();

        repeatDist = ScrollParent.getDist();  

        position = ScrollParent.getCurrentPostion(transform.position); 

        begin = ScrollParent.begin;
         
    }
    void FixedUpdate()
    {

        if (ScrollParent.scrollSpeed > 0)
        {
            position += ScrollParent.Delta * ScrollParent.scrollSpeed;
            if (position > repeatDist)
            {
                // For example, with length 20, an offset of 19.9 plus 0.2 becomes 0.1, so x
                // returns to begin - 0.1.
                position -= repeatDist;

            }

            Vector3 Pos = transform.position;
            Pos.x = -position + begin;
            transform.position = Pos;
        }
    }
}
