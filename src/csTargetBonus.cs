/*
 * Runs a bonus round in which a shot ball lands on one of a 4-by-3 grid of panels. A setup method
 * gives every panel a score-table index, label and colour and turns it face-away. init always
 * chooses the 15-second timed variant, which BonusTimeUpdate counts down every frame. findTarget
 * maps the ball's current point to a grid cell, flips that panel once and adds its value to a
 * running payout. showResultUI then hands the payout to the UI when the round's end condition
 * holds. Start must have cached the wall bounds before findTarget runs.
 */
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Core.Easing;
using DG.Tweening.Plugins;
using DG.Tweening.Plugins.Options;
using UnityEngine;

public class csTargetBonus : MonoBehaviour
{
    public GameObject[] Panel;
    GameObject[] m_GoldSpriteImg;
    /// <summary>
    /// Set true when a panel is hit in the current round, so a second ball on the same cell scores
    /// nothing.
    /// </summary>
    bool[] PanelOn;
    /// <summary>
    /// Per-panel index into the score table of the current mode; setup fills it with -1 first to
    /// mark panels not yet assigned.
    /// </summary>
    int[] PanelPointIndex;
    public TextMesh[] Paneltxt;
    public GameObject[] PanelBack;
    Vector3 Top;							// Wall Object들의 중심에서 Up으로 가장 멀리 떨어진 Object의 transform.Position
    Vector3 Bottom;							// Wall Object들의 중심에서 Down으로 가장 멀리 떨어진 Object의 transform.Position
    Vector3 Right;							// Wall Object들의 중심에서 Right로 가장 멀리 떨어진 Object의 transform.Position
    Vector3 Left;    							// Wall Object들의 중심에서 Left로 가장 멀리 떨어진 Object의 transform.Position
    Vector3 Current;							// 현재 내가 찍고 있는 좌표.
    public Renderer BallRenderer;
    public Renderer BShadowRenderer;
    /// <summary>
    /// Number of distinct panels hit this round; setup resets it to 0 and showResultUI compares it
    /// with TargetMachingCount.
    /// </summary>
    [System.NonSerialized]public int Targeted;

    int[] ScoreTable = { 1000, 5000, 10000, 15000, 20000, 50000, 100000, 250000, 500000 };
    Color[] ColorTable = {
    new Color(0.972f, 0.278f, 0.164f, 1.000f),
    new Color(0.972f, 0.278f, 0.164f, 1.000f),
    new Color(0.015f, 0.862f, 0.313f, 1.000f),
    new Color(0.015f, 0.862f, 0.313f, 1.000f),
    new Color(0.258f, 0.372f, 0.949f, 1.000f),
    new Color(0.717f, 0.015f, 0.921f, 1.000f)  };

    [ShowOnly]
    [SerializeField]
    protected int m_OneTargetBallCount = 0;

    protected int m_OneTargetBallMaxCount = 0;

    /// <summary>
    /// The getter writes 3 into the backing field on every read, so it always returns 3 whatever
    /// the field held.
    /// </summary>
    public int OneTargetBallMaxCount
    {
        get
        {
            m_OneTargetBallMaxCount = 3;
            return m_OneTargetBallMaxCount;
        }
    }

    [ShowOnly]
    [SerializeField]
    protected int m_OneTargetMachingVal = 1;

    public int OneTargetMachingVal
    {
        get
        {
            return m_OneTargetMachingVal;
        }
    }

    /// <summary>
    /// Running payout of the round, later passed to selectPlayMinigameResult; each setup restarts
    /// it from m_OneMachingFailGoldVal.
    /// </summary>
    int m_MachingTargetOutGoldVal = 0;
    int m_OneMachingFailGoldVal = 0;
    int m_OneMachingSuccessGoldVal = 0;
    public bool On = true;
    protected int m_timeCount = 30;

    public int OneTargetBallCount
    {
        get
        {
            return m_OneTargetBallCount;
        }
    }

    /// <summary>
    /// Number of hits that ends the round early; both setups set it to OneTargetBallMaxCount, which
    /// is 3.
    /// </summary>
    [SerializeField]
    [ShowOnly]
    protected int TargetMachingCount = 3;

    /// <summary>
    /// The arrays are sized 12, one slot per cell of the 4x3 grid that findTarget computes, so
    /// Panel may hold at most 12 entries and Panel[i] must be the panel for cell i.
    /// </summary>
    private void Awake()
    {
        PanelOn = new bool[12];
        Paneltxt = new TextMesh[12];
        PanelPointIndex = new int[12];
        PanelBack = new GameObject[12];
        m_GoldSpriteImg = new GameObject[12];
        for (int i = 0; i < Panel.Length; i++)
        {
            PanelOn[i] = false;
            PanelPointIndex[i] = 0;
            // The public Paneltxt and PanelBack arrays are rebuilt here from each panel's
            // children, so values assigned in the inspector are replaced.
            Paneltxt[i] = Panel[i].FindChildType1ByComponent<TextMesh>();
            PanelBack[i] = Panel[i].FindChildByName2("Back_Quad");

            m_GoldSpriteImg[i] = PanelBack[i].FindChildByName2("Bonus_Sprite");
        }
    }

    /// <summary>
    /// Caches the wall extremes once; findTarget normalises the ball position against these four
    /// points.
    /// </summary>
    void Start()
    {
        Top = GoalDetermine.share.getTop();
        Bottom = GoalDetermine.share.getBottom();
        Right = GoalDetermine.share.getRight();
        Left = GoalDetermine.share.getLeft();
    }

    /// <summary>
    /// Sets up the one-by-one mode with no timer, drawing values and colours from OneScoreTable and
    /// ColorTable.
    /// </summary>
    protected void SetOneTargetMachingMode()
    {
        m_BonusModeType = E_BonusModeType.MachingOneBy;

        Targeted = 0;
        TargetMachingCount = OneTargetBallMaxCount;
        m_OneTargetBallCount = OneTargetBallMaxCount;
        m_MachingTargetOutGoldVal = m_OneMachingFailGoldVal;
        for (int i = 0; i < Panel.Length; i++)
        {
            PanelPointIndex[i] = -1;
        }
        foreach (GameObject e in m_GoldSpriteImg)
        {
            e.gameObject.SetActiveSelf(false);
        }
        // Two results of csUtil.RandomSuffle2 sized to the six-entry table, seeded from the clock
        // with seeds one apart, are joined so that s[i] gives an index for each of 12 panels.
        int[] s_1 = csUtil.RandomSuffle2(OneScoreTable.Length, (int)System.DateTime.Now.Ticks);
        int[] s_2 = csUtil.RandomSuffle2(OneScoreTable.Length, (int)System.DateTime.Now.Ticks + 1);
        int[] s = csUtil.Concat(s_1, s_2);
        // A random tier is rolled here, and the loop below gives it only to the panel at s[0].
        ScoreTable1 = UnityEngine.Random.Range(0, OneScoreTable.Length);
        for (int i = 0; i < 1; i++)
        {
            int a = s[i];
            PanelPointIndex[a] = ScoreTable1;
            Paneltxt[a].text = csUtil.convertMoneyFormat(OneScoreTable[PanelPointIndex[a]]);
            // sharedMaterial is edited, so the colour change reaches every renderer that shares
            // this material.
            Material m = PanelBack[a].GetComponent<Renderer>().sharedMaterial;
            m.SetColor("_Color", ColorTable[ScoreTable1]);
        }
        // Each panel is snapped to 180 degrees with zero duration so it starts turned away;
        // findTarget turns a hit panel back to 0. Panels still at -1 take their own s[i] value.
        for (int i = 0; i < Panel.Length; i++)
        {
            LeanTween.rotate(Panel[i], new Vector3(0, 180, 0), 0.0f);
            PanelOn[i] = false;
            if (PanelPointIndex[i] == -1)
            {
                PanelPointIndex[i] = s[i];
                Paneltxt[i].text = csUtil.convertMoneyFormat(OneScoreTable[PanelPointIndex[i]]);
                Material m = PanelBack[i].GetComponent<Renderer>().sharedMaterial;
                m.SetColor("_Color", ColorTable[s[i]]);
            }
        }
    }

    public bool timeEnd = true;
    float timer;
    float sec;
    [System.NonSerialized]
    public int ScoreTable1 = -1;

    /// <summary>
    /// Same setup as the one-by-one mode but with TimeScoreTable and TimeColorTable and a 15-second
    /// timer; setting timeEnd false lets BonusTimeUpdate run.
    /// </summary>
    protected void SetTargetTimeMode()
    {
        m_BonusModeType = E_BonusModeType.MachingTime;
        sec = 15;
        timer = sec;

        timeEnd = false;
        Targeted = 0;
        TargetMachingCount = OneTargetBallMaxCount;
        m_OneTargetBallCount = OneTargetBallMaxCount;
        m_MachingTargetOutGoldVal = m_OneMachingFailGoldVal;
        for (int i = 0; i < Panel.Length; i++)
        {
            PanelPointIndex[i] = -1;
        }
        foreach (GameObject e in m_GoldSpriteImg)
        {
            e.gameObject.SetActiveSelf(false);
        }
        int[] s_1 = csUtil.RandomSuffle2(TimeScoreTable.Length, (int)System.DateTime.Now.Ticks);
        int[] s_2 = csUtil.RandomSuffle2(TimeScoreTable.Length, (int)System.DateTime.Now.Ticks + 1);
        int[] s = csUtil.Concat(s_1, s_2);
        ScoreTable1 = UnityEngine.Random.Range(0, TimeScoreTable.Length);
        for (int i = 0; i < 1; i++)
        {
            int a = s[i];
            PanelPointIndex[a] = ScoreTable1;
            Paneltxt[a].text = csUtil.convertMoneyFormat(TimeScoreTable[PanelPointIndex[a]]);
            Material m = PanelBack[a].GetComponent<Renderer>().sharedMaterial;
            m.SetColor("_Color", TimeColorTable[ScoreTable1]);
        }
        for (int i = 0; i < Panel.Length; i++)
        {
            LeanTween.rotate(Panel[i], new Vector3(0, 180, 0), 0.0f);
            PanelOn[i] = false;
            if (PanelPointIndex[i] == -1)
            {
                PanelPointIndex[i] = s[i];
                Paneltxt[i].text = csUtil.convertMoneyFormat(TimeScoreTable[PanelPointIndex[i]]);
                Material m = PanelBack[i].GetComponent<Renderer>().sharedMaterial;
                m.SetColor("_Color", TimeColorTable[s[i]]);
            }
        }
    }

    /// <summary>
    /// Meant to be called every frame. Once timer reaches 0 it calls showResultUI, which sets
    /// timeEnd, so later calls return at once.
    /// </summary>
    public void BonusTimeUpdate()
    {
        if (timeEnd == true)
        {
            return;
        }

        // When timer is 0.02 and deltaTime is 0.03, timer goes to -0.01; the next call falls into
        // the else branch, clamps it to 0 and ends the round.
        if (timer > 0)
        {
            timer -= Time.deltaTime;
        }
        else
        {
            timer = 0;
            showResultUI(); // 실패
        }

        csStatic.instance.ui._PlayingUI.UpdateBonusTimeCountlabel();
    }

    protected E_BonusModeType m_BonusModeType = E_BonusModeType.Max;

    /// <summary>
    /// Values paid in the one-by-one mode; a value of 500 or more plays the coin-up sound in
    /// findTarget.
    /// </summary>
    int[] OneScoreTable = { 50, 100, 150, 200, 300, 500 };
    Color[] OneColorTable = {
    new Color(0.843f, 0.396f, 0.337f, 1.000f),
    new Color(0.843f, 0.396f, 0.337f, 1.000f),
    new Color(0.376f, 0.710f, 0.212f, 1.000f),
    new Color(0.376f, 0.710f, 0.212f, 1.000f),
    new Color(0.271f, 0.616f, 0.792f, 1.000f),
    new Color(0.733f, 0.333f, 0.867f, 1.000f),
    new Color(0.333f, 0.867f, 0.733f, 1.000f),
    new Color(0.910f, 0.631f, 0.153f, 1.000f),
    new Color(0.910f, 0.631f, 0.153f, 1.000f)
    };

    /// <summary>
    /// Values paid in timed mode; entries 3 to 5 repeat 0 to 2, so each value appears twice among
    /// the six indices.
    /// </summary>
    int[] TimeScoreTable = { 100, 300, 500, 100, 300, 500 };
    Color[] TimeColorTable = {
    new Color(0.972f, 0.278f, 0.164f, 1.000f) ,
    new Color(0.015f, 0.862f, 0.313f, 1.000f),
    new Color(0.733f, 0.333f, 0.867f, 1.000f),
     new Color(0.972f, 0.278f, 0.164f, 1.000f) ,
     new Color(0.015f, 0.862f, 0.313f, 1.000f),
    new Color(0.733f, 0.333f, 0.867f, 1.000f),
     new Color(0.972f, 0.278f, 0.164f, 1.000f) ,
     new Color(0.015f, 0.862f, 0.313f, 1.000f),
    new Color(0.733f, 0.333f, 0.867f, 1.000f),
    };

    public int BonusTimeCount
    {
        get
        {
            return m_timeCount;
        }
    }

    public float GetCurrTime
    {
        get
        {
            return timer;
        }
    }

    public int OneMachingFailGoldVal
    {
        get
        {
            return m_OneMachingFailGoldVal;
        }
    }

    public int OneMachingSuccessGoldVal
    {
        get
        {
            return m_OneMachingSuccessGoldVal;
        }
    }

    public E_BonusModeType BonusModeType
    {
        get
        {
            return m_BonusModeType;
        }
    }

    /// <summary>
    /// Resetting to Max and then calling SetTargetTimeMode means init always starts a timed round.
    /// </summary>
    public void init()
    {
        m_BonusModeType = E_BonusModeType.Max;
        SetTargetTimeMode();
    }

    /// <summary>
    /// Uses one ball and ends the round once the hit target is met or the balls run out; findTarget
    /// also decrements m_OneTargetBallCount on a hit.
    /// </summary>
    public void MinusCount()
    {
        m_OneTargetBallCount -= 1;
        csStatic.instance.ui._PlayingUI.UpdateBonusCountlabel();
        if (Targeted >= TargetMachingCount || m_OneTargetBallCount <= 0)
        {
            csStatic.instance.ui.selectPlayMinigameResult(m_MachingTargetOutGoldVal);
        }
    }

    [ShowOnly]
    [SerializeField]
    [Header("[확인용]")]
    int m_LastTargetVal = 0;

    /// <summary>
    /// InverseLerp clamps x and y to 0..1, so index is always 0..11. For example, x = 0.6 and y =
    /// 0.7 give GridX 2 and GridY 2, so index = 2*4+2 = 10. The method returns the panel value, or
    /// 0 for a miss on a panel that is already flipped.
    /// </summary>
    public int findTarget()
    {
        int machingVal = 0;

        Current = GoalDetermine.share.getCurrent();
        float x = Mathf.InverseLerp(Left.x, Right.x, Current.x);
        float y = Mathf.InverseLerp(Bottom.y, Top.y, Current.y);

        int GridX = x < 0.25f ? 0 : x < 0.50f ? 1 : x < 0.75f ? 2 : 3;
        int GridY = y < 0.333f ? 0 : y < 0.666f ? 1 : 2;
        int index = GridY * 4 + GridX;
        // Only an unflipped panel scores; a repeat hit skips effects, counters and payout.
        if (PanelOn[index] == false)
        {
            Singleton_Mono<EffectManager>.GetI.PlayRandomGoalParticleEffect();
            Singleton_Mono<EffectManager>.GetI.PlayBonusGoldEffect();
            // The sound follows the table that pays the panel (TimeScoreTable in time mode).
            if (500 <= (m_BonusModeType == E_BonusModeType.MachingTime ? TimeScoreTable : OneScoreTable)[PanelPointIndex[index]])
            {
                if (NewSoundManager.share != null)
                {
                    NewSoundManager.share.OnCoinUpSound();
                }
            }
            else
            {
                if (NewSoundManager.share != null)
                {
                    NewSoundManager.share.OnCoinDropSound();
                }
            }

            // A hit uses a ball and adds one to Targeted before the payout is added.
            m_OneTargetBallCount--;
            Targeted += 1;
            PanelOn[index] = true;
            if (m_BonusModeType != E_BonusModeType.MachingTime)
            {
                m_MachingTargetOutGoldVal += OneScoreTable[PanelPointIndex[index]];
                machingVal = OneScoreTable[PanelPointIndex[index]];

                // The ball is hidden after 0.15 s, while the 0.5 s flip to 0 degrees shows the
                // panel face and calls showResultUI on completion to test for the end of the
                // round.
                LeanTween.delayedCall(0.15f, hideBall);
                LeanTween.rotate(Panel[index], new Vector3(0, 0, 0), 0.5f)
                    .setOnComplete(showResultUI)
                    .setEase(LeanTweenType.easeInOutCubic);
            }
            else
            {
                m_MachingTargetOutGoldVal += TimeScoreTable[PanelPointIndex[index]];
                machingVal = TimeScoreTable[PanelPointIndex[index]];

                LeanTween.delayedCall(0.15f, hideBall);
                LeanTween.rotate(Panel[index], new Vector3(0, 0, 0), 0.5f)
                    .setOnComplete(showResultUI)
                    .setEase(LeanTweenType.easeInOutCubic);
            }
        }

        m_LastTargetVal = machingVal;
        return machingVal;
    }

    /// <summary>
    /// The end test depends on the mode. Timed mode ends only when the clock has run out. The
    /// one-by-one mode ends on 3 hits or no balls left. Any other mode pays only the last hit
    /// value.
    /// </summary>
    public void showResultUI()
    {
        if (m_BonusModeType == E_BonusModeType.MachingTime)
        {
            if (timer <= 0)
            {
                // Guards against a second result call, since both BonusTimeUpdate and a flip
                // completion can reach this point after time is up.
                if (timeEnd == true)
                    return;

                timeEnd = true;
                csStatic.instance.ui.selectPlayMinigameResult(m_MachingTargetOutGoldVal);
            }
        }
        else if (m_BonusModeType == E_BonusModeType.MachingOneBy)
        {
            csStatic.instance.ui._PlayingUI.UpdateBonusCountlabel();
            if (Targeted >= TargetMachingCount || m_OneTargetBallCount <= 0)
            {
                csStatic.instance.ui.selectPlayMinigameResult(m_MachingTargetOutGoldVal);
            }
        }
        else
        {
            if (Targeted >= TargetMachingCount)
            {
                csStatic.instance.ui.selectPlayMinigameResult(m_LastTargetVal);
            }
        }
    }

    /// <summary>
    /// Makes the ball and its shadow visible again after hideBall hid them during a flip.
    /// </summary>
    public void showBall()
    {
        BallRenderer.enabled = true;
        BShadowRenderer.enabled = true;
    }
    void hideBall() 
    {
        BallRenderer.enabled = false;
        BShadowRenderer.enabled = false;
    }
}
