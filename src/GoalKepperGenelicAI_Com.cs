/*
 * Drives a goalkeeper character through each shot. It subscribes to the shot-start and shot-finish
 * events, and while a shot is open Update waits until the ball's z position crosses a threshold.
 * It then sorts the shot target into a height band and a width band and fires the matching
 * Animator trigger, at a speed scaled by the keeper level. A second pass fires only after the
 * first reaction has run and the ball is close, and it uses a separate trigger set when the
 * playing UI flags a fire shot. The static share points at the instance whose Awake ran last, and
 * Start reads BallTarget.share and Shoot.share, so both must already be set.
 */
using System;
using UnityEngine;
using System.Collections.Generic; // Lit사용하기 위해

public class GoalKepperGenelicAI_Com : MonoBehaviour
{
  /// <summary>
  /// 모든 스태틱은 해당 클래스에선 Share를 이용함.
  /// </summary>
  public static GoalKepperGenelicAI_Com share;

  // Hit 이펙트
  public List<GameObject> effect;

  /// <summary>
  /// Infield에서 애니메이션 동작하는 것으로 변경.
  /// </summary>
  private Animator m_Animator;

  /// <summary>
  /// 공의 XYZ 위치 정보.
  /// </summary>
  public Transform m_Ball;

  /// <summary>
  /// 슈팅을 할때 각 개별의 목표 지점 GoalShootDetermineTarget 정보가 셋팅됨.
  /// </summary>
  public Transform m_BallTarget;

  /// <summary>
  /// 골키퍼 테스트 Material=> MainTexture 변경 작업.
  /// </summary>
  public SkinnedMeshRenderer GoalKepperMesh;

  /// <summary>
  /// Check 해당 슈팅이 끝났는 상태 판단을 나타냄.
  /// </summary>
  public bool _isShootEnd;

  [Header("[그림자]")] public MeshRenderer ShadowRenderer;

  /// <summary>
  /// 골키퍼 충돌 정보
  /// </summary>
  public Transform GoalKepperTargetTrans;

  /// <summary>
  /// These box colliders are enabled together and resized together with one uniform size; the
  /// sphere collider is enabled with them but resized only by the level.
  /// </summary>
  [Header("[박스충돌부분]")] public BoxCollider[] MemGoalKepperBoxCols;
  public SphereCollider MemGoalKepperSphereCol;
  /// <summary>
  /// Awake copies this collider's size into m_ColliderSize, so it must be assigned before Awake
  /// runs.
  /// </summary>
  public BoxCollider DefaultBoxCollier;

  #region private variables

  /// <summary>
  /// 1 means the ball has not touched the keeper and 0 means it has; a ball collision sets 0 and
  /// ResetPosNRotNAnimationGoalKepperAni sets it back to 1.
  /// </summary>
  public int _isTouchedTheBall = 1; // Boolean형인데 Native-Int 8Bit확인용으로 Int형으로 진행

  /// <summary>
  /// 박스컬라이더 기본 사이즈값 로컬.
  /// </summary>
  protected Vector3 m_ColliderSize = Vector3.one;

  /// <summary>
  /// 트랜스폼 위치 체크
  /// </summary>
  private Vector3 _previousPos;

  // 슈팅 여부 확인.
  private bool m_ISShoot;

  #endregion

  /// <summary>
  /// AnimatorMinSpeed and AnimatorMaxSpeed are blended by level divided by 5, capped at 1, so level
  /// 2 with the defaults gives 1.0 + 0.4 × 0.5 = 1.2.
  /// </summary>
  public float AnimatorMinSpeed = 1.0f;
  public float AnimatorMaxSpeed = 1.5f;

  public float ColliderMultiSize = 1.0f;

  /// <summary>
  /// 박스컬라이더 최소사이즈값 .
  /// </summary>
  public float ColliderMinSize = 1.0f;

  /// <summary>
  /// 박스컬라이더 최대사이즈값.
  /// </summary>
  public float ColliderMaxSize = 2.0f;

  /// <summary>
  /// 캡슐 콜라이더 최소 사이즈.
  /// </summary>
  public float SpColliderMinSize = 0.48f;

  /// <summary>
  /// 캡슐 콜라이더 최대 사이즈.
  /// </summary> 
  public float SpColliderMaxSize = 2.0f;

  private Vector3 m_ZeroVector = Vector3.zero;
  private Vector3 m_GoalKepperRotPos = Vector3.zero;

  /// <summary>
  /// GoalKepperMoveMinDistance and GoalKepperMoveMaxDistance form the base window that
  /// SetRandomEventDistance widens and shifts before drawing the reaction distance.
  /// </summary>
  [Header("[골키퍼 반응하는위치]")] public float GoalKepperMoveMinDistance;

  public float GoalKepperMoveMaxDistance;


  /// <summary>
  /// Multiplies half the min-to-max span in SetRandomEventDistance, so larger values widen the
  /// random reaction window.
  /// </summary>
  [Header("[골키퍼레벨반응값]")] public float GoalKepperEventDisVal = 5; // 반응하는 값을 적용시킬수 있도록 함. 슛이나 공의 위치는 고정.

  /// <summary>
  /// In SetRandomEventDistance this is both the clamp reference for the lower bound and the value
  /// copied into m_CurrentGoalKepperAfterEventDistance.
  /// </summary>
  public float GoalKepperAfterMoveMinDistance = -5;
  /// <summary>
  /// Together with GoalKepperZMaxPos it bounds the random draw for m_CurrentKepperDistance.
  /// </summary>
  public float GoalKepperZMinPos = -10.5f; // 반응시키는 z축 위치 좌우.
  public float GoalKepperZMaxPos = -20.2f; // 반응시키는 z축 위치 좌우.
  /// <summary>
  /// Scales the ball's z offset from the shooter's minimum distance before that offset shifts the
  /// reaction window.
  /// </summary>
  public float GoalZOffsetDiv = 0.3f; // 오프셋 값.
  /// <summary>
  /// Subtracted from the target's y before the height bands are chosen, which moves every band
  /// boundary up by this amount.
  /// </summary>
  public float DetermineOffsetHeight = 0.3f;

  /// <summary>
  /// Both flags are set again on every shot. UpdateShootMove clears the first when it fires, and
  /// UpdateFireAni needs the first cleared and the second still set, so each reaction runs at most
  /// once per shot.
  /// </summary>
  private bool m_ISMoveEvent = true;
  private bool m_ISAfterMoveEvent = true;

  /// <summary>
  /// Set by SetGoalKepperLV; it is divided by 15 for collider and distance values and by 5 for
  /// animator speed.
  /// </summary>
  [SerializeField, ShowOnly] protected int m_CurrentLV = 0; //골키퍼 현재 레벨


  /// <summary>
  /// Ball z threshold for the first reaction; UpdateShootMove fires once the ball's z plus 4
  /// reaches this value.
  /// </summary>
  [ShowOnly, SerializeField] protected float m_CurrentGoalKepperEventDistance = -12.0f;

  [ShowOnly, SerializeField] protected float m_CurrentGoalKepperAfterEventDistance = -5;

  [Header("[확인용]")] [SerializeField, ShowOnly]
  protected float m_Test_OffsetDistVal;

  [SerializeField, ShowOnly] protected float m_CurrentKepperDistance = -1.0f;

  /// <summary>
  /// 골대 중앙 기준 오프셋 계산값을 넣어둠.
  /// </summary>
  private Vector3 m_GoalDeterminePos = Vector3.zero;

  /// <summary>
  /// 공의 위치 판단 값.
  /// </summary>
  private Vector3 m_BallWorldPos = Vector3.zero;

  /// <summary>
  /// 공에 위치 판단해서 동작하는 GoalKepper타입.
  /// </summary>
  private E_GoalDetermineHeightType m_DetermineHeightType = E_GoalDetermineHeightType.Max;

  private E_GoalDetermineWidthType m_DetermineWidthType = E_GoalDetermineWidthType.Max;

  /// <summary>
  /// curr_HeightType and curr_widthtype keep the bands from the first reaction so the fire-shot
  /// pass can reuse them without sampling the target again.
  /// </summary>
  private E_GoalDetermineHeightType curr_HeightType = E_GoalDetermineHeightType.Max;
  private E_GoalDetermineWidthType curr_widthtype = E_GoalDetermineWidthType.Max;

  /// <summary>
  /// SetGoalKepperLV rewrites this with a blend from 1.0 to 1.2 by level divided by 15.
  /// </summary>
  [Header("[골키퍼 반응 위치]")] public float StandTimeScale = 1.0f;

  /// <summary>
  /// Base for the randomized m_UseBlockMoveTimeScale and the divisor applied to the drawn event
  /// distance.
  /// </summary>
  public float BlockMoveTimeScale = 2.0f;
  public float m_UseBlockMoveTimeScale = 2.0f;

  /// <summary>
  /// 골키퍼가 공을 쳤는지 확인 체크.
  /// </summary>
  public static Action EventBallHitGK = () => { };

  // Collider을 이용해서 check.
  private void OnCollisionEnter(Collision other)
  {
    // Only an object tagged "Ball" counts; any other collision is ignored.
    if (other.gameObject.tag.Equals("Ball"))
    {
      _isTouchedTheBall = 0;
      // 골판정
      if (!_isShootEnd)
      {
        // Raised only while a shot is open, so a touch after finishShoot marks the flag but
        // reports nothing.
        EventBallHitGK();
      }
    }
  }

  public void Awake()
  {
    // Each Awake overwrites share, so the most recent instance wins.
    share = this;
    m_ISShoot = false;
    m_ColliderSize = DefaultBoxCollier.size;


  }

  void OnEnable()
  {
    // Unlike OnDisable there is no null check here, so ShadowRenderer must be assigned before the
    // object is enabled.
    ShadowRenderer.gameObject.SetActiveSelf(true);
  }

  void OnDisable()
  {
    if (ShadowRenderer != null)
    {
      ShadowRenderer.gameObject.SetActiveSelf(false);
    }
  }

  private void Start()
  {
    m_Animator = GetComponent<Animator>();
    m_BallTarget = BallTarget.share.transform;
    m_Ball = Shoot.share.transform;
    // _isShootEnd starts true so the collision handler reports nothing before the first shot
    // event.
    _previousPos = m_Ball.position;
    _isShootEnd = true;

    // From here on, Shoot.EventShoot opens a shot and GoalDetermine.EventFinishShoot closes it;
    // Update's shot logic runs only in between.
    Shoot.EventShoot += eventShoot;
    GoalDetermine.EventFinishShoot += finishShoot;
  }

  private void eventShoot()
  {
    // Opens the shot and arms both reaction passes again for this shot.
    _isShootEnd = false;
    m_ISShoot = true;

    m_ISMoveEvent = true;
    m_ISAfterMoveEvent = true;
  }

  public void SetGoalKepperColsState(bool state_)
  {
    // Applies the state to every box collider and then the sphere collider.
    for (int i = 0; i < MemGoalKepperBoxCols.Length; i++)
    {
      MemGoalKepperBoxCols[i].enabled = state_;
    }

    MemGoalKepperSphereCol.enabled = state_;
  }

  public void SetGoalKepperColsSize(float size_)
  {
    // Builds a cube of equal sides, so each box collider becomes size_ × size_ × size_.
    Vector3 vSize = new Vector3(size_, size_, size_);
    for (int i = 0; i < MemGoalKepperBoxCols.Length; i++)
    {
      MemGoalKepperBoxCols[i].size = vSize;
    }
  }

  // shoot_finish 이벤트에서 호출하는 함수
  private void finishShoot(bool isGoal, Area area)
  {
    // Clearing m_ISShoot stops UpdateShootMove and UpdateFireAni from running until the next shot
    // event.
    m_ISShoot = false;

    _isShootEnd = true;
  }

  public void ResetPosNRotNAnimationGoalKepperAni()
  {
    _isTouchedTheBall = 1;
    // The animator is fetched in Start, so a call before Start only logs and returns.
    if (this.m_Animator == null)
    {
      Debug.LogErrorFormat("ResetPosNRot Animator Null : ");
      return;
    }

    // 부모 회전 값을 기준으로 판단.
    SetAnimationTimeScale(true);

    this.transform.localPosition = m_ZeroVector;
    // 방향을 보게끔 강제로 적용시킴.
    var trans_pos = m_Ball.transform.position;

    // Yaw in degrees toward the ball's world x and z; for example, a ball at (5, 0, 5) gives 45
    // and a ball at (0, 0, -10) gives 180.
    float fLook_At = Mathf.Atan2(trans_pos.x, trans_pos.z) * Mathf.Rad2Deg;
    Quaternion _q_RotBall = Quaternion.Euler(0f, fLook_At, 0f);
    Quaternion _q_RotGoalKepper = Quaternion.Euler(0f, fLook_At + 180f, 0f);

    m_GoalKepperRotPos = m_ZeroVector;
    // Rotating the zero vector leaves it zero, so the local position below ends at (0, 0, -0.5)
    // whatever the angle.
    m_GoalKepperRotPos = _q_RotGoalKepper * m_GoalKepperRotPos;

    this.transform.localPosition = new Vector3(m_GoalKepperRotPos.x, m_GoalKepperRotPos.y,
      m_GoalKepperRotPos.z - 0.5f);
    // The keeper takes the ball-facing yaw itself, not the +180 value used for the offset above.
    this.transform.localRotation = _q_RotBall;

    // 시작위치 Play
    m_Animator.Play("stand");
  }

  /// <summary>
  /// Blends between the two values by level divided by 15, capped at 1. With (1.5, 0) at level 6, t
  /// = 0.4 and the result is 0.9. Mathf.Lerp clamps t, so levels at or below 0 give p_stval.
  /// </summary>
  protected float GetGoalKeeperLVVal(float p_stval, float p_endval)
  {
    float _lv_max = 15.0f;
    float this_uival = m_CurrentLV / _lv_max;
    this_uival = this_uival > 1.0f ? 1f : this_uival;
    return Mathf.Lerp(p_stval, p_endval, this_uival);
  }

  /// <summary>
  /// Builds a randomized ball z threshold for the first reaction. Lower levels widen the window
  /// through _offset_val, and the ball's distance from the shooter's minimum z shifts it.
  /// </summary>
  private void SetRandomEventDistance()
  {
    float _mindist = -ShootAI.shareAI._distanceMinZ;
    float _maxdist = -ShootAI.shareAI._distanceMaxZ;
    var ball_pos = m_Ball.transform.position;
    var _offset_z = m_Ball.transform.position.z - _mindist;
    _offset_z *= GoalZOffsetDiv;

    m_Test_OffsetDistVal = _offset_z;

    Debug.LogFormat("Offset Dist : {0}, {1}",
      GoalKepperMoveMaxDistance + _offset_z,
      GoalKepperMoveMinDistance + _offset_z);

    // 1.5 at level 0, falling linearly to 0 at level 15 and above.
    float _offset_val = GetGoalKeeperLVVal(1.5f, 0.0f);

    // Half the base window times GoalKepperEventDisVal; for a base of -20 to -10 with a factor of
    // 5, this is 5 × 5 = 25.
    float _calc_dist = GoalKepperMoveMaxDistance - GoalKepperMoveMinDistance;
    _calc_dist = _calc_dist * 0.5f;
    _calc_dist *= GoalKepperEventDisVal;

    float fMax = GoalKepperMoveMaxDistance + _offset_val * _calc_dist +
                 _offset_z;
    float fMin = GoalKepperMoveMinDistance - _offset_val * _calc_dist +
                 _offset_z;


    // Only a lower bound above AfterMin + 2 is reset. With AfterMin at -5, an fMin of -1 becomes
    // -7, while -4 stays unchanged.
    if (fMin + (-2.0f) > GoalKepperAfterMoveMinDistance)
    {
      fMin = GoalKepperAfterMoveMinDistance + (-2.0f);
    }

    Debug.LogFormat("<color=#ff00ff>DivVal : {0}, {1}, {2}, {3}, {4}</color>", _offset_val, _calc_dist, m_CurrentLV,
      fMax, fMin);
    // Draws a value between the two bounds as they were computed.
    m_CurrentGoalKepperEventDistance = UnityEngine.Random.Range(fMax, fMin);


    // 세밀하게 조정
    // 골키퍼 Z좌표쪽의 실제 위치 반응하는 곳 쪽을 밖쪽으로 벗어나도록 유도.
    m_CurrentKepperDistance = UnityEngine.Random.Range(GoalKepperZMaxPos, GoalKepperZMinPos);


    // 생각보다 빨라서 적용시킴
    m_UseBlockMoveTimeScale =
      BlockMoveTimeScale + (UnityEngine.Random.Range(-_offset_val * 0.2f, 0.0f));


    // Keeps the randomized scale at 0.95 or above; with the defaults it falls between 2.0 - 0.3 =
    // 1.7 and 2.0 at level 0.
    if (m_UseBlockMoveTimeScale < 0.95f)
    {
      m_UseBlockMoveTimeScale = 0.95f;
    }


    // Divides by the configured BlockMoveTimeScale rather than the randomized one, so with the
    // default 2.0 a draw of -12 becomes -6.
    m_CurrentGoalKepperEventDistance =
      m_CurrentGoalKepperEventDistance / BlockMoveTimeScale;

    m_CurrentGoalKepperAfterEventDistance = GoalKepperAfterMoveMinDistance;
  }

  private void UpdateShadowpos()
  {
    Vector3 _vGkTargetTrans = GoalKepperTargetTrans.position;
    // Keeps the shadow just above ground height while it follows the target transform
    // horizontally.
    _vGkTargetTrans.y = 0.015f;
    this.ShadowRenderer.transform.position = _vGkTargetTrans;
  }


  private void UpdateAfterMoveEvent()
  {
  }

  /// <summary>
  /// Second reaction pass. It runs only after the first reaction has fired and only once per shot.
  /// </summary>
  private void UpdateFireAni()
  {
    if (m_ISMoveEvent)
    {
      return;
    }

    if (!m_ISAfterMoveEvent)
    {
      return;
    }

    // Waits until the keeper's z is no more than 5 beyond the ball's z.
    if (this.transform.position.z >
        this.m_Ball.transform.position.z + 5.0f)
    {
      return;
    }

    // Cleared before the fire-shot check, so a shot that is not a fire shot also uses up this
    // pass.
    m_ISAfterMoveEvent = false;

    // Uses the bands stored by GetCalcBallDetermineType in the first reaction.
    if (csStatic.instance.ui._PlayingUI.m_IsFireShoot)
    {
      Debug.Log("파이어슛 !!!");
      SetFireShootAnimation(curr_HeightType, curr_widthtype);
      return;
    }
  }


  private void UpdateShootMove()
  {
    if (!m_ISMoveEvent)
    {
      return;
    }

    // Fires once ball z ≥ threshold - 4; with a threshold of -12 that means a ball at z -16 or
    // beyond.
    if (m_CurrentGoalKepperEventDistance > this.m_Ball.transform.position.z + 4.0f)
    {
      return;
    }

    m_ISMoveEvent = false;

    // The target and ball positions are taken at the moment of reaction, not at shot start.
    m_GoalDeterminePos = this.m_BallTarget.position;
    m_BallWorldPos = this.m_Ball.position;

    GetCalcBallDetermineType(m_GoalDeterminePos, m_BallWorldPos);
  }


  // Determine에 따라 구분되서 동작하는 Animation함정들
  protected void SetCenterBallFailAni(Vector3 p_goaldeterminepos)
  {
    // Only x outside ±0.9 sets a trigger: Center_Fail_R on the right and Center_Fail_L on the
    // left. A value between 0.3 and 0.9 on either side sets none.
    if (p_goaldeterminepos.x > -0.3f && p_goaldeterminepos.x < 0.3f)
    {
      if (p_goaldeterminepos.y - DetermineOffsetHeight > 0.8f)
      {
      }
    }
    else if (p_goaldeterminepos.x > 0.0f)
    {
      if (p_goaldeterminepos.x > 0.9f)
      {
        m_Animator.SetTrigger("Center_Fail_R");
      }
    }
    else if (p_goaldeterminepos.x < -0.9f)
    {
      m_Animator.SetTrigger("Center_Fail_L");
    }
  }

  /// <summary>
  /// Left_ bands fire R_ triggers and Right_ bands fire L_ triggers. Center, Dist0 and Dist1 play
  /// at 1.3 times speed_, while Dist2 and Dist3 use speed_ as given.
  /// </summary>
  protected void SetLowDetermineWidthType(E_GoalDetermineWidthType p_widthtype, float speed_)
  {
    AnimatorStateInfo _current_ani_infomation =
      m_Animator.GetCurrentAnimatorStateInfo(0);

    switch (p_widthtype)
    {
      case E_GoalDetermineWidthType.Center:
        m_Animator.SetTrigger("Center_Low");
        m_Animator.speed = speed_ * 1.3f;
        break;
      case E_GoalDetermineWidthType.Left_Dist0: //10.43
        m_Animator.SetTrigger("R_22");
        m_Animator.speed = speed_ * 1.3f;
        break;
      case E_GoalDetermineWidthType.Left_Dist1: //12.07
        m_Animator.SetTrigger("R_21");
        m_Animator.speed = speed_ * 1.3f;
        break;
      case E_GoalDetermineWidthType.Left_Dist2: //13.3
        m_Animator.SetTrigger("R_20");
        m_Animator.speed = speed_;
        break;
      case E_GoalDetermineWidthType.Left_Dist3: //20.84
        m_Animator.SetTrigger("R_19");
        m_Animator.speed = speed_;
        break;
      case E_GoalDetermineWidthType.Right_Dist0: //10.46
        m_Animator.SetTrigger("L_24");
        m_Animator.speed = speed_ * 1.3f;
        break;
      case E_GoalDetermineWidthType.Right_Dist1: //12.12
        m_Animator.SetTrigger("L_25");
        m_Animator.speed = speed_ * 1.3f;
        break;
      case E_GoalDetermineWidthType.Right_Dist2: //13.25
        m_Animator.SetTrigger("L_26");
        m_Animator.speed = speed_;
        break;
      case E_GoalDetermineWidthType.Right_Dist3: //20.59
        m_Animator.SetTrigger("L_27");
        m_Animator.speed = speed_;
        break;
      case E_GoalDetermineWidthType.Max:
      default:
        Debug.LogErrorFormat("Low Width Null : {0}", p_widthtype);
        m_Animator.speed = speed_;
        break;
    }
  }

  /// <summary>
  /// Sets only the trigger; SetDetermineTypeAnimation sets the speed after this returns.
  /// </summary>
  protected void SetMiddleDetermineWidthType(E_GoalDetermineWidthType p_widthtype)
  {
    AnimatorStateInfo _current_ani_infomation =
      m_Animator.GetCurrentAnimatorStateInfo(0);

    switch (p_widthtype)
    {
      case E_GoalDetermineWidthType.Center:
        m_Animator.SetTrigger("Center_Middle"); //3.19
        break;
      case E_GoalDetermineWidthType.Left_Dist0: //10.43
        m_Animator.SetTrigger("R_13");
        break;
      case E_GoalDetermineWidthType.Left_Dist1: //8.94
        m_Animator.SetTrigger("R_12");
        break;
      case E_GoalDetermineWidthType.Left_Dist2: //7.17
        m_Animator.SetTrigger("R_11");
        break;
      case E_GoalDetermineWidthType.Left_Dist3: //20.84
        m_Animator.SetTrigger("R_10");
        break;
      case E_GoalDetermineWidthType.Right_Dist0: //10.46
        m_Animator.SetTrigger("L_15");
        break;
      case E_GoalDetermineWidthType.Right_Dist1: //9.05
        m_Animator.SetTrigger("L_16");
        break;
      case E_GoalDetermineWidthType.Right_Dist2: //7.21
        m_Animator.SetTrigger("L_17");
        break;
      case E_GoalDetermineWidthType.Right_Dist3: //21.52
        m_Animator.SetTrigger("L_18");
        break;

      case E_GoalDetermineWidthType.Max:
      default:
        Debug.LogErrorFormat("Middle Width Null : {0}", p_widthtype);
        break;
    }
  }

  /// <summary>
  /// Sets only the trigger; speed is set by the caller afterward, with the same left-to-R and
  /// right-to-L mapping.
  /// </summary>
  protected void SetHighDetermineWidthType(E_GoalDetermineWidthType p_widthtype)
  {
    AnimatorStateInfo _current_ani_infomation =
      m_Animator.GetCurrentAnimatorStateInfo(0);

    switch (p_widthtype)
    {
      case E_GoalDetermineWidthType.Center:
        m_Animator.SetTrigger("Center_Jump");
        break;
      case E_GoalDetermineWidthType.Left_Dist0: //37.44
        m_Animator.SetTrigger("R_4");
        break;
      case E_GoalDetermineWidthType.Left_Dist1: //31.75
        m_Animator.SetTrigger("R_3");
        break;
      case E_GoalDetermineWidthType.Left_Dist2: //24.17
        m_Animator.SetTrigger("R_2");
        break;
      case E_GoalDetermineWidthType.Left_Dist3: //20.84
        m_Animator.SetTrigger("R_1");
        break;
      case E_GoalDetermineWidthType.Right_Dist0: //37.50
        m_Animator.SetTrigger("L_6");
        break;
      case E_GoalDetermineWidthType.Right_Dist1: //31.97
        m_Animator.SetTrigger("L_7");
        break;
      case E_GoalDetermineWidthType.Right_Dist2: //24.93
        m_Animator.SetTrigger("L_8");
        break;
      case E_GoalDetermineWidthType.Right_Dist3: //26.15
        m_Animator.SetTrigger("L_9");
        break;

      case E_GoalDetermineWidthType.Max:
      default:
        Debug.LogErrorFormat("Height Width Null : {0}", p_widthtype);
        break;
    }
  }

  /// <summary>
  /// Speed is the level blend over 5. The Low band passes it in so that its own 1.3 times
  /// multipliers can apply, while the other bands set it after their trigger.
  /// </summary>
  protected void SetDetermineTypeAnimation(E_GoalDetermineHeightType p_heighttype, E_GoalDetermineWidthType p_widthtype)
  {
    float _lv_max = 5.0f;
    float this_uival = m_CurrentLV / _lv_max;
    this_uival = this_uival > 1.0f ? 1f : this_uival;
    Debug.Log("uuval : " + this_uival);
    Debug.Log("Mathf.Lerp(AnimatorMinSpeed, AnimatorMaxSpeed, uuval) : " +
              Mathf.Lerp(AnimatorMinSpeed, AnimatorMaxSpeed, this_uival));
    Debug.Log("speed :::::: " + m_Animator.speed);

    switch (p_heighttype)
    {
      case E_GoalDetermineHeightType.Low:
        SetLowDetermineWidthType(p_widthtype, Mathf.Lerp(AnimatorMinSpeed, AnimatorMaxSpeed, this_uival));
        break;
      case E_GoalDetermineHeightType.Middle:
        SetMiddleDetermineWidthType(p_widthtype);
        m_Animator.speed = Mathf.Lerp(AnimatorMinSpeed, AnimatorMaxSpeed, this_uival);
        break;
      case E_GoalDetermineHeightType.High:
        SetHighDetermineWidthType(p_widthtype);
        m_Animator.speed = Mathf.Lerp(AnimatorMinSpeed, AnimatorMaxSpeed, this_uival);
        break;
      case E_GoalDetermineHeightType.Max:
      default:
        Debug.LogErrorFormat("GoalDetermine Height Max Type : {0}", p_heighttype);
        m_Animator.speed = Mathf.Lerp(AnimatorMinSpeed, AnimatorMaxSpeed, this_uival);
        break;
    }
  }

  protected void GetCalcBallDetermineType(Vector3 p_targetpos, Vector3 p_ballpos)
  {
    E_GoalDetermineHeightType _calc_height;

    // Height bands come from y minus DetermineOffsetHeight. With the default 0.3, a target at y
    // 1.0 gives 0.7, which is Low, and y 1.5 gives 1.2, which is Middle.
    if (p_targetpos.y - DetermineOffsetHeight < 0.8f)
    {
      _calc_height = E_GoalDetermineHeightType.Low;
    }
    else if (p_targetpos.y - DetermineOffsetHeight < 1.6f)
    {
      _calc_height = E_GoalDetermineHeightType.Middle;
    }
    else
    {
      _calc_height = E_GoalDetermineHeightType.High;
    }

    E_GoalDetermineWidthType _calc_frontwidth;


    // Strict bounds mean x of exactly ±0.3 is not Center and falls into the Dist0 band on that
    // side.
    if (p_targetpos.x > -0.3f && p_targetpos.x < 0.3f)
    {
      _calc_frontwidth = E_GoalDetermineWidthType.Center;
    }
    else if (p_targetpos.x > 0.0f)
    {
      // Each side steps in 0.9 widths: x 1.2 gives Right_Dist1, x -2.0 gives Left_Dist2, and x 3.0
      // gives Right_Dist3.
      if (p_targetpos.x < 0.9f)
      {
        _calc_frontwidth = E_GoalDetermineWidthType.Right_Dist0;
      }
      else if (p_targetpos.x < 1.8f)
      {
        _calc_frontwidth = E_GoalDetermineWidthType.Right_Dist1;
      }
      else if (p_targetpos.x < 2.7f)
      {
        _calc_frontwidth = E_GoalDetermineWidthType.Right_Dist2;
      }
      else
      {
        _calc_frontwidth = E_GoalDetermineWidthType.Right_Dist3;
      }
    }
    else
    {
      if (p_targetpos.x > -0.9f)
      {
        _calc_frontwidth = E_GoalDetermineWidthType.Left_Dist0;
      }
      else if (p_targetpos.x > -1.8f)
      {
        _calc_frontwidth = E_GoalDetermineWidthType.Left_Dist1;
      }
      else if (p_targetpos.x > -2.7f)
      {
        _calc_frontwidth = E_GoalDetermineWidthType.Left_Dist2;
      }
      else
      {
        _calc_frontwidth = E_GoalDetermineWidthType.Left_Dist3;
      }
    }

    // Stored for UpdateFireAni before the animation is chosen.
    curr_HeightType = _calc_height;
    curr_widthtype = _calc_frontwidth;

    SetDetermineTypeAnimation(_calc_height, _calc_frontwidth);
  }

  /// <summary>
  /// Only the width band picks the fire-shot trigger; the height argument is not read here.
  /// </summary>
  protected void SetFireShootAnimation(E_GoalDetermineHeightType p_heighttype, E_GoalDetermineWidthType p_widthtype)
  {
    float _lv_max = 5.0f;
    float this_uival = m_CurrentLV / _lv_max;
    this_uival = this_uival > 1.0f ? 1f : this_uival;

    SetFireShootWidthType(p_widthtype,
      Mathf.Lerp(AnimatorMinSpeed, AnimatorMaxSpeed, this_uival));
  }

  protected void SetFireShootWidthType(E_GoalDetermineWidthType p_widthtype, float speed_)
  {
    AnimatorStateInfo _current_ani_infomation =
      m_Animator.GetCurrentAnimatorStateInfo(0);

    // Center gives N_1 and any left band gives N_2, both at 1.3 times speed_. Any right band gives
    // N_3 at speed_.
    switch (p_widthtype)
    {
      case E_GoalDetermineWidthType.Center:
        m_Animator.SetTrigger("N_1");
        m_Animator.speed = speed_ * 1.3f;
        Debug.Log("파이어슛1");
        break;
      case E_GoalDetermineWidthType.Left_Dist0:
      case E_GoalDetermineWidthType.Left_Dist1:
      case E_GoalDetermineWidthType.Left_Dist2:
      case E_GoalDetermineWidthType.Left_Dist3:
        m_Animator.SetTrigger("N_2");
        m_Animator.speed = speed_ * 1.3f;
        Debug.Log("파이어슛2");
        break;
      case E_GoalDetermineWidthType.Right_Dist0:
      case E_GoalDetermineWidthType.Right_Dist1:
      case E_GoalDetermineWidthType.Right_Dist2:
      case E_GoalDetermineWidthType.Right_Dist3:
        m_Animator.SetTrigger("N_3");
        m_Animator.speed = speed_;
        Debug.Log("파이어슛3");
        break;
      case E_GoalDetermineWidthType.Max:
      default:
        Debug.LogErrorFormat("Low Width Null : {0}", p_widthtype);
        m_Animator.speed = speed_;
        break;
    }
  }

  #region 골키퍼 장비 ( LV )

  public void SetGoalKepperLV(int p_lv)
  {
    m_CurrentLV = p_lv;


    if (p_lv > 0)
    {
      for (int i = 0; i < effect.Count; i++)
      {
        // Cycles through the first five effects: level 1 gives index 0, level 7 gives index 1. If
        // the list has fewer entries than the index, none are active.
        if (i == (m_CurrentLV - 1) % 5)
        {
          effect[i].SetActive(true);
        }

        else
        {
          effect[i].SetActive(false);
        }
      }
    }
    else
    {
      for (int i = 0; i < effect.Count; i++)
      {
        effect[i].SetActive(false);
      }
    }


    // 레벨이 올라감에 따라서 조금 더 변화.
    float _lv_max = 15.0f;
    // Integer level over a float gives float division; for example, 6 / 15 = 0.4.
    float this_uival = m_CurrentLV / _lv_max;
    this_uival = this_uival > 1.0f ? 1f : this_uival;

    // With the defaults, level 6 gives 0.48 + 0.4 × 1.52 ≈ 1.09 for the sphere radius.
    float use_val = Mathf.Lerp(SpColliderMinSize, SpColliderMaxSize, this_uival);

    MemGoalKepperSphereCol.radius = use_val;
    StandTimeScale = Mathf.Lerp(1.0f, 1.2f, this_uival);
  }

  /// <summary>
  /// 해당 값이 false면 stand의 이후 애니메이션은 셋팅되지 않은 값.
  /// </summary>
  protected void SetAnimationTimeScale(bool p_stand)
  {
    AnimatorStateInfo _current_info;
  }

  #endregion

  public void SetChangeMaterial(Texture p_tex)
  {
    // In Unity, reading Renderer.material gives this renderer its own material instance, so the
    // texture change affects only this mesh.
    GoalKepperMesh.material.mainTexture = p_tex;
  }

  private void checkMaterial()
  {
    // Runs every frame from Update and requests random goalkeeper data for as long as the main
    // texture is null.
    if (null == GoalKepperMesh.material.mainTexture)
    {
      Singleton_Mono<GoalKeeperDataManager>.GetI.GetRandomGoalKeeperData();
    }
  }

  public void SetVisibleByMode()
  {
    // Bonus mode always hides the keeper. Otherwise the keeper shows only when the new-keeper flag
    // is set and mission entry 32 is at least 1.
    var Mode = csStatic.instance.Mode;

    if (Mode == eMode.Bonus)
    {
      gameObject.gameObject.SetActive(false);
    }
    else if (csStatic.instance.IS_NewGoalKepperUse)
    {
      if (csStatic.instance.mis.curMission[32] >= 1)
      {
        Singleton_Mono<GoalKeeperDataManager>.GetI.CurrentGoalKeeperInGameData.ResetGoalKepperDatas();
        // Initializes with that entry minus one, so an entry of 1 passes 0.
        Singleton_Mono<GoalKeeperDataManager>.GetI.InitSettingGoalKeeperManager(csStatic.instance.mis.curMission[32]-1);
        Singleton_Mono<GoalKeeperDataManager>.GetI.GetRandomGoalKeeperData();
        
        // 여기서 Show하면서 수정함.
        csStatic.instance.ui._PlayingUI.UpdateAllGoalKeeperDatas(false);

        gameObject.gameObject.SetActive(true);
      }
      else
      {
        gameObject.gameObject.SetActive(false);
      }
    }
    else
    {
      gameObject.gameObject.SetActive(false);
    }
  }

  /// <summary>
  /// UpdateShootMove runs first, so UpdateFireAni can fire in the same frame as the first reaction
  /// when the ball is already close.
  /// </summary>
  void Update()
  {
    if (m_ISShoot)
    {
      UpdateShootMove();
      UpdateFireAni();
    }

    // The texture check and the shadow update run every frame, whether or not a shot is open.
    checkMaterial();
    UpdateShadowpos();
  }

  #region Edit Test

  public void Test_RandomRot()
  {
    var rot_val_f = Vector3.zero;
    // Random yaw between 90 and 270 degrees.
    rot_val_f.y = UnityEngine.Random.Range(90f, 270f);

    Quaternion _test_rot = Quaternion.Euler(rot_val_f);

    this.transform.localRotation = _test_rot;
    this.m_Animator.SetTrigger("punch_9R");

    Debug.LogErrorFormat("Test RandomRot : {0}, {1}",
      this.transform.localRotation.eulerAngles, rot_val_f);
  }

  public void Test_RandomRotNAni()
  {
    // Restarts stand and applies a random yaw between 90 and 270 degrees, without firing a
    // trigger.
    this.m_Animator.Play("stand");
    var rot_val_f = Vector3.zero;
    rot_val_f.y = UnityEngine.Random.Range(90f, 270f);

    Quaternion _test_rot = Quaternion.Euler(rot_val_f);

    this.transform.localRotation = _test_rot;

    Debug.LogErrorFormat("Test_RandomRotNAni : {0}, {1}",
      this.transform.localRotation.eulerAngles, rot_val_f);
  }

  public void Test_ResetPosNRotNAnimationGoalKepperAni()
  {
    ResetPosNRotNAnimationGoalKepperAni();
  }

  #endregion
}
