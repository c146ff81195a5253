using UnityEngine;
using System.Collections.Generic; // Lit사용하기 위해

/// <summary>
/// Owns the child target-path overlays and shows only the one whose index equals the mission mode
/// number.
/// </summary>
public class GoalPathDataManager : Singleton_Mono<GoalPathDataManager>
{
    /// <summary>
    /// Target Path를 이용하는지 판단 변수.
    /// </summary>
    protected bool m_ISUseGoalTargetPath = false;

    /// <summary>
    /// 목표경로 개수.
    /// </summary>
    [Header("[확인용]")] [ShowOnly] [SerializeField]
    protected int m_CurrentMissionTargetPathCount;

    /// <summary>
    /// 목표경로 개수 Type.
    /// </summary>
    [SerializeField, ShowOnly] protected int m_CurrentMissionTargetPatModeNum;

    protected GoalPathDrawLine_Com m_CurrentGoalPathDrawLineCom;

    /// <summary>
    /// 전체 Target Path Type중 어떤것을 선택할지 판단하기 위해 구분중
    /// </summary>
    public List<GoalPathDrawLine_Com> ChildPathCoreComList = new List<GoalPathDrawLine_Com>();

    /// <summary>
    /// 체크하는 타입.
    /// </summary>
    public bool ISCurrentGoalPathDrawLine()
    {
        //m_ISUseGoalTargetPath 체크
        if (!m_ISUseGoalTargetPath)
        {
            // With no target path in use there is nothing to pass through.
            return false;
        }

        if (m_CurrentGoalPathDrawLineCom == null)
        {
            return true;
        }

        int idx_ = 0;
        if (m_CurrentGoalPathDrawLineCom.ISAllCollision(ref idx_))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// 체크하는 타입.
    /// </summary>
    public bool ISCurrentTargetAllCollision()
    {
        if (m_CurrentGoalPathDrawLineCom == null)
        {
            Debug.LogErrorFormat(" ISCurrentTargetAllCollision Null Data : ");
            // With no current path, it reports every target as hit.
            return true;
        }

        int idx_ = 0;

        if (m_CurrentGoalPathDrawLineCom.ISAllCollision(ref idx_))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// GoalPath 타입 검증.
    /// </summary>
    public bool ISUseGoalTargetPath
    {
        get { return m_ISUseGoalTargetPath; }
    }

    /// <summary>
    /// 1, 2,3 , 4개의 타입의 골키퍼 경로 존재 판단.
    /// </summary>
    public void SetUseGoalTargetPath(int p_targetpathcount, int modenum_)
    {
        m_CurrentMissionTargetPathCount = p_targetpathcount;
        m_CurrentMissionTargetPatModeNum = modenum_;

        if (m_CurrentMissionTargetPathCount <= 0)
        {
            HideAllGoalPathDrawLine();
            m_ISUseGoalTargetPath = false;
        }
        else
        {
            m_ISUseGoalTargetPath = true;
        }

        // Always drops the previous selection; SetRandomGoalPathDrawLine must run again to pick
        // one.
        m_CurrentGoalPathDrawLineCom = null;
    }

    /// <summary>
    /// 갖고있는 Child 경로 처리.
    /// </summary>
    protected void HideAllGoalPathDrawLine()
    {
        for (int i = ChildPathCoreComList.Count, j = 0; j < i; j++)
        {
            ChildPathCoreComList[j].StopLeanTweenAni();
            ChildPathCoreComList[j].gameObject.SetActiveSelf(false);
        }
    }

    /// <summary>
    /// Target Path를 파악했다면 리턴하는 타입이 됨.
    /// </summary>
    public GoalPathDrawLine_Com SetRandomGoalPathDrawLine()
    {
        if (!m_ISUseGoalTargetPath)
        {
            // QuestLIFE와 같은 쪽은 Return값을 체크하기 때문에 전달하지 못함.
            return null;
        }

        m_CurrentGoalPathDrawLineCom = null;

        for (int i = ChildPathCoreComList.Count, j = 0; j < i; j++)
        {
            // If the mode number is outside the list, every child is hidden and null is returned.
            if (m_CurrentMissionTargetPatModeNum == j)
            {
                m_CurrentGoalPathDrawLineCom = ChildPathCoreComList[j];
                ChildPathCoreComList[j].gameObject.SetActiveSelf(true);
                ChildPathCoreComList[j].SetInitSettingPath(m_CurrentMissionTargetPathCount);
            }
            else
            {
                ChildPathCoreComList[j].StopLeanTweenAni();
                ChildPathCoreComList[j].gameObject.SetActiveSelf(false);
            }
        }

        return m_CurrentGoalPathDrawLineCom;
    }

    [ContextMenu("[에디터리스트 정리]")]
    public void Editor_SetChildGoalPathCom()
    {
        // Rebuilds from direct children in hierarchy order; that order decides which mode number
        // selects which path.
        ChildPathCoreComList.Clear();
        int childCnt = transform.childCount;
        GoalPathDrawLine_Com child = null;

        for (int i = 0; i < childCnt; i++)
        {
            child = transform.GetChild(i).GetComponent<GoalPathDrawLine_Com>();
            if (child == null)
            {
                Debug.LogErrorFormat("Editor_SetChildGoalPathCom Null Type : {0}", transform.GetChild(i).name);
                continue;
            }

            ChildPathCoreComList.Add(child);
        }
    }

    void Start()
    {
    }
}
