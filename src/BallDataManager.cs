/*
 * Holds a fixed table of nine ball definitions built in code, and looks entries up by ball type or
 * by list position. The static constructor fills BallTableAllDataList once, before the type is
 * first used, so lookups need no setup call. Entries are listed in BallID order from 0 to 8, so a
 * BallID also works as a list index. Price, control factor and skill MP rise along the list, while
 * each bonus field appears on only some balls.
 */
using System.Collections.Generic;
using UnityEngine;

public class BallDataManager : Singleton_Mono<BallDataManager>
{
    //데이터단계에서 직접 뿌려버리는 사이즈!!! Add__Booster
    public static List<BallTableData> BallTableAllDataList;

    /// <summary>
    /// Fields left out of an initializer keep the BallTableData defaults. For example,
    /// MultiAddScore stays 1 except on Questra (3), and MultiGold stays 0 except on Tango (2).
    /// </summary>
    static BallDataManager()
    {
        // Built in a local list and assigned once at the end, so the static field is set a single
        // time, holding all nine entries.
        List<BallTableData> temptabledatalist = new List<BallTableData>();

        //1. Santiago 기본인것 g.

        temptabledatalist.Add(new BallTableData()
        {
            BallID = 0,
            BallItemType = E_BallItemType.Santiago,
            Name = "Santiago",
            BallSkinURL = string.Empty,
            BallThumURL = string.Empty,
            BuyGold = 1,
            PathTex = "Ball_Tex/football2014",
            BallControlFactorVal = 0.3f,
            SkillUseMP = 10,
            BallControlLastZDepth = 0f
        });

        //2. TelStar...

        temptabledatalist.Add(new BallTableData()
        {
            BallID = 1,
            BallItemType = E_BallItemType.TelStar,
            Name = "TelStar",
            BallSkinURL = string.Empty,
            BallThumURL = string.Empty,
            BuyGold = 100,
            PathTex = "Ball_Tex/football2014_single",
            BallControlFactorVal = 0.4f,
            SkillUseMP = 20,
            BallControlLastZDepth = 0f
        });

        //3. Tango...

        temptabledatalist.Add(new BallTableData()
        {
            BallID = 2,
            BallItemType = E_BallItemType.Tango,
            Name = "Tango",
            BallSkinURL = string.Empty,
            BallThumURL = string.Empty,
            BuyGold = 1500,
            BuyLimiteEXP = 0,
            MultiGold = 2f,
            PathTex = "Ball_Tex/ball_soccer_red_single",
            BallControlFactorVal = 0.5f,
            SkillUseMP = 30,
            BallControlLastZDepth = 0f
        });

        //3. Axteca...

        temptabledatalist.Add(new BallTableData()
        {
            BallID = 3,
            BallItemType = E_BallItemType.Axteca,
            Name = "Axteca",
            BallSkinURL = string.Empty,
            BallThumURL = string.Empty,
            BuyGold = 4000,
            BuyLimiteEXP = 0,
            MultiBonus = 2f,
            PathTex = "Ball_Tex/ball_soccer_blue_single",
            BallControlFactorVal = 0.6f,
            SkillUseMP = 40,
            BallControlLastZDepth = 0f
        });

        //4. Unico...

        temptabledatalist.Add(new BallTableData()
        {
            BallID = 4,
            BallItemType = E_BallItemType.Unico,
            Name = "Unico",
            BallSkinURL = string.Empty,
            BallThumURL = string.Empty,
            BuyGold = 9000,
            BuyLimiteEXP = 0,
            AddShootCount = 1,
            PathTex = "Ball_Tex/ball_soccer_black_single",
            BallControlFactorVal = 0.7f,
            SkillUseMP = 50,
            BallControlLastZDepth = 0f
        });

        //5. Questra...

        temptabledatalist.Add(new BallTableData()
        {
            BallID = 5,
            BallItemType = E_BallItemType.Questra,
            Name = "Questra",
            BallSkinURL = string.Empty,
            BallThumURL = string.Empty,
            BuyGold = 15000,
            BuyLimiteEXP = 0,
            AddTimeSec = 12,
            PathTex = "Ball_Tex/ball_soccer_red_single",
            BallControlFactorVal = 0.8f,
            SkillUseMP = 60,
            MultiAddScore = 3f,
            BallControlLastZDepth = 0f
        });

        //6. Tricolore

        temptabledatalist.Add(new BallTableData()
        {
            BallID = 6,
            BallItemType = E_BallItemType.Tricolore,
            Name = "Tricolore",
            BallSkinURL = string.Empty,
            BallThumURL = string.Empty,
            BuyGold = 30000,
            BuyLimiteEXP = 0,
            AddTimeSec = 15,
            PathTex = "Ball_Tex/ball_soccer_white_single",
            BallControlFactorVal = 0.8f,
            SkillUseMP = 70,
            BallControlLastZDepth = 0.3f
        });

        //7. Fevernova...

        temptabledatalist.Add(new BallTableData()
        {
            BallID = 7,
            BallItemType = E_BallItemType.Fevernova,
            Name = "Fevernova",
            BallSkinURL = string.Empty,
            BallThumURL = string.Empty,
            BuyGold = 35000,
            BuyLimiteEXP = 0,
            AddTimeSec = 20,
            PathTex = "Ball_Tex/ball_soccer_red_single",
            BallControlFactorVal = 0.8f,
            SkillUseMP = 80,
            BallControlLastZDepth = 0.7f
        });

        //8. Team Giste...

        temptabledatalist.Add(new BallTableData()
        {
            BallID = 8,
            BallItemType = E_BallItemType.TeamGiste,
            Name = "TeamGiste",
            BallSkinURL = string.Empty,
            BallThumURL = string.Empty,
            BuyGold = 40000,
            BuyLimiteEXP = 0,
            AddTimeSec = 25,
            PathTex = "Ball_Tex/ball_soccer_dark_single",
            BallControlFactorVal = 0.9f,
            SkillUseMP = 90,
            BallControlLastZDepth = 0.6f
        });

        // The field is public and static, so later code can replace this list; both lookups below
        // read whatever list it then holds.
        BallTableAllDataList = temptabledatalist;
    }

    /// <summary>
    /// Scans the list in order and returns the first entry whose BallItemType matches; with nine
    /// entries this takes at most nine comparisons.
    /// </summary>
    public BallTableData GetBallTableData(E_BallItemType p_balltype)
    {
        int tempmax = BallTableAllDataList.Count;

        for (int i = 0; i < tempmax; i++)
        {
            if (BallTableAllDataList[i].BallItemType == p_balltype)
                return BallTableAllDataList[i];
        }

        // An unknown type, such as Max, logs an error and falls back to the first entry (Santiago,
        // BallID 0) instead of returning null, so callers always get a usable row.
        Debug.LogErrorFormat("GetBall Table Null  : {0}", p_balltype);

        //에러처리 Table_DefBall...
        return BallTableAllDataList[0];
    }

    /// <summary>
    /// No range check is made: the index is used directly, so a value outside 0 to Count-1 throws
    /// from the List indexer.
    /// </summary>
    public BallTableData GetBallTableDataIndex(int p_index)
    {
        return BallTableAllDataList[p_index];
    }


    /// <summary>
    /// Empty; the static constructor has already built the table, so calling this has no effect.
    /// </summary>
    public void InitBallDataManager()
    {
    }

    /// <summary>
    /// Empty Unity callback with no effect.
    /// </summary>
    void Start()
    {

    }
}
