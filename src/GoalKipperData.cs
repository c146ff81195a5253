/*
 * Keeps a fixed table of goalkeeper definitions along with the level and experience of the keeper
 * in play, and turns level changes into a chosen table entry, a loaded texture and an updated AI
 * level. GoalKeeperInGameData derives the level from total experience at one level per 100 points,
 * and it raises an ISChange flag when that level moves; only assigning a new table entry clears
 * the flag. GoalKeeperDataManager routes experience changes into that object, pushes the level to
 * the shared GoalKepperGenelicAI_Com when one exists, and asks the playing UI to refresh. How a
 * keeper is picked depends on the mode: multiplayer indexes the table by level, while single play
 * draws at random from the first nine entries at level 0 or below and uses entries 9 and 10 for
 * higher levels.
 */
using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// One static keeper definition. ResetGoalKepperDatas copies InitLV into CurrentLV, and PathTex is
/// a Resources path that is loaded as the keeper's texture.
/// </summary>
[System.Serializable]
public class GoalKeeperTableData
{
    public int InitLV=0;
    public int GoalKipperID = -1;
    public string Name = string.Empty;
    public string ThumImgStr = string.Empty;
    public string ModelURL = string.Empty;
    public float LVWeightVal = 0.1f;
    public string PathTex = string.Empty;
}


/// <summary>
/// Mutable level and experience state for the keeper in play. The manager holds one instance for
/// its whole life and only swaps the table entry it points at.
/// </summary>
[System.Serializable]
public class GoalKeeperInGameData
{
    [SerializeField][ShowOnly]protected GoalKeeperTableData m_GoalKipperTableData;
    [ShowOnly]public int CurrentLV;
    [ShowOnly]public int TotalCurrentExp;
    /// <summary>
    /// Set to true by any method that moves CurrentLV, and reset to false only by
    /// SetGoalKepperTableData, so it reports whether the level has changed since the last keeper
    /// assignment.
    /// </summary>
    protected bool m_ISChange = false;

    /// <summary>
    /// Holds a snapshot of CurrentLV that SetDownEXPVal takes before overwriting experience;
    /// ResetGoalKepperDatas sets it back to zero.
    /// </summary>
    [ShowOnly][SerializeField]protected int m_PrevLV;

    [SerializeField] [ShowOnly]protected int m_PrevEXP;




    public GoalKeeperTableData GoalKipperTableData
    {
        get
        {
            return m_GoalKipperTableData;
        }
    }

    public bool ISChange
    {
        get
        {
            return m_ISChange;
        }
    }

    /// <summary>
    /// Assigning a keeper entry consumes any pending level change, so UpdateLVChangeGoalKeeperData
    /// will not act again until experience moves the level once more.
    /// </summary>
    public void SetGoalKepperTableData(GoalKeeperTableData p_goalkipperdata)
    {
        m_ISChange = false;
        m_GoalKipperTableData = p_goalkipperdata;
    }


    /// <summary>
    /// A table entry must be assigned first, because this reads InitLV from it. The level comes
    /// from the entry while experience restarts at 0, so the two disagree until the next experience
    /// update; for example, entry 10 gives level 2 with 0 exp.
    /// </summary>
    public void ResetGoalKepperDatas()
    {
        CurrentLV = m_GoalKipperTableData.InitLV;
        TotalCurrentExp = 0;
        m_PrevLV = 0;
        m_PrevEXP = 0;
    }

    /// <summary>
    /// The level is recomputed from the running total by integer division. A total of 250 gives
    /// level 2, so adding 60 reaches 310, moves the level to 3 and returns true. A negative amount
    /// can lower the level, and because C# division truncates toward zero, every total from -99 to
    /// 99 maps to level 0.
    /// </summary>
    public bool AddExpVal(int p_val)
    {
        TotalCurrentExp += p_val;

        int tempNextLV = TotalCurrentExp / (100);
        
        if (tempNextLV != CurrentLV)
        {
            m_ISChange = true;
            CurrentLV = tempNextLV;
            return true;
        }
        else
        {
            return false;
        }

    }

    /// <summary>
    /// Returns how far through the current 100-point level the total is: a total of 250 leaves 50,
    /// which becomes 0.5. A negative total gives a negative fraction, because % keeps the sign of
    /// the dividend.
    /// </summary>
    public float CurrentLVExpFillVal()
    {
        float fillval = (TotalCurrentExp % 100f);
        fillval *= 0.01f;
        return fillval;
    }

    /// <summary>
    /// Returns the level saved by SetDownEXPVal added to the current level, rather than a previous
    /// level on its own.
    /// </summary>
    public int CurrentLastLV
    {
        get { return m_PrevLV + CurrentLV; }
    }

    /// <summary>
    /// Works like SetExpVal, but first stores the old total and level in m_PrevEXP and m_PrevLV.
    /// For example, going from 350 to 120 saves level 3 and sets level 1, which makes CurrentLastLV
    /// 4.
    /// </summary>
    public bool SetDownEXPVal(int p_val)
    {
        m_PrevEXP = TotalCurrentExp;
        m_PrevLV = CurrentLV;

        TotalCurrentExp = p_val;
        int tempNextLV = TotalCurrentExp / (100);

        if (tempNextLV != CurrentLV)
        {
            m_ISChange = true;
            CurrentLV = tempNextLV;
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Replaces the total outright instead of adding to it. A value of 199 gives level 1, and the
    /// method returns true only if that differs from the level held before.
    /// </summary>
    public bool SetExpVal(int p_val)
    {
        TotalCurrentExp = p_val;
        int tempNextLV = TotalCurrentExp / (100);

        if (tempNextLV != CurrentLV)
        {
            m_ISChange = true;
            CurrentLV = tempNextLV;
            return true;
        }
        else
        {
            return false;
        }
    }

 
}

/// <summary>
/// Singleton component that owns the keeper table and the single GoalKeeperInGameData, and wires
/// experience changes through to the AI component and the playing UI.
/// </summary>
public class GoalKeeperDataManager : Singleton_Mono<GoalKeeperDataManager>
{
    [Header("[확인용]")]
    [ShowOnly]protected List<GoalKeeperTableData> m_GoalKipperTableDataList;
    /// <summary>
    /// This inspector-assigned reference is used only by SetVisibleByMode; the other methods go
    /// through the static GoalKepperGenelicAI_Com.share.
    /// </summary>
    public GoalKepperGenelicAI_Com GoalKepperGenelicAICom;

    [SerializeField][ShowOnly]protected GoalKeeperInGameData m_CurrentGoalKeeperInGameData;

    


    /// <summary>
    /// The table is built in the constructor, so it already exists before any Unity callback runs.
    /// List positions match GoalKipperID, and the code below indexes by position: entries 0 to 8
    /// form the level 0 pool, entry 9 serves level 1, and entry 10 serves level 2 and above in
    /// single play.
    /// </summary>
    public GoalKeeperDataManager()
    {
        List<GoalKeeperTableData> goalkipperdatas = new List<GoalKeeperTableData>();
        goalkipperdatas.Add(new GoalKeeperTableData() { GoalKipperID = 0, InitLV = 0, ThumImgStr = "UniformFootball_Korea", ModelURL = string.Empty, Name = "PetrCheh", PathTex = "Uniform_Keeper/map_npck_nomal" });   //체흐 
        goalkipperdatas.Add(new GoalKeeperTableData() { GoalKipperID = 1, InitLV = 0, ThumImgStr = "UniformFootball_BosniaAndHerzegovina", ModelURL = string.Empty, Name = "Dida", PathTex = "Uniform_Keeper/map_npck_nomal1" });   //디다
        goalkipperdatas.Add(new GoalKeeperTableData() { GoalKipperID = 2, InitLV = 0, ThumImgStr = "UniformFootball_Cameroon", ModelURL = string.Empty, Name = "PuPhon", PathTex = "Uniform_Keeper/map_npck_nomal2" });   //부폰
        goalkipperdatas.Add(new GoalKeeperTableData() { GoalKipperID = 3, InitLV = 0, ThumImgStr = "UniformFootball_Argentina", ModelURL = string.Empty, Name = "Cupe", PathTex = "Uniform_Keeper/map_npck_nomal3" });   //쿠페
        goalkipperdatas.Add(new GoalKeeperTableData() { GoalKipperID = 4, InitLV = 0, ThumImgStr = "UniformFootball_blue", ModelURL = string.Empty, Name = "Olive Kan", PathTex = "Uniform_Keeper/map_npck_nomal4" });   //칸 

        goalkipperdatas.Add(new GoalKeeperTableData() { GoalKipperID = 5, InitLV = 0, ThumImgStr = "UniformFootball_Argentina", ModelURL = string.Empty, Name = "Kasiyase", PathTex = "Uniform_Keeper/map_npck_nomal5" });   //카시야스 
        goalkipperdatas.Add(new GoalKeeperTableData() { GoalKipperID = 6, InitLV = 0, ThumImgStr = "UniformFootball_Cameroon", ModelURL = string.Empty, Name = "DuDek", PathTex = "Uniform_Keeper/map_npck_nomal6"});   //두데크
        goalkipperdatas.Add(new GoalKeeperTableData() { GoalKipperID = 7, InitLV = 0, ThumImgStr = "UniformFootball_Argentina", ModelURL = string.Empty, Name = "Bak De Sare", PathTex = "Uniform_Keeper/map_npck_nomal7" });   //반 더 사르

        goalkipperdatas.Add(new GoalKeeperTableData() { GoalKipperID = 8, InitLV = 0, ThumImgStr = "UniformFootball_Cameroon", ModelURL = string.Empty, Name = "Hojelino Seli", PathTex = "Uniform_Keeper/map_npck_nomal8" });   // 제리노 세리



        //고급키퍼                                                                                               
        goalkipperdatas.Add(new GoalKeeperTableData() { GoalKipperID = 9, InitLV = 1, ThumImgStr = "UniformFootball_Argentina", ModelURL = string.Empty, Name = "Abondaneri", PathTex = "Uniform_Keeper/map_npck_LV2" });   // 아본달네리
        goalkipperdatas.Add(new GoalKeeperTableData() { GoalKipperID = 10, InitLV = 2, ThumImgStr = "UniformFootball_Argentina", ModelURL = string.Empty, Name = "Abondaneri", PathTex = "Uniform_Keeper/map_npck_LV3" });   // 아본달네리

        m_GoalKipperTableDataList = goalkipperdatas;
        // This single object, created here, is kept for the manager's whole lifetime; its table
        // entry stays null until a keeper is picked.
        m_CurrentGoalKeeperInGameData = new GoalKeeperInGameData();
    }

    /// <summary>
    /// Depends on the inspector reference; if it is missing, an error is logged and nothing else
    /// happens.
    /// </summary>
    public void SetVisibleByMode()
    {
        if (GoalKepperGenelicAICom == null)
        {
            Debug.LogErrorFormat (" SetVisibleByMode Null Data : ");
            return;
        }

        GoalKepperGenelicAICom.SetVisibleByMode();
    }


    /// <summary>
    /// Sets the level directly, then sets the matching experience of lv_ * 100 so the progress bar
    /// starts empty; level 3 gives 300 exp. Because CurrentLV already equals lv_ when SetExpVal
    /// runs, the level looks unchanged and ISChange is not raised.
    /// </summary>
    public void InitSettingGoalKeeperManager(int lv_)
    {
        m_CurrentGoalKeeperInGameData.CurrentLV = lv_;
        SetGoalKepperEXPVal(lv_*100);
    }


    public GoalKeeperInGameData CurrentGoalKeeperInGameData
    {
        get
        {
            return m_CurrentGoalKeeperInGameData;
        }
    }


    public GoalKeeperInGameData GetRandomGoalKeeperData()
    {
        // In multiplayer the entry index is the current level, clamped to the last entry. Level 4
        // uses entry 4, while level 15 logs an error and uses entry 10.
        if (csStatic.instance.ui._PlayingUI.GetIsMultiPlay)
        {
            int RandomIndex = UnityEngine.Random.Range(0, m_GoalKipperTableDataList.Count);

            RandomIndex = m_CurrentGoalKeeperInGameData.CurrentLV;
            if(RandomIndex >= m_GoalKipperTableDataList.Count)
            {
                Debug.LogErrorFormat("GoalKeeper RandomIndex : {0}",RandomIndex);
                RandomIndex = m_GoalKipperTableDataList.Count - 1;
            }

            GoalKeeperTableData gktd = m_GoalKipperTableDataList[RandomIndex];
            m_CurrentGoalKeeperInGameData.SetGoalKepperTableData(gktd);

            // Loads the texture path from Resources and casts it to Texture2D before handing it to
            // csStatic. If the asset does not exist, Load returns null.
            Texture t_road = (Texture2D)Resources.Load(m_GoalKipperTableDataList[RandomIndex].PathTex);

            csStatic.instance.setTextureGoalKeeper(t_road);
            // The AI receives the level, not the entry index. If no shared instance exists, only
            // an error is logged and the data is still returned.
            if(GoalKepperGenelicAI_Com.share != null)
            {
                GoalKepperGenelicAI_Com.share.SetGoalKepperLV(m_CurrentGoalKeeperInGameData.CurrentLV);
            }
            else
            {
                Debug.LogErrorFormat("GoalKeeper Object Null : ");
            }
            return m_CurrentGoalKeeperInGameData;
        }
        else
        {
            Debug.Log("골키퍼 텍스쳐");
            const int STARTINDEX = 0;
            const int FINISHINDEX = 9;
            // In single play, a level of 0 or below draws from entries 0 to 8, because
            // Random.Range with int arguments excludes its upper bound of 9.
            if (0 >= m_CurrentGoalKeeperInGameData.CurrentLV)
            {
                int RandomIndex = UnityEngine.Random.Range(STARTINDEX, FINISHINDEX);
                GoalKeeperTableData gktd = m_GoalKipperTableDataList[RandomIndex];
                m_CurrentGoalKeeperInGameData.SetGoalKepperTableData(gktd);
                Texture t_road = (Texture2D)Resources.Load(m_GoalKipperTableDataList[RandomIndex].PathTex);
                csStatic.instance.setTextureGoalKeeper(t_road);
                if (GoalKepperGenelicAI_Com.share != null)
                {
                    GoalKepperGenelicAI_Com.share.SetGoalKepperLV(m_CurrentGoalKeeperInGameData.CurrentLV);
                }
                else
                {
                    Debug.LogErrorFormat("GoalKeeper Object Null : ");
                }
                return m_CurrentGoalKeeperInGameData;
            }
            else if(m_CurrentGoalKeeperInGameData.CurrentLV == 1)
            {
                Debug.Log("골키퍼 텍스쳐 2레벨");
                GoalKeeperTableData gktd = m_GoalKipperTableDataList[9];
                m_CurrentGoalKeeperInGameData.SetGoalKepperTableData(gktd);

                Texture t_road = (Texture2D)Resources.Load(m_GoalKipperTableDataList[9].PathTex);

                csStatic.instance.setTextureGoalKeeper(t_road);
                if (GoalKepperGenelicAI_Com.share != null)
                {
                    GoalKepperGenelicAI_Com.share.SetGoalKepperLV(m_CurrentGoalKeeperInGameData.CurrentLV);
                }
                else
                {
                    Debug.LogErrorFormat("GoalKeeper Object Null : ");
                }
                return m_CurrentGoalKeeperInGameData;
            }
            else
            {
                // Every level of 2 or more uses entry 10, the last one in the table.
                Debug.Log("골키퍼 텍스쳐 3레벨 이상 ");
                GoalKeeperTableData gktd = m_GoalKipperTableDataList[10];
                m_CurrentGoalKeeperInGameData.SetGoalKepperTableData(gktd);

                Texture t_road = (Texture2D)Resources.Load(m_GoalKipperTableDataList[10].PathTex);

                csStatic.instance.setTextureGoalKeeper(t_road);
                if (GoalKepperGenelicAI_Com.share != null)
                {
                    GoalKepperGenelicAI_Com.share.SetGoalKepperLV(m_CurrentGoalKeeperInGameData.CurrentLV);
                }
                else
                {
                    Debug.LogErrorFormat("GoalKeeper Object Null : ");
                }
                return m_CurrentGoalKeeperInGameData;
            }

           
        }

    }

    /// <summary>
    /// Makes the same choice of entry and texture as GetRandomGoalKeeperData but leaves the AI
    /// level alone, then finishes with a full goalkeeper UI refresh. UpdateLVChangeGoalKeeperData
    /// pushes the level to the AI before calling this.
    /// </summary>
    public void SetAddLVChangeRandomGoalKeeperData()
    {
        if (csStatic.instance.ui._PlayingUI.GetIsMultiPlay)
        {
            int RandomIndex = UnityEngine.Random.Range(0, m_GoalKipperTableDataList.Count);

            RandomIndex = m_CurrentGoalKeeperInGameData.CurrentLV;
            if (RandomIndex >= m_GoalKipperTableDataList.Count)
            {
                
                Debug.LogErrorFormat("GoalKeeper RandomIndex : {0}", RandomIndex);
                RandomIndex = m_GoalKipperTableDataList.Count - 1;
            }

            GoalKeeperTableData gktd = m_GoalKipperTableDataList[RandomIndex];
            m_CurrentGoalKeeperInGameData.SetGoalKepperTableData(gktd);

            Texture t_road = (Texture2D)Resources.Load(m_GoalKipperTableDataList[RandomIndex].PathTex);

            csStatic.instance.setTextureGoalKeeper(t_road);
           
        }
        else
        {
            Debug.Log("골키퍼 텍스쳐");
            Debug.Log("m_CurrentGoalKeeperInGameData.CurrentLV : " + m_CurrentGoalKeeperInGameData.CurrentLV );
            const int STARTINDEX = 0;
            const int FINISHINDEX = 9;
            if (0 >= m_CurrentGoalKeeperInGameData.CurrentLV)
            {
                int RandomIndex = UnityEngine.Random.Range(STARTINDEX, FINISHINDEX);
                GoalKeeperTableData gktd = m_GoalKipperTableDataList[RandomIndex];
                m_CurrentGoalKeeperInGameData.SetGoalKepperTableData(gktd);
                Texture t_road = (Texture2D)Resources.Load(m_GoalKipperTableDataList[RandomIndex].PathTex);
                csStatic.instance.setTextureGoalKeeper(t_road);
            } else if (m_CurrentGoalKeeperInGameData.CurrentLV == 1)
            {
                Debug.Log("골키퍼 텍스쳐 2레벨");
                GoalKeeperTableData gktd = m_GoalKipperTableDataList[9];
                m_CurrentGoalKeeperInGameData.SetGoalKepperTableData(gktd);

                Texture t_road = (Texture2D)Resources.Load(m_GoalKipperTableDataList[9].PathTex);

                csStatic.instance.setTextureGoalKeeper(t_road);
               

            }
            else
            {
                Debug.Log("골키퍼 텍스쳐 3레벨 이상 ");
                GoalKeeperTableData gktd = m_GoalKipperTableDataList[10];
                m_CurrentGoalKeeperInGameData.SetGoalKepperTableData(gktd);

                Texture t_road = (Texture2D)Resources.Load(m_GoalKipperTableDataList[10].PathTex);

                csStatic.instance.setTextureGoalKeeper(t_road);
               
            }
        }

        csStatic.instance.ui._PlayingUI.UpdateAllGoalKeeperDatas(true);

    }

    /// <summary>
    /// Acts only when the level has moved since the last assignment. The assignment inside
    /// SetAddLVChangeRandomGoalKeeperData clears ISChange, so a second call with no new experience
    /// does nothing.
    /// </summary>
    public void UpdateLVChangeGoalKeeperData()
    {
        if (m_CurrentGoalKeeperInGameData.ISChange == true)
        {
            if (GoalKepperGenelicAI_Com.share != null)
            {
                GoalKepperGenelicAI_Com.share.SetGoalKepperLV(m_CurrentGoalKeeperInGameData.CurrentLV);
            }
            else
            {
                Debug.LogErrorFormat("GoalKeeper Object Null : ");
            }

            SetAddLVChangeRandomGoalKeeperData();
        }
    }

    /// <summary>
    /// Updates only the data and the exp/level display; the keeper entry and AI level do not change
    /// here. UpdateLVChangeGoalKeeperData applies them afterwards if the level moved.
    /// </summary>
    public void AddExpVal(int p_addexp)
    {
        m_CurrentGoalKeeperInGameData.AddExpVal(p_addexp);
        csStatic.instance.ui._PlayingUI.UpdateGoalKeeperChangeLVNExp();
    }

    public int GetGoalKepperEXPVal()
    {
       return m_CurrentGoalKeeperInGameData.TotalCurrentExp;
    }

    /// <summary>
    /// Unlike AddExpVal, this pushes the current level to the AI on every call, whether or not it
    /// changed. It also records the previous total and level for CurrentLastLV.
    /// </summary>
    public void SetGoalKepperDownEXPVal(int p_expval)
    {
        bool ischange = m_CurrentGoalKeeperInGameData.SetDownEXPVal(p_expval);
        if (GoalKepperGenelicAI_Com.share != null)
        {
            GoalKepperGenelicAI_Com.share.SetGoalKepperLV(m_CurrentGoalKeeperInGameData.CurrentLV);
        }
        else
        {
            Debug.LogErrorFormat("GoalKeeper Object Null : ");
        }

        csStatic.instance.ui._PlayingUI.UpdateGoalKeeperChangeLVNExp();
    }

    /// <summary>
    /// Follows the same flow but without saving the previous values. The level is pushed to the AI
    /// whether or not it changed, and the keeper entry is left as it is.
    /// </summary>
    public void SetGoalKepperEXPVal(int p_expval)
    {
       bool ischange = m_CurrentGoalKeeperInGameData.SetExpVal(p_expval);
       if (GoalKepperGenelicAI_Com.share != null)
       {
           GoalKepperGenelicAI_Com.share.SetGoalKepperLV(m_CurrentGoalKeeperInGameData.CurrentLV);
       }
       else
       {
           Debug.LogErrorFormat("GoalKeeper Object Null : ");
       }

        csStatic.instance.ui._PlayingUI.UpdateGoalKeeperChangeLVNExp();
    }

    void Start()
    {

    }
}
