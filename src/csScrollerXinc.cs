/*
 * Each physics step while scrollSpeed is positive, moves this child from the parent's begin toward
 * higher x, jumping back by the track length once past it.
 */
using UnityEngine;

public class csScrollerXinc : MonoBehaviour
{
    private csScrollerParent ScrollParent;
    private float repeatDist;
    private float position;
    private float begin;
    void Start()
    {
        ScrollParent = transform.parent.GetComponent<csScrollerParent>();

        repeatDist = ScrollParent.getDist();

        // The start offset is an absolute distance, so a child placed before begin moves to the
        // same distance after it.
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
                position -= repeatDist;

            }

            Vector3 Pos = transform.position;
            Pos.x = position + begin;
            transform.position = Pos;
        }
    }
}
