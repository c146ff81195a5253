using UnityEngine;

/// <summary>
/// Values -1 to 3 match GP_RTM_RoomStatus name for name, so a cast between the two keeps the room
/// status; members from 4 on have no counterpart there.
/// </summary>
public enum E_MultiConnectType{
	ROOM_VARIANT_DEFAULT = -1,
    ROOM_STATUS_INVITING = 0,
    ROOM_STATUS_AUTO_MATCHING = 1,
    ROOM_STATUS_CONNECTING = 2,
    ROOM_STATUS_ACTIVE = 3,

	OTher_ROOM_INVITE = 4,
	OTher_PEER_WATTING = 5,
	OTher_PEER_CONNECT = 6,
	OTher_PEER_RESIVEDATA = 7,

	MultiPlay_Connect = 8,
	MultiPlay_InGame = 9,
	MultiPlay_Result = 10,

	ROOM_STATUS_DISCONNECT =11

}



/// <summary>
/// Max stays last so its value counts the members before it; here it is 9.
/// </summary>
public enum E_WallDefanceAniType
{
    Standing,    //기본서기

    Jump01,
    Jump02,

    Defance01,
    Defance02,
    Defance03,
    Defance04,
    Defance05,
    Defance06,

    Max
}

public enum E_CollisionMask
{
	BallL,  //Ball main LAYER
    BallR,  //ball  main mask

    Player,

	PostClose,
    PostCloseMask,

    Wall,
    WallMask,

    GoalAlert,
    GoalAlertMask,

	BallMaskOnlyHit,
    HandL,
    HandR,
	    
    Max
}

/// <summary>
/// Values are implicit, 0 to 4, so inserting a member renumbers every later one.
/// </summary>
public enum E_MultiSendType
{
    InitOtherData,
    Score,
    Rematch,   //다시 하기 눌렀을때
    RematchResive,  //다시 하기를 물어 보고 승낙 했을 때 모든 사람이
    RematchPlay, //씬 이동에 모든 사람이 합류 했을 때

    Max
}



public enum E_ContryType
{
    English,
    Korea,

    Japan,

    Chinese,
    Chinese_chs,
    French,
    German,
    Russian,
    Thai,

    Vietnamese,
    Italian,
    Portugal,
    Spanish,
    Indonesia,

    Max
}

/// <summary>
/// Codes are explicit: purchase failures use the 5xxxx range and purchase setup failures use 6xxxx,
/// so a new code must not reuse a number.
/// </summary>
public enum E_ErrorCode
{
    //구매 오류
    PurchaseNullItemtype = 50001,
    Fail_PurchaseNullItemtype = 50002,
    Fail_PurchaseReturnDataNull = 50003,

    PurchaseInitSettingFail = 60001,
    PurchaseInitSettingInstanceFail = 60002,

}


public enum E_MissionStateType
{
    ReadyStage,  // 스테이지가 준비가 됐을 때 알림
    Playing, //플레이 중일 때
    Susseced, //성공이 됐을 때 
    Fail, //실패
    DirectFail,  //즉시 실패판정가능할때
    DelayFail, //선언적 실패 

    Max
}

public enum E_MissionCompareType
{
    Goal,
    Score,
    PointExactly,

    Max
}



/// <summary>
/// Left_DistN and Right_DistN are four apart, e.g. Left_Dist2 is 3 and Right_Dist2 is 7; Max is 9.
/// </summary>
public enum E_GoalDetermineWidthType
{
    Center,
    Left_Dist0,
    Left_Dist1,
    Left_Dist2,
    Left_Dist3,
    Right_Dist0,
    Right_Dist1,
    Right_Dist2,
    Right_Dist3,

    Max
}

/// <summary>
/// With Max 3 here and 9 in the width type, the two types give 27 width-height combinations.
/// </summary>
public enum E_GoalDetermineHeightType
{
    Low,
    Middle,
    High,

    Max
}


public enum E_SkillBTNType
{
    PowerUp, // 파워 업 스킬
    GoalKepperLVDown, //골키퍼 약화 골후드 보다 크기를 줄임
    GoalAdd, // 골을 크게 만듬
    TimeAdd, // 시간을 증가 시킴
    Score2X, //점수 2배
    CompareModeDelete, //비교제거
    WallHide, //벽제거

    Max
}

public enum E_MemberItemType
{
    ManuelNoier,
    SerhiroRomero,
    AryenRoben,
    NimaruDaSilva,
    HamesRodgese,
    DanielBanBaiten,
    KarimBejema,
    KeilerNabase,

    Max
}


public enum E_PurchaseItemType
{
    GoldBuyType_1000,
    GoldBuyType_5000,
    GoldBuyType_10000,
    GoldBuyType_30000,
    GoldBuyType_100000,

    Max
}

public enum E_SlowMotionType
{
	None, //슬로우 모션을 쓰지 않음
	Sometimes,  //종간 좋간 그냥 나타나기도하며 버튼이 멈추기도함
	RandomTimes, //중간 중간  그리고 랜덤하게 나타남
	Always,   //계속 나타남

	Max
}


public enum E_PurchaseBeltType
{
    Default,
    Hot,
    Best,
    Max
}

public enum E_FreeGoldItemType
{
    GoogleADMob,
    ADColony,
    Vungle,
    DownLoad_Type01,
    DownLoad_Type02,
    Max
}

public enum E_InterstitialAdType
{
    GoogleADMob,
    FaceBook,


    Max
}

public enum E_SimpleMultiConnectType
{
	None,   //아무것도 안함
	DisConnecting, //접속 끊고 있음
	Connecting, //연결 하는 중임
	Connected,   //연결 됨
	Max
}

public enum E_MultiRoomState
{
	None, //아무것도 안함
	MultiConnect, //멀티 연결전
	MultiInGame, //멀티 인게임 함
	MultiResult,  //멀티 결과
	Max
}

public enum E_MultiPanelUIStepType
{
	None,
	Visible,
	GoogleConnecting,
	GoogleConneced,
	PlayMachingConnect,
	RoomConnect,
	OtherConnect,
	OtherDataResive,
    OtherDisConnect,
    PlayDisConnecting,
	RoomLeave,
	Max
}

public enum E_GameCompareResultVal
{
    NoneUse,
    Susseced,
    Fail,
    Max
}
