using UnityEngine;
using System.Collections.Generic;

#if UNITY_EDITOR
using UnityEditor;
#endif

[ExecuteInEditMode]
public class GoalPathDrawLine_Com : MonoBehaviour
{
    protected LTSpline          m_GoalPathSpline            = null;        

    public List<Editor_GoalPathElement_Com> GoalPathElementComList = new List<Editor_GoalPathElement_Com>();

    public Transform            Editor_StartPos;
    public Transform            Editor_EndPos;

    private int m_CurrentUseGoalPathTargetCount = 0;

    [Header("[라인확인용]")]
    public bool m_ISDrawLine = false;
    public LineRenderer         ChildLineRenderer;

    protected int m_RandomTargetCount   = 0;
    protected int m_MissionTargetPathCount = 0;

    [Header("[에디터용]")]
    public Transform            EditorGizmo;

    protected bool m_ISInitSetting = false;

    public Transform Editor_PathRootTransform;
    public Transform InGameUsePathRootTransform;
    public List<GoalPathElement_Com> InGameUsePathElementComList = new List<GoalPathElement_Com>();

    [SerializeField]
    protected List<Vector3>     m_ChildWorldTransformPosList    = new List<Vector3>();
    protected List<Vector3>     m_ChildLineRenderPosList        = new List<Vector3>();

    public int LineDivCount = 20;

    public bool ISLineAnimation = true;
    public float ArrawDurationSec = 2.0f;

    public int TargetMaxCount = 3;

    private Vector2 m_OffsetAni = Vector2.zero;

    protected float m_DivScaleSize  = 1.0f;


    public void SetGoalPathDrawLine()
    {
    }

    [ContextMenu("[에디터 적용]")]
    public void Editor_SetChildTransformList()
    {
        SetChildTransformList();
        SetDrawLineRenderer(m_ISDrawLine);
    }

    protected void SetRTTIChildTransformList()
    {
        SetHideEditorGoalPathElementComList();
        SetChildTransformList();   
        SetDrawLineRenderer(false);
        SetLineAnimation();
        SetRandomGoalPathTarget(m_MissionTargetPathCount);
    }


    protected void SetChildTransformList()
    {

        m_ChildWorldTransformPosList.Clear();
        m_ChildLineRenderPosList.Clear();

        m_ChildWorldTransformPosList.Add(Editor_StartPos.position);
        m_ChildWorldTransformPosList.Add(Editor_StartPos.position);

        m_ChildLineRenderPosList.Add(Editor_StartPos.position);


        int PathElementCount = GoalPathElementComList.Count;

        for (int i = 0; i < PathElementCount; ++i)
        {
            if (GoalPathElementComList[i].gameObject.activeSelf == true)
            {
                m_ChildWorldTransformPosList.Add(GoalPathElementComList[i].transform.position);
                m_ChildLineRenderPosList.Add(GoalPathElementComList[i].transform.position);
            }
        }

        m_ChildLineRenderPosList.Add(Editor_EndPos.position);

        m_ChildWorldTransformPosList.Add(Editor_EndPos.position);

        m_ChildWorldTransformPosList.Add(Editor_EndPos.position);

        m_GoalPathSpline = new LTSpline(m_ChildWorldTransformPosList.ToArray());       

        SetLineRenderer();
    }

    protected void SetHideEditorGoalPathElementComList()
    {
        Editor_PathRootTransform.gameObject.SetActiveSelf(false);
    }


    protected void SetRandomGoalPathTarget(int p_count)
    {
        m_CurrentUseGoalPathTargetCount = p_count;

        var PathElementCount = InGameUsePathElementComList.Count;

        if (PathElementCount <= m_CurrentUseGoalPathTargetCount)
        {
            Debug.LogErrorFormat(" SetGoalPathTarget Over Count : {0}, {1}", p_count, PathElementCount);
            m_CurrentUseGoalPathTargetCount = PathElementCount;
        }

        for (int i = 0; i < PathElementCount; ++i)
        {
            if (m_CurrentUseGoalPathTargetCount > i)
            {
                InGameUsePathElementComList[i].SetResetPath();
            }
            else
            {
                InGameUsePathElementComList[i].SetUnUse();
            }
        }


    }

    private void OnDrawGizmos()
    {
        Gizmos.color = Color.red;
        if (m_GoalPathSpline != null)
        {
            m_GoalPathSpline.gizmoDraw(-1.0f);
        }
    }


    private void SetLineAnimation()
    {

        if (ChildLineRenderer == null)
        {
            return;
        }

        if (Application.isPlaying == false)
        {
            return;
        }

        if (ISLineAnimation == false)
        {
            return;
        }

        ChildLineRenderer.material.mainTextureScale = new Vector2(2.0f, 1.0f);
        LeanTween.cancel(gameObject);
        LeanTween.value(gameObject, 0.0f, 1.0f, ArrawDurationSec).setLoopClamp().setOnUpdate(UpdateLineAnimation);
    }


    protected void SetRandomTargetPos()
    {

    }


    private void UpdateLineAnimation(float p_val)
    {
        m_OffsetAni.x = -p_val;
        ChildLineRenderer.material.mainTextureOffset = m_OffsetAni;
    }

    public void StopLeanTweenAni()
    {
        LeanTween.pause(gameObject);
    }

    private void SetLineRenderer()
    {
        float Percentsize = 1.0f / LineDivCount;
        ChildLineRenderer.SetVertexCount(LineDivCount);
        for (int i = 0; i < LineDivCount; ++i)
        {
            ChildLineRenderer.SetPosition(i, m_GoalPathSpline.map(Percentsize * i));
        }
    }

    private void SetDrawLineRenderer(bool p_flag)
    {
        ChildLineRenderer.gameObject.SetActiveSelf(p_flag);
    }

    public void SetInitSettingPath( int p_targetpathcount)
    {

        m_MissionTargetPathCount = p_targetpathcount;

        if (m_MissionTargetPathCount <= 0)
        {
            m_MissionTargetPathCount = 1;
            Debug.LogErrorFormat("Path Count Minus : {0}", p_targetpathcount);
        }

        InitSettingPathDrawLineCom();

        // Shoot AI 백네트 Z Depth 
        Vector3 ShootAITransPos;
        ShootAITransPos = ShootAI.shareAI.transform.position;        

        // 방향
        float Distance= ShootAITransPos.magnitude;                
        float angle = Mathf.Atan2(ShootAITransPos.x, ShootAITransPos.z) * Mathf.Rad2Deg;

        float curDepth = Distance/ -m_DivScaleSize; // 상대적으로 발사패스의 시작 지점이 0 에서 시작해서 역으로 계산한다.
        transform.localScale = new Vector3(1.0f, 1.0f, curDepth);

        transform.localRotation = Quaternion.Euler(0.0f, angle + 180.0f, 0.0f);

        SetRTTIChildTransformList();
    }

    private void InitSettingPathDrawLineCom()
    {
        
        if (m_ISInitSetting == true)
        {
            return;
        }      

        HideEditorObject();

        m_DivScaleSize = Editor_StartPos.position.z;

        m_ISInitSetting = true;
    }

    private void HideEditorObject()
    {
        EditorGizmo.gameObject.SetActiveSelf(false);
    }

    public bool ISAllCollision(ref int p_collisioncount)
    {
        bool endflag = true;

        p_collisioncount    = 0;
        bool returnflag     = true;

        for (int i = 0; i < m_CurrentUseGoalPathTargetCount; ++i)
        {
            if (InGameUsePathElementComList[i].ISCollision == true)
            {
                p_collisioncount = p_collisioncount + 1;
                returnflag &= endflag;                 
            }
	        else
	        {
                returnflag = false;
	        }
        }

        return returnflag;
    }

    [ContextMenu("[인게임용 골패스정리]")]
    void Editor_AdjustInGameGoalPath()
    {

        InGameUsePathElementComList.Clear();

        int ChildCount = InGameUsePathRootTransform.childCount;

        GoalPathElement_Com ChildComponent = null;

        for (int i = 0; i < ChildCount; ++i)
        {
            ChildComponent = InGameUsePathRootTransform.GetChild(i).GetComponent<GoalPathElement_Com>();
            if (ChildComponent != null)
            {
                InGameUsePathElementComList.Add(ChildComponent);
            }
        }

        GoalPathElementComList.Clear();

        ChildCount = Editor_PathRootTransform.childCount;

        Editor_GoalPathElement_Com ChildComponentEditorCom = null;

        for (int i = 0; i < ChildCount; ++i)
        {
            ChildComponentEditorCom = Editor_PathRootTransform.GetChild(i).GetComponent<Editor_GoalPathElement_Com>();
            if (ChildComponentEditorCom != null)
            {
                GoalPathElementComList.Add(ChildComponentEditorCom);
            }
        }

    }

	void Awake ()
	{
	}
	
	void Start () {
	}
}
