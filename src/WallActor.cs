/*
 * Drives a wall defender's Animator. On start and on reset each wall gets a random playback speed
 * between 0.5 and 2, and a reset also returns it to the Standing state. A requested animation
 * fires as a trigger named after the enum value, at once or after a delay through a coroutine,
 * always at speed 1.
 */
using UnityEngine;
using System.Collections;

public class WallActor : MonoBehaviour {

    private Animator m_Animator;

    protected bool             m_ISUpdateBallPosAni;

    void Start() {

        if (m_Animator == null)
        {
            m_Animator = this.gameObject.GetComponent<Animator>();
        }

        Animator a = this.gameObject.GetComponent<Animator>();
        a.speed = UnityEngine.Random.Range(0.5f, 2f);


    }



    public void ResetWallActor()
    {
        if (m_Animator == null)
        {
            m_Animator = this.gameObject.GetComponent<Animator>();
        }

        m_Animator.speed = UnityEngine.Random.Range(0.5f, 2f);
        m_Animator.Play(E_WallDefanceAniType.Standing.ToString());
        m_ISUpdateBallPosAni = false;
    }

    protected IEnumerator DelayWallActorAnimation(E_WallDefanceAniType p_anitype, float p_delaysec)
    {
        yield return new WaitForSeconds(p_delaysec);

        m_Animator.speed = 1f;
        m_Animator.SetTrigger(p_anitype.ToString());
    }


    public void SetWallActorAnimation(E_WallDefanceAniType p_anitype, float p_delaysec)
    {
        // Unity refuses to start coroutines on inactive objects, so inactive walls are skipped.
        if (!this.gameObject.activeInHierarchy){ return; }

        if (p_delaysec <= 0f)
        {
            m_Animator.speed = 1f;
            m_Animator.SetTrigger(p_anitype.ToString());
        }
        else
        {
            StartCoroutine(DelayWallActorAnimation(p_anitype, p_delaysec));
        }
    }

    public void SetUpdateCampareAni(bool p_flag)
    {
        m_ISUpdateBallPosAni = true; 
    }
}
