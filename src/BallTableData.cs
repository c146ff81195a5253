using UnityEngine;

//공에 따라 변경되는 항목을 다시 세분화 해서 확인해 볼 것... ^!^...
//특정 공마다 AI값이 미리 계산되어져 있으니
//나중에 그냥 게임에서 처리해야 하는부...
//템데이터단계에서 뽑아 사용할수 없다는 문제가 발생...

//이걸 고칠경우 기존의 데이터 모두를 변경해야하는 상황이다...
public class BallTableData
{
    #region Variable...

    //1. BallObject Indexfrom
    public int BallID = -1;

    public E_BallItemType BallItemType = E_BallItemType.Max;

    //3. BallName 
    public string Name = string.Empty;

    //3... Change Skin File...
    public string BallSkinURL = string.Empty;

    public string BallThumURL = string.Empty;

    //4. Ball Value...
    public int BuyGold = 0;

    public string BallDescript // Need Localize...
		= string.Empty;

	public int BuyLimiteEXP = 0;

	//5. 특별 스킬듬들...
	public float BallControlFactorVal;

    public float MultiGold;

    public float MultiEXP;

    public float MultiBonus;

    public float MultiAddScore = 1f;

    public string PathTex = string.Empty;

    //Build...

    public int AddShootCount = 0;

    public int AddTimeSec = 0;

    public int SkillUseMP = 100;

    //Z값을 조정해서 볼이 얼만큼 나가는지 확인해 볼것...
    public float BallControlLastZDepth = 0f;

    #endregion
}
