/*
 * Lists the wall and goal-post parts, plus none for no part.
 */
using UnityEngine;


public enum E_PostNWallSideType
{
    wallSide,
    wallConer,
    wallTop,
    goalPost,
    none
}
