/* ==============================================================================================================

[파일명 ] : CameraProduceMotion.cs
[기능 설명] : 골대를 찾으려고 하면 슬로우 연출 씀. 카메라 위치마다 연출 연출하는 중인지 체크해서 중복방지함

============================================================================================================== */

using DG.Tweening;
using UnityEngine;

/// <summary>
/// Slows time and can move the main camera to a preset angle when a shot ball comes within
/// ProduceMotionRange of this object, which Awake places at the world origin.
/// </summary>
public class CameraProduceMotion : Singleton_Mono<CameraProduceMotion>
{
    #region [별도 변수선언 & 프로퍼티 선언]
    public bool ISProduceMotion = false;                //연출 사용하는 지 확인
    Transform _cachedTrans = null;      //해당 스크립트 붙은 위치
    public float ProduceMotionRange = 4.0f;    // 연출 위치 지정
    public float ProduceMotionTimeScale = 0.1f;        // 연출 시간배율
    public float ProduceMotionTime = 3.0f;     // 연출 시간
    public float ProduceMotionTimeCount = 0.0f;        // 연출 시간계산
    bool m_ProduceMotionActive = false;     // 연출 활성화 여부 저장
    public int m_ProduceMotionAfterCount = 4;         // 연출 발동 간격
    int m_Count = 0;                                   // 카운트체크

    public Transform MainCameraTrans;

    // [슬로우관련값]
    [Header("[슬로우관련값]")]
    public E_SlowMotionType SlowMotionType = E_SlowMotionType.Max;
    [Range(2, 9)]
    public int RandomMaxVal = 5;                     // 랜덤 방식에서 최대값
    public float RandomProduceFovVal = 60.0f;        // 랜덤 연출시 시야각 변경 값


    float m_CurrentTimeScale;      // 시간배율 현재 적용 저장

    protected bool m_ISTimeScaleUse = true; // 타임스케일 수치 강제 변경쓰는지 (AI에서 쓰고있는것때문에, 연출에서는 영구적으로 셋팅되야하니까)
    public Camera[] RandomPosCameraArr = new Camera[0];   // 위치 만들어서 셋팅해둔 카메라 배열
    public bool ISRandomCameraPos = true;   // 위치 랜덤하게 바뀔지

    #endregion // [별도 변수선언]
    // -----------------------------------------------------------
    #region [함수 영역 : 유니티 또는 제네릭]
    private void Awake()
    {
        _cachedTrans = transform;           // 해당 위치 저장
        _cachedTrans.position = Vector3.zero;

        // Preset cameras only supply a position and rotation; they are hidden so they never
        // render.
        for (int i = 0, max = RandomPosCameraArr.Length; i < max; i++)      // 관리하고있는 지점들 모두 안보이게 설정
        {
            RandomPosCameraArr[i].gameObject.SetActiveSelf(false); // 볼필요 없음
        }
    } // func : Awake();


    void Start()
    {
        Shoot.EventShoot += EventShootStartSlowMotion;
    } // func : Start();

    #endregion // [함수 영역 : 유니티]
    // -----------------------------------------------------------
    #region [함수 영역 : GetIHHShootEventFunc]
    void EventShootStartSlowMotion()
    {
        // Max and None turn the slow motion decision off, so ISProduceMotion keeps its last value.
        if (SlowMotionType >= E_SlowMotionType.Max || SlowMotionType == E_SlowMotionType.None)
        {
            return;
        }
        Debug.Log("슬로우 타야하는데?!");
        m_Count++;
        // An interval of 0 always allows slow motion and returns before the modulo below, which
        // would otherwise divide by zero.
        if (m_ProduceMotionAfterCount == 0)                        // 0은 항상보기
        {
            m_Count = 0;
            ISProduceMotion = true;
            return;
        }

        ISProduceMotion = false;
        if (SlowMotionType == E_SlowMotionType.Sometimes)
        {
            // With interval 4, shots 1 to 3 give 0 and shot 4 gives 1, so every fourth shot
            // qualifies. The count then wraps back to 0 below.
            if (m_Count / m_ProduceMotionAfterCount == 1)            // 발동 간격 도달
            {
                ISProduceMotion = true;
            }
        }
        else if (SlowMotionType == E_SlowMotionType.RandomTimes)
        {
            // The int Range excludes its maximum, so with RandomMaxVal 5 this is 0 to 4 and slow
            // motion fires with a chance of 1 in 5.
            int _RandVal = UnityEngine.Random.Range(0, RandomMaxVal);   // 랜덤 지점 뽑음
            Debug.LogFormat("<color=#ff00ff>RandomVal : {0}</color>", _RandVal);
            if (_RandVal == (RandomMaxVal - 1))                         // 최대값-1 일때만 슬로우 작동함
            {
                ISProduceMotion = true;
            }
        }
        else if (SlowMotionType == E_SlowMotionType.Always)
        {
            ISProduceMotion = true;
        }
        else
        {
            ISProduceMotion = false;
        }
        m_Count = m_Count % m_ProduceMotionAfterCount;
    } // func : EventShootStartSlowMotion()

    #endregion // [함수 영역]
    // -----------------------------------------------------------
    #region [함수 영역 : 연출]
    public void SetISTimeScaleUse(bool p_flag)
    {
        m_ISTimeScaleUse = p_flag;
    } // func : SetISTimeScaleUse()

    // -----------------------------------------------------------
    // 연출 : 연출 사용일 때, 위치 지점 가까워 질 때 배율 다운시킴
    void FixedUpdate()
    {
        // A click while slow motion is armed clears it through reset(), so the ball does not
        // trigger it.
        if (ISProduceMotion && (Input.GetMouseButtonDown(0)))   // 플레이어 슛하면 준비
        {
            ProduceMotionTimeCount = 0;                                           // 연출 초기화
            m_ProduceMotionActive = true;                                         // 활성화
            SlowMotion.share.SetISTimeScaleUse(false);                           // AI의 타임스케일 보정 수치를 잠시 꺼둠..
            Singleton_Mono<CameraProduceMotion>.GetI.reset();                     // 혹시모르니 리셋해둠
        }
        // ※ 타임스케일 0.1배일때, 프레임마다 적용되는 타임스케일보정 값이 아주작음 물리세팅에서 프레임이  0.5*1000/프레임 임
        // 즉, 0.1배속 경우 0.0005 삭감됨 => 0.1 / 0.0005 경과되면 타임스케일 배율로직이 적용됨 (200초임 ㄷㄷ)-> 해결하려면 TimeStep 값을 크게 만들어야함
        if (m_ISTimeScaleUse)
        {
            // Time scale is reset to 1 on every step, and the slow motion branch below sets it
            // lower again, so slow motion lasts only while that branch keeps running.
            Time.timeScale = 1.0f;
        }
        if (ISProduceMotion && (csStatic.instance.Mode != eMode.Bonus) &&
            (csStatic.instance.mis.curMission[2] != 5) && (csStatic.instance.mis.curMission[3] == 0))
        { // 도전, 골든모드에서 사용 안함 || 타겟 축구모드 사용이벤트 모드에서 제외
            if (!m_ProduceMotionActive)         // 활성화된게 없을 때만 체크
            {
                // Triggers only once per activation. m_ProduceMotionActive stays true until
                // reset() is called.
                if ((GoalKepperGenelicAI_Com.share.m_Ball.position - _cachedTrans.position).magnitude < ProduceMotionRange)          //연출 시키는 지점보다 가까우면 연출 시작
                {
                    ProduceMotionTimeCount = 0;                                           // 연출 초기화
                    m_ProduceMotionActive = true;                                         // 활성화
                    SetCameraRandomPos();                                                 // 카메라 위치 랜덤 부여
                    SlowMotion.share.SetISTimeScaleUse(false);                           // AI의 타임스케일 보정 수치를 잠시 꺼둠..                    
                }
            }
            if (m_ProduceMotionActive && ProduceMotionTimeCount < ProduceMotionTime)        // 연출 시간동안 실행
            {
                // Dividing by the scale adds up unscaled time; at scale 0.1 a 3 second
                // ProduceMotionTime ends after about 0.3 s of scaled time.
                ProduceMotionTimeCount += Time.deltaTime / ProduceMotionTimeScale;          // 연출 시간 흐름 누적계산
                Time.timeScale = ProduceMotionTimeScale;                                    // 연출 시간배율만큼 배율냄
            }
        }
    } // func : FixedUpdate()

    // 카메라 위치 랜덤 부여
    protected void SetCameraRandomPos()
    {
        // With random positions off, the camera keeps its own position, tween and field of view.
        if (!ISRandomCameraPos)
        {
            return;
        }
        // The running camera move tween is stopped first so it cannot overwrite the position set
        // here.
        CameraManager.share.SetDirectStopCameraMoveTween();                                 // 카메라 이동 트윈 꺼둠

        // RandomPosCameraArr must not be empty.
        Camera _RandomCamera = ListExtra.RandomRange<Camera>(RandomPosCameraArr);           // 위치 랜덤하게 설정
        MainCameraTrans.transform.position = _RandomCamera.transform.position;
        MainCameraTrans.transform.rotation = _RandomCamera.transform.rotation;
        CameraManager.share.SetAllCameraFov(RandomProduceFovVal);                                  // 카메라 시야각 값까지 변경       
    } // func : SetCameraRandomPos


    // -----------------------------------------------------------
    public void reset()             // 리셋 함수
    {
        SlowMotion.share.SetISTimeScaleUse(true);                           // AI의 타임스케일 보정 수치 꺼둔거 다시 켜줌
        ISProduceMotion = false;
        m_ProduceMotionActive = false;
        enabled = true;                                         // 다시 연출 사용할 수  있게 바꿔줌
        Time.timeScale = 1f;                                    // 정상 속도로 돌림
    }

    public void pause()             // 멈춤
    {
        // Saved so unPause() can restore it; calling pause() twice would save the 0 and restore
        // it.
        m_CurrentTimeScale = Time.timeScale;                    // 현재 시간배율 저장해둠
        enabled = false;                                        // 연출끔
        Time.timeScale = 0f;                                    // 일단 멈춰둠
    }

    public void unPause()           // 다시 켬
    {
        enabled = true;                                         // 연출키고
        Time.timeScale = m_CurrentTimeScale;                    // 저장해둔 시간배율로 돌림
    }

    public void onChanged_SlowMotion()
    {
    }
    #endregion // [함수 영역]
} // class : CameraProduceMotion
