/*
 * Glides the camera between the paired camera points and look targets held in Cam_Target. gotoPos
 * picks a new index and raises the moving flag. Each FixedUpdate then lerps the position toward
 * that index's camera point and turns the view toward a look point that blends from the previous
 * target to the new one. Movement stops by itself once a step leaves both position and rotation
 * unchanged. Enabling and disabling this component also shows and hides the ball and player
 * objects.
 */
using UnityEngine;

public class csCameraEventMovement : MonoBehaviour
{
    public float smooth = 5f;

    public int idxCur = 0;
    public bool initGotoIndex0 = false;

    public csList_Cam_Taget Cam_Target;
    public csList_Ball_Player Ball_Player;

    /// <summary>
    /// True while a move started by gotoPos is still converging.
    /// </summary>
    bool ing = false;
    Vector3 posOldBak;
    Vector3 rotOldBak;
    Vector3 posInit;
    Vector3 rotInit;

    int oldIndex = 0;
    float LookatLerpIncr;

    void Awake()
    {
        posInit = transform.position;
        rotInit = transform.eulerAngles;
    }

    public void init()
    {
        if (initGotoIndex0)
        {
            oldIndex = 0;
            transform.position = Cam_Target.Cams[0].position;
            transform.rotation = Quaternion.LookRotation(Cam_Target.Targets[0].position - transform.position, Vector3.up);

            // Snaps to index 0 first, then starts the glide toward index 1.
            gotoPos(1);
        }
    }

    void FixedUpdate()
    {
        if (ing && Cam_Target.Targets.Length > 0)
        {
            // Work runs only while the pose changed since the last step; gotoPos seeds the backups
            // with epsilon vectors so the first step passes.
            if (!transform.position.Equals(posOldBak) || !transform.eulerAngles.Equals(rotOldBak))
            {
                posOldBak = transform.position;
                rotOldBak = transform.eulerAngles;

                if (idxCur < Cam_Target.Targets.Length)
                {
                    // Inside FixedUpdate, Time.deltaTime is the fixed step, so with smooth 5 and a
                    // 0.02 s step t is 0.1 and each step closes 10% of the remaining distance.
                    float t = smooth * Time.deltaTime;

                    transform.position = Vector3.Lerp(transform.position, Cam_Target.Cams[idxCur].position, t);

                    SmoothLookAtWithLerpPos(t);
                }

                // Uses exact equality, so the move ends only when lerping no longer changes the
                // pose.
                if (transform.position.Equals(posOldBak))
                    if (transform.eulerAngles.Equals(rotOldBak))
                    {
                        ing = false;
                    }
            }
        }
    }

    #region LookAt		
    void SmoothLookAtWithLerpPos(float lerpval)
    {
        // Grows by t each step and Vector3.Lerp clamps it at 1, so at t = 0.1 the look point
        // reaches the new target after ten steps.
        LookatLerpIncr += lerpval;
        Vector3 lerpPos = Vector3.Lerp(Cam_Target.Targets[oldIndex].position, Cam_Target.Targets[idxCur].position, LookatLerpIncr);
        Vector3 relativePos = lerpPos - transform.position;

        Quaternion rotation = Quaternion.LookRotation(relativePos, Vector3.up);

        transform.rotation = Quaternion.Lerp(transform.rotation, rotation, smooth * Time.deltaTime);
    }

    void SmoothLookAt()
    {
        Vector3 relativePos = Cam_Target.Targets[idxCur].position - transform.position;

        // the second argument, upwards, defaults to Vector3.up
        Quaternion rotation = Quaternion.LookRotation(relativePos, Vector3.up);
        transform.rotation = Quaternion.Lerp(transform.rotation, rotation, smooth * Time.deltaTime);
    }
    #endregion

    public void gotoPos(int id)
    {
        oldIndex = idxCur;
        idxCur = id;
        LookatLerpIncr = 0;
        posOldBak = new Vector3(Mathf.Epsilon, Mathf.Epsilon, Mathf.Epsilon);
        rotOldBak = new Vector3(Mathf.Epsilon, Mathf.Epsilon, Mathf.Epsilon);
        ing = true;
    }

    /// <summary>
    /// Restores the Awake pose but leaves ing unchanged, so an unfinished move resumes on the next
    /// FixedUpdate.
    /// </summary>
    public void gotoInit()
    {
        transform.position = posInit;
        transform.eulerAngles = rotInit;
    }

    void OnEnable()
    {
        if (!Ball_Player.Ball.activeSelf)
        {
            Ball_Player.Ball.SetActive(true);
        }

        if (!Ball_Player.Player.activeSelf)
        {
            Ball_Player.Player.SetActive(true);
        }
    }

    void OnDisable()
    {
        if (Ball_Player.Ball.activeSelf)
        {
            Ball_Player.Ball.SetActive(false);
        }

        if (Ball_Player.Player.activeSelf)
        {
            Ball_Player.Player.SetActive(false);
        }
    }
}
