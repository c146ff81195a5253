/* ==============================================================================================================

[파일명 ] : CameraShakeManager.cs
[기능 설명] : 카메라 흔들림 담당

============================================================================================================== */

using DG.Tweening;
using UnityEngine;

/// <summary>
/// Shakes one target camera with a DOTween position shake whose strength comes from three tunable
/// levels, and tracks whether a shake is running. Callers either pass a shake size directly or pass
/// goal-post, target and bonus results, which are reduced to a size and routed through the same
/// entry. Each new shake first kills the running one and snaps the camera back to local origin with
/// identity rotation. The completion callback does the same reset, so a finished or replaced shake
/// leaves the camera at its rest pose. Bonus mode suppresses every shake request.
/// </summary>
public class CameraShakeManager : Singleton_Mono<CameraShakeManager>
{
	#region [별도 변수선언 & 프로퍼티 선언]
    public Camera TargetGameCamera;             // 흔들릴 대상 카메라

    protected Tween CameraTween = null;           // 트윈 저장해둠    
    public bool ISRelative;       // 포지션에서 상대적으로 이동할지?!
    [SerializeField]
    [ShowOnly]
    protected bool m_ISShakeTweenAni = false;       // 흔들림 효과중인지


    /// <summary>
    /// Shake length in seconds, shared by all three strength levels.
    /// </summary>
    public float DurationSec = 1.0f;         // 지속 시간
    public float StrengthLow = 0.2f;         // 강도 낮은것
    public float StrengthMid = 0.3f;         // 강도 중간
    public float StrengthHigh = 0.4f;       // 강도 높은놈
    /// <summary>
    /// Vibrato and Randomness are passed straight to DOShakePosition for every shake.
    /// </summary>
    public int Vibrato = 10;                // 진동수
    public float Randomness = 90;           // 무향성 값
    #endregion // [별도 변수선언]

    #region [함수 영역 : 프로퍼티 ]
    public bool ISShakeTweenAni
    {
        get
        {
            return m_ISShakeTweenAni;
        }
    }   // prop : ISShakeTweenAni

    #endregion // [함수 영역]

    // ---< 트윈 관리 >---
    #region [함수 영역]

    public void StopCameraShakeTween()
    {

        if (CameraTween != null)
        {
            // Killing without completing skips CompleteCameraShakeTween, so the reset below is
            // done here instead.
            CameraTween.Kill(false);
            CameraTween = null;
        }
        m_ISShakeTweenAni = false;
        // The rest pose is taken to be local origin with no local rotation, so the camera is
        // expected to sit under a parent that holds its real placement.
        TargetGameCamera.transform.localPosition = Vector3.zero;            // 제자리로 강제이동
        TargetGameCamera.transform.localRotation = Quaternion.identity;            // 제자리로 강제이동
    }

    // -----------------------------------------------------------
    public void _On_TestCameraShake(int p_type)
    {
        // The int is cast directly to E_CameraShakeType; values at or past Max are then ignored by
        // the call.
        SetCameraShakeTween((E_CameraShakeType)p_type);
    }

    // -----------------------------------------------------------
    // 카메라 흔들림 실행
    public void SetCameraShakeTween(E_CameraShakeType p_shaketype)              // 기능 동작
    {
        if (csStatic.instance.Mode == eMode.Bonus)
        {
            return;
        }
        // Max and above return before the stop call, so a request with no valid size leaves any
        // running shake untouched.
        if (p_shaketype >= E_CameraShakeType.Max)
        {
            return;
        }
        float _miniVec3 = StrengthLow;
        switch (p_shaketype)
        {
            case E_CameraShakeType.Small:
                _miniVec3 = StrengthLow;
                break;
            case E_CameraShakeType.Middle:
                _miniVec3 = StrengthMid;
                break;
            case E_CameraShakeType.Big:
                _miniVec3 = StrengthHigh;
                break;
            case E_CameraShakeType.Max:
            default:
                _miniVec3 = StrengthLow;
                break;
        }
        // Stopping first keeps two shakes from stacking and resets the pose. It also clears the
        // flag, which is why the flag is set again after the new tween starts.
        StopCameraShakeTween();                 // 이전 트윈 정지
        CameraTween = TargetGameCamera.DOShakePosition(DurationSec, _miniVec3, Vibrato, Randomness).SetRelative(ISRelative).OnComplete(CompleteCameraShakeTween);
       m_ISShakeTweenAni = true;                                                                          // 흔들림 체크 -> 흔들림 동작 완료시 리셋함
    } // func : SetCameraShakeTween()

    private void CompleteCameraShakeTween()     // 트윈 끝났을 땐 체크 리셋 시켜줌
    {
        CameraTween = null;
        m_ISShakeTweenAni = false;       
        TargetGameCamera.transform.localPosition = Vector3.zero;              // 제자리로 강제이동
        TargetGameCamera.transform.localRotation = Quaternion.identity;              // 제자리로 강제이동
    }

    // -----------------------------------------------------------
    public void SetCameraShakeTween(Area p_goalpostnearAreatype, Area p_goalposthit, eTarget p_target, eTarget p_bonustarget, eBonusMode p_bonusmode)
    {
        // Starts at Max so that when no case below matches, the final call returns without
        // shaking.
        E_CameraShakeType _cameraposttype = E_CameraShakeType.Max;
        switch (p_goalpostnearAreatype)
        {
            case Area.Top:
                _cameraposttype = E_CameraShakeType.Middle;
                break;
            case Area.Left:
            case Area.Right:
                _cameraposttype = E_CameraShakeType.Small;
                break;
            case Area.CornerLeft:
            case Area.CornerRight:
                _cameraposttype = E_CameraShakeType.Big;
                break;
            case Area.None:
            default:
                break;
        }

        // Each later switch overrides the earlier one when it matches: a coloured target beats the
        // goal-post area, and a golden bonus beats both. For example, a hit near Area.Left (Small)
        // on a Yellow target gives Big; with a Golden bonus target in x4 mode it ends as Middle.
        switch (p_target)
        {
            case eTarget.Yellow:
                _cameraposttype = E_CameraShakeType.Big;
                break;
            case eTarget.Red:
                _cameraposttype = E_CameraShakeType.Middle;
                break;
            case eTarget.Blue:
                _cameraposttype = E_CameraShakeType.Small;
                break;
            case eTarget.None:
            default:
                break;
        }
        // With eBonusMode.none or an unlisted mode, the size chosen above is kept.
        if (p_bonustarget == eTarget.Golden)
        {
            switch (p_bonusmode)
            {
                case eBonusMode.x2:
                    _cameraposttype = E_CameraShakeType.Small;
                    break;
                case eBonusMode.x4:
                    _cameraposttype = E_CameraShakeType.Middle;
                    break;
                case eBonusMode.x6:
                    _cameraposttype = E_CameraShakeType.Big;
                    break;
                case eBonusMode.Ball:
                    _cameraposttype = E_CameraShakeType.Small;
                    break;
                case eBonusMode.Time:
                    _cameraposttype = E_CameraShakeType.Small;
                    break;
                case eBonusMode.none:
                default:
                    break;
            }
        }
        SetCameraShakeTween(_cameraposttype);
    }

    void Start()
    {
    }

    #endregion // [함수 영역]
} // class : CameraShakeManager
