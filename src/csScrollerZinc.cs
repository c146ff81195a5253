/*
 * Each physics step while scrollSpeed is positive, moves this child from the parent's begin toward
 * higher z, jumping back by the track length once past it.
 */
using UnityEngine;

public class csScrollerZinc : MonoBehaviour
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
            // Wraps once per step, which holds as long as one step is shorter than the track.
            if (position > repeatDist)
            {
                position -= repeatDist;

            }

            Vector3 Pos = transform.position;
            Pos.z = position + begin;
            transform.position = Pos;
        }
    }
}
