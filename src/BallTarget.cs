using UnityEngine;

/// <summary>
/// Marks where the shot under way will cross the goal line; ShootAI moves it at each kick and the
/// keeper's AI reads it to choose its save. Keep it a root object, not a child of the ball.
/// </summary>
public class BallTarget : MonoBehaviour
{
    public static BallTarget share;

    void Awake()
    {
        share = this;
    }
}
