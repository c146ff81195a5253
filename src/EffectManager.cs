/*
 * Spawns and toggles the game's visual effects from one scene object reached through the
 * Singleton_Mono base. Pre-placed effects in PrefabEffectList and the two squib lists are switched
 * off in Awake and are later only turned on and off. Goal, ball-change and goal-path effects are
 * instead cloned from templates chosen by RandomRange and parented under a root or target
 * transform. Each of those clones is recorded in ResetDestroyEffectList. ResetAllEffect is the
 * cleanup path: it turns off the active squib pair and every prefab effect, then destroys every
 * recorded clone. Goal effects are skipped while csStatic.instance.Mode is eMode.Bonus.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;

public class EffectManager : Singleton_Mono<EffectManager>
{
    public Transform RootGoalEffectTrans;
    public Transform GoalEffectRandomPosBox;


    /// <summary>
    /// Parents for the left and right copies that SetGoalEffect makes; each copy sits at the local
    /// origin of its root.
    /// </summary>
    public Transform RootLeftSquibPos;
    public Transform RootRightSquibPos;

    /// <summary>
    /// Parent for the bonus-gold and ball-change clones, which are then moved to the shooter's
    /// world position.
    /// </summary>
    public Transform RootShotEffectTrans;

    /// <summary>
    /// Index 5 is the bonus-gold template that PlayBonusGoldEffect clones, so that path needs at
    /// least six entries; PlayRandomGoalParticleEffect turns on only indices 0 to 4.
    /// </summary>
    public List< GameObject> PrefabEffectList = new List<GameObject>();
    /// <summary>
    /// Left and right squibs are paired by index: PlaySquibEffect turns on the same index in both
    /// lists, so SquibRightEffectList must be at least as long as SquibLeftEffectList.
    /// </summary>
    public List<GameObject> SquibLeftEffectList = new List<GameObject>();
    public List<GameObject> SquibRightEffectList = new List<GameObject>();
    /// <summary>
    /// Index of the squib pair currently on, or -1 when none is on; StopAllSquibEffect uses it to
    /// turn off only that pair.
    /// </summary>
    int m_SquibRandomIndex = - 1;

    /// <summary>
    /// 골이팩트
    /// </summary>
    [Header("[골이팩트]")]
    public List<Transform> GoalInEffectList = new List<Transform>();

    /// <summary>
    /// 골포스터 맞출때
    /// </summary>
    [Header("[골포스터]")]
    public List<Transform> GoalPosterHitEffectList = new List<Transform>();

    /// <summary>
    /// 슛이팩트,
    /// </summary>
    [Header("[슛이팩트]")]
    public List<Transform> ShootEffectList = new List<Transform>();

    /// <summary>
    /// 공교환
    /// </summary>
    [Header("[공교환]")]
    public List<Transform> BallChangeEffectList = new List<Transform>();

    /// <summary>
    /// Every clone made by SetGoalEffect, BallChangeEffect and the two Clone methods is added here
    /// so that ResetDestroyAllEffectList can destroy it.
    /// </summary>
    protected List<Transform> ResetDestroyEffectList = new List<Transform>();


    /// <summary>
    /// 골타겟에서사용.
    /// </summary>
    [Header("[골타겟에서사용]")]
    public List<Transform> GoalPathLineEffectList = new List<Transform>();
    public List<Transform> GoalPathLineHitEffectList = new List<Transform>();
    /// <summary>
    /// Uniform local scale applied only to goal path line clones; at 0.5, each clone is half its
    /// template's size relative to its new parent.
    /// </summary>
    public float LocalCloneScaleSize = 0.5f;


    /// <summary>
    /// Hides all pre-placed effects so none shows until a Play method turns it on, and subscribes
    /// ShootingEffect to Shoot.EventShoot.
    /// </summary>
    void Awake()
    {
        int count = PrefabEffectList.Count;
        for (int i = 0; i < count; i++)
        {
            PrefabEffectList[i].gameObject.SetActiveSelf(false);
        }

        count = SquibLeftEffectList.Count;
        for (int i = 0; i < count; i++)
        {
            SquibLeftEffectList[i].gameObject.SetActiveSelf(false);
        }

        count = SquibRightEffectList.Count;
        for (int i = 0; i < count; i++)
        {
            SquibRightEffectList[i].gameObject.SetActiveSelf(false);
        }

        Shoot.EventShoot += ShootingEffect;
    }
    public void PlayBonusGoldEffect()
    {
        Debug.Log("이펙트 터진다.");
        // Clones PrefabEffectList[5] instead of toggling it; this clone is not added to
        // ResetDestroyEffectList, so ResetAllEffect does not destroy it.
        Transform newTrans = PrefabEffectList[5].RTTIInstantiateComponent<Transform>();

        newTrans.SetParent(RootShotEffectTrans);
        newTrans.transform.position = ShootAI.shareAI.transform.position;
        newTrans.gameObject.SetActiveSelf(true);
    }

    public void PlaySquibEffect(Area p_goalpostnearAreatype, Area p_goalposthit, eTarget p_target, eTarget p_bonustarget, eBonusMode p_bonusmode)
    {
        if (csStatic.instance.Mode == eMode.Bonus)
        {
            return;
        }
    }
    public void PlaySquibEffect()
    {
        // Random.Range with ints excludes the upper bound, so with 3 left squibs the index is 0, 1
        // or 2; an empty list gives 0, and the indexing below then throws.
        m_SquibRandomIndex = Random.Range(0, SquibLeftEffectList.Count);

        SquibLeftEffectList[m_SquibRandomIndex].gameObject.SetActiveSelf(true);
        SquibRightEffectList[m_SquibRandomIndex].gameObject.SetActiveSelf(true);
    }
    /// <summary>
    /// Clears all visible effects: the squib pair and the pre-placed prefab effects are only
    /// deactivated and can be reused, while recorded clones are destroyed.
    /// </summary>
    public void ResetAllEffect()
    {
        StopAllSquibEffect();
        StopRandomParticleEffect();
        ResetDestroyAllEffectList();
    }


    public void StopAllSquibEffect()
    {
        // A value of -1 means PlaySquibEffect has not run since the last stop, so there is no pair
        // to turn off.
        if (m_SquibRandomIndex <= -1)
        {
            return;
        }
        SquibLeftEffectList[m_SquibRandomIndex].gameObject.SetActiveSelf(false);
        SquibRightEffectList[m_SquibRandomIndex].gameObject.SetActiveSelf(false);
        m_SquibRandomIndex = -1;
    }
    public void PlayRandomGoalParticleEffect()
    {
        NewSoundManager.share.ShotSoundSFX(SOUND_NAME.InGame_FireCracker);

        int count = PrefabEffectList.Count;
        for (int i = 0; i < count; i++)
        {
            // Returns at index 5, so at most entries 0 to 4 are shown; index 5 and later,
            // including the bonus-gold template, stay off.
            if (i == 5)
            {
                return;
            }

            PrefabEffectList[i].gameObject.SetActiveSelf(true);
        }
    }

    public void StopRandomParticleEffect()
    {
        int count = PrefabEffectList.Count;
        for (int i = 0; i < count; i++)
        {
            // Unlike the play loop, this turns off every entry, including those from index 5 on.
            PrefabEffectList[i].gameObject.SetActiveSelf(false);
        }
    }

    public void ResetDestroyAllEffectList()
    {
        int count = ResetDestroyEffectList.Count;

        for (int i = 0; i < count; i++)
        {
            // Unity's Destroy is deferred to the end of the frame, so the objects still exist
            // until then; the list is cleared right after so no entry is destroyed twice.
            Destroy(ResetDestroyEffectList[i].gameObject);
        }

        ResetDestroyEffectList.Clear();
    }

    public void SetGoalEffect(Area p_goalpostnearAreatype, Area p_goalposthit, eTarget p_target, eTarget p_bonustarget, eBonusMode p_bonusmode)
    {
        // In bonus mode no goal effect is spawned.
        if (csStatic.instance.Mode == eMode.Bonus)
        {
            return;
        }

        // Both side copies use this one template, drawn once.
        Transform goalEffect = GoalInEffectList.RandomRange();
        Debug.LogFormat("SetHitGoalPostEffect : {0}", goalEffect.name);

        Transform newleftTrans = goalEffect.gameObject.RTTIInstantiateComponent<Transform>();
        Transform newRightTrans = goalEffect.gameObject.RTTIInstantiateComponent<Transform>();

        // Each clone is parented before its localPosition is zeroed, so it lands exactly on its
        // root's position.
        newleftTrans.SetParent(RootLeftSquibPos);
        newleftTrans.transform.localPosition = Vector3.zero;
        newleftTrans.gameObject.SetActiveSelf(true);

        newRightTrans.SetParent(RootRightSquibPos);
        newRightTrans.transform.localPosition = Vector3.zero;
        newRightTrans.gameObject.SetActiveSelf(true);

        // Both copies are recorded so that ResetAllEffect destroys them.
        ResetDestroyEffectList.Add(newleftTrans);
        ResetDestroyEffectList.Add(newRightTrans);
    }

    public void SetHitGoalPostEffect(Vector3 p_worldpos)
    {
        Debug.Log("이펙트쪽 막아둠");
    }
    public void ShootingEffect()
    {
        Debug.Log("이펙트쪽 막아둠");
    }
    public void BallChangeEffect(E_BallItemType p_balltype)
    {
        ////슛중에 볼체인지가 되면 이 상황에서는 이팩트 처리를 하지 않는다.
        if(ShootAI.shareAI.IsShoot)
        {
            return;
        }

        // The clone's world position is set after parenting, so the parent does not shift it away
        // from the shooter.
        Transform shootEffect = BallChangeEffectList.RandomRange();
        Debug.LogFormat("BallChangeEffect : {0}", shootEffect.name);

        Transform newTrans = shootEffect.gameObject.RTTIInstantiateComponent<Transform>();

        newTrans.SetParent(RootShotEffectTrans);
        newTrans.transform.position = ShootAI.shareAI.transform.position;
        newTrans.gameObject.SetActiveSelf(true);

        ResetDestroyEffectList.Add(newTrans);
    }

    /// <summary>
    /// 반드시비 활성화 상태로 넘겨줄것.
    /// </summary>
    public Transform CloneGoalPathLineEffect(Transform p_targetpos)
    {
        // Returns an inactive clone, scaled by LocalCloneScaleSize, at the target's local origin;
        // the caller decides when to turn it on, and ResetAllEffect destroys it.
        Transform goalEffect = GoalPathLineEffectList.RandomRange();
        Debug.LogFormat("CloneGoalPathLineEffect : {0}, {1}", goalEffect.name, p_targetpos.name);


        Transform newTrans = goalEffect.gameObject.RTTIInstantiateComponent<Transform>();

        newTrans.SetParent(p_targetpos);
        newTrans.transform.localPosition = Vector3.zero;
        newTrans.transform.localScale = new Vector3(LocalCloneScaleSize, LocalCloneScaleSize, LocalCloneScaleSize);

        // Turned off explicitly so the returned clone stays hidden until the caller activates it,
        // whatever state the template was in.
        newTrans.gameObject.SetActiveSelf(false);

        ResetDestroyEffectList.Add(newTrans);
        return newTrans;
    }
    /// <summary>
    /// 반드시비 활성화 상태로 넘겨줄것.
    /// </summary>
    public Transform CloneGoalPathLineHitEffect(Transform p_targetpos)
    {
        // Same as CloneGoalPathLineEffect, but drawn from GoalPathLineHitEffectList and keeping
        // the clone's own scale instead of applying LocalCloneScaleSize.
        Transform goalEffect = GoalPathLineHitEffectList.RandomRange();
        Debug.LogFormat("CloneGoalPathLineHitEffect : {0}, {1}", goalEffect.name ,p_targetpos.name);

        Transform newTrans = goalEffect.gameObject.RTTIInstantiateComponent<Transform>();

        newTrans.SetParent(p_targetpos);
        newTrans.transform.localPosition = Vector3.zero;
        newTrans.gameObject.SetActiveSelf(false);

        ResetDestroyEffectList.Add(newTrans);
        return newTrans;
    }

    void Start()
    {

    }
}
