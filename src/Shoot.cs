using System;
using UnityEngine;

/// <summary>
/// The ball: share's transform is the ball every part of the game follows. ShootAI, the one
/// component on the ball, derives from it, reads the swipe and flies the ball.
/// </summary>
public class Shoot : MonoBehaviour
{
    public static Shoot share;

    // A shot leaves the foot.
    public static event Action EventShoot;

    // The ball meets something (the net, the wall, the keeper); the sounds go by its tag.
    public static event Action<Collision> EventOnCollisionEnter;

    // Set while the playing panel shows a tutorial; the next kick closes it.
    public bool _isInTutorial;

    protected virtual void Awake()
    {
        share = this;
    }

    protected void CallEventShoot()
    {
        if (EventShoot != null)
        {
            EventShoot();
        }
    }

    public static void CallEventOnCollisionEnter(GameObject p_other)
    {
        if (EventOnCollisionEnter != null && p_other != null)
        {
            EventOnCollisionEnter(new Collision(p_other));
        }
    }
}
