/*
 * Holds a static table of purchasable members. The static constructor builds it once with five
 * entries, which set the price, texture resource paths, thumbnail name and ball-control Z depth.
 * Callers look entries up by E_MemberItemType with a linear scan, or read them by list position.
 */
using UnityEngine;
using System.Collections.Generic;



/// <summary>
/// For all five table entries, MemberName, MemberSkinURL, Descript, AddShootCount, AddTimeSec and
/// MultiGold keep these defaults; only the fields set in the static constructor carry values.
/// </summary>
public class MemberTableData
{
    public int MemberID = -1;
    public E_MemberItemType MemberItemID = E_MemberItemType.Max;
    public string MemberName = string.Empty;
    public string MemberSkinURL = string.Empty;
    public string MemberThumImgURL = string.Empty;

    public int BuyGold = 0; // GoldPrice
    public int BuyLimiteEXP = 0; // 멤버구매조건중 레벨 -> 필요 경험치
    public string Descript = string.Empty;

    // 회원정보
    public string SkinTex = string.Empty;
    public string UniFormTex = string.Empty;
    public string ShoesTex = string.Empty;

    public int AddShootCount = 0;
    public int AddTimeSec = 0; // 기절시 시간증가 옵션 
    public int MultiGold = 0; // 획득골드 증가 옵션

    public float BallControlLastZDepth = 0;
}



public class MemberDataManager : Singleton_Mono<MemberDataManager>
{
    /// <summary>
    /// The field is public and static, so assigning it replaces the table for every caller.
    /// </summary>
    public static List<MemberTableData> MemberTableAllDataList;

    /// <summary>
    /// Runs once, before the type is first used, so the table exists before any instance method
    /// reads it. Each MemberID equals the entry's list position, so GetMemberTableDataIndex(3)
    /// returns the entry with MemberID 3.
    /// </summary>
    static MemberDataManager()
    {
        var AllTableList = new List<MemberTableData>();

        // Across the five entries, price rises through 10, 20, 1500, 3000 and 7000, and
        // BallControlLastZDepth through 0, 0.1, 0.3, 0.4 and 0.5.
        AllTableList.Add(new MemberTableData()
        {
            MemberID = 0,
            MemberItemID = E_MemberItemType.ManuelNoier,
            BuyGold = 10,
            BuyLimiteEXP = 0,
            SkinTex = "player/pc_kicke_skin",
            UniFormTex = "player/pc_kicke_cloth",
            ShoesTex = "player/pc_kicke_shoes",
            BallControlLastZDepth = 0.0f,
            MemberThumImgURL = "pc_kicke_cloth"
        });

        AllTableList.Add(new MemberTableData()
        {
            MemberID = 1,
            MemberItemID = E_MemberItemType.SerhiroRomero,
            BuyGold = 20,
            BuyLimiteEXP = 0,
            SkinTex = "player/pc_kicke_skin1",
            UniFormTex = "player/pc_kicke_cloth1",
            ShoesTex = "player/pc_kicke_shoes1",
            BallControlLastZDepth = 0.1f,
            MemberThumImgURL = "pc_kicke_cloth1"
        });

        AllTableList.Add(new MemberTableData()
        {
            MemberID = 2,
            MemberItemID = E_MemberItemType.HamesRodgese,
            BuyGold = 1500,
            BuyLimiteEXP = 0,
            SkinTex = "player/pc_kicke_skin2",
            UniFormTex = "player/pc_kicke_cloth2",
            ShoesTex = "player/pc_kicke_shoes2",
            BallControlLastZDepth = 0.3f,
            MemberThumImgURL = "pc_kicke_cloth2"
        });

        AllTableList.Add(new MemberTableData()
        {
            MemberID = 3,
            MemberItemID = E_MemberItemType.AryenRoben,
            BuyGold = 3000,
            BuyLimiteEXP = 0,
            SkinTex = "player/pc_kicke_skin3",
            UniFormTex = "player/pc_kicke_cloth3",
            ShoesTex = "player/pc_kicke_shoes3",
            BallControlLastZDepth = 0.4f,
            MemberThumImgURL = "pc_kicke_cloth3"
        });

        AllTableList.Add(new MemberTableData()
        {
            MemberID = 4,
            MemberItemID = E_MemberItemType.NimaruDaSilva,
            BuyGold = 7000,
            BuyLimiteEXP = 0,
            SkinTex = "player/pc_kicke_skin4",
            UniFormTex = "player/pc_kicke_cloth4",
            ShoesTex = "player/pc_kicke_shoes4",
            BallControlLastZDepth = 0.5f,
            MemberThumImgURL = "pc_kicke_cloth4"
        });

        MemberTableAllDataList = AllTableList;
    }


    public void InitSettingActorDataManager()
    {
       
    }

    /// <summary>
    /// Returns the first entry whose MemberItemID matches. A type that is not in the table, such as
    /// Max, logs an error and returns entry 0 instead of null.
    /// </summary>
    public MemberTableData GetMemberTableData(E_MemberItemType p_membertype)
    {
        var tablecount = MemberTableAllDataList.Count;
        for (int i = 0; i < tablecount; ++i)
        {
            if (MemberTableAllDataList[i].MemberItemID == p_membertype)
            {
                return MemberTableAllDataList[i];
            }
        }

        Debug.LogErrorFormat("GetMember Table Null  : {0}", p_membertype);

        return MemberTableAllDataList[0];
    }

    public MemberTableData GetMemberTableDataIndex(int p_index)
    {
        // The index is not checked; any value outside 0–4 makes the list throw
        // ArgumentOutOfRangeException.
        return MemberTableAllDataList[p_index];
    }


	void Start ()
    {
	
	}

}
