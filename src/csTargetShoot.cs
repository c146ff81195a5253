/*
 * Draws a moving target by scrolling the main texture offset of this object's own material between
 * two UV points, and grades how close a shot landed to it. changeMode decides per mode whether the
 * target renderer or the bonus object is shown. SetTargetShootRandomVisible and beginTargetAndSet
 * roll visibility, scale, speed and travel range from the current mission. The coRepeatAB
 * coroutine ping-pongs the offset each frame and keeps normalised lerpX and lerpY. Callers must
 * store the target point with saveTarget3dFromBallminmax and the landing point with saveGoal3D
 * before getDistanceAndProcess measures the ring hit.
 */
using UnityEngine;
using System.Collections;

public class csTargetShoot : MonoBehaviour
{
    public bool ISTargetShootUse => gameObject.activeSelf;
    private Material mt;
    private Renderer rd;
    float TileScale;
    Vector2 resultMin;
    Vector2 resultMax;
    bool logOn = true;
    Way4 dir;
    WayAB dirAB;
    Vector2 baseV;
    Vector2 baseOff;
    Vector2 curOff;
    float incDelt;

    [Header("[블링크]")]
    public TargetShootBlink_Com LinkTargetShootBlickCom;

    private void Awake()
    {
        // baseV and baseOff fix the UV mapping; resultMin is the offset (0.5, 0.5) and resultMax
        // is worked out later from the scale.
        baseV = new Vector2(-3.02f, -1.000f);
        baseOff = new Vector2(0.5f, 0.5f);

        resultMin = new Vector2(0, 0) + baseOff;

        rd = GetComponent<Renderer>();
        // Reading materials gives this renderer its own material instances, so texture, offset and
        // colour changes stay on this target.
        mt = rd.materials[0];
    }

    void OnEnable()
    {
    }

    /// <summary>
    /// Shoot and TimeAttack show the target and start it at once. Bonus shows only the bonus
    /// object. Mission shows the renderer only when one of the first three mission values is
    /// positive. Every other mode hides both.
    /// </summary>
    public void changeMode(eMode m)
    {
        csStatic.instance.Mode = m;
        switch (m)
        {
            case eMode.Shoot:
            case eMode.TimeAttack:
                csStatic.instance.Bonus.gameObject.SetActive(false);
                rd.enabled = true; beginTargetAndSet(); break;
            case eMode.Bonus:
                csStatic.instance.Bonus.gameObject.SetActive(true);
                rd.enabled = false; break;
            case eMode.Arcade:
            case eMode.NotMiss:
                csStatic.instance.Bonus.gameObject.SetActive(false);
                rd.enabled = false; break;
            case eMode.Mission:
                {
                    var b = csStatic.instance;
                    csStatic.instance.Bonus.gameObject.SetActive(false);
                    if (b.mis.curMission[0] > 0 || b.mis.curMission[1] > 0 || b.mis.curMission[2] > 0)
                    {
                        rd.enabled = true;
                    }
                    else
                    {
                        rd.enabled = false;
                        csStatic.instance.Bonus.gameObject.SetActive(false);
                    }
                }
                break;
            default:
                csStatic.instance.Bonus.gameObject.SetActive(false);
                rd.enabled = false; break;
        }
    }

    /// <summary>
    /// Decides whether the target appears for this shot: multimode shows it when a roll of 0..99 is
    /// below 30 (30%), and otherwise curMission[4] acts as a percent chance, so a level of 45 shows
    /// it on rolls 0..44, and 0 or less never does.
    /// </summary>
    public void SetTargetShootRandomVisible()
    {
        LinkTargetShootBlickCom.StopTargetColorBlink();

        if (csStatic.instance.mis.curMission == null)
        {
            gameObject.SetActiveSelf(false);
            return;
        }

        int s_randomSetVal = Random.Range(0, 100);
        if (csStatic.instance.mis.GetCurrentMissionGameModeType() == eModeInMission.multimode)
        {
            if (30 <= s_randomSetVal)
            {
                gameObject.SetActiveSelf(false);
                return;
            }
        }
        else
        {
            int s_missionLv = csStatic.instance.mis.curMission[4];
            if (s_missionLv <= 0)
            {
                gameObject.SetActiveSelf(false);
                return;
            }
            else
            {
                if (s_randomSetVal >= s_missionLv)
                {
                    gameObject.SetActiveSelf(false);
                    return;
                }
            }
        }

        gameObject.SetActiveSelf(true);
        beginTargetAndSet();
    }

    /// <summary>
    /// Builds a new target pass: scale, UV bounds, speed, travel range and colour, then starts the
    /// movement coroutine.
    /// </summary>
    public void beginTargetAndSet()
    {
        gameObject.SetActive(true);
        lerpAB = 0.0f;

        if (csStatic.instance.mis.GetCurrentMissionGameModeType() == eModeInMission.multimode)
        {
            setScale(Random.Range(0.5f, 1.5f));
        }
        else
        {
            setScale(Random.Range(csStatic.instance.mis.curTargetScale[0], csStatic.instance.mis.curTargetScale[1]));
        }
        // For a TileScale of 1 this gives (-3.02 + 0.5, -1 + 0.5) = (-2.52, -0.5); InverseLerp
        // then maps offsets in the reversed direction from resultMin.
        resultMax = baseV * TileScale + baseOff;	// X축과 Y축을 튀도록 0.5를 더하고.
        curOff = resultMin;
        mt.SetTextureScale("_MainTex", new Vector2(TileScale, TileScale));
        mt.SetTexture("_MainTex", tDefault);
        if (csStatic.instance.mis.GetCurrentMissionGameModeType() == eModeInMission.multimode)
        {
            Debug.Log("셋 스피드222");
            setSpeed(Random.Range(0, 10.000f));
        }
        else
        {
            Debug.Log("셋 스피드");
            setSpeed(csStatic.instance.mis.curMission[5]);
        }

        // Multimode uses these defaults. With TileScale 1 the range becomes (0.5, 0.5) to (1/-2.52
        // - 1, 0) ≈ (-1.397, 0); otherwise curMission[6..9] shift each end.
        float mp0 = 0.0f;
        float mp1 = 0.0f;
        float mp2 = 10f;
        float mp3 = 10f;

        if (csStatic.instance.mis.GetCurrentMissionGameModeType() != eModeInMission.multimode)
        {
            mp0 = csStatic.instance.mis.curMission[6];
            mp1 = csStatic.instance.mis.curMission[7];
            mp2 = csStatic.instance.mis.curMission[8];
            mp3 = csStatic.instance.mis.curMission[9];
            Debug.Log("여기도 잘 타냐?");
        }
        Debug.Log("resultMin.x : " + resultMin.x);
        Debug.Log("resultMax.x : " + resultMax.x);
        Debug.Log("TileScale : " + TileScale);
        setRange(0.5f - mp0 * 0.1f,
                0.5f - mp1 * 0.05f,
                TileScale / resultMax.x - mp2 * 0.1f,
                0.5f - mp3 * 0.05f);
        calcRangeUV();

        // none and mix use DefaultColor; a specific mission colour starts from BlinkColor, and the
        // blink component receives the colour type and scale.
        eColorInMission eMissionColor = csStatic.instance.mis.GetCurrentMissionModeTargetType();
        if (eMissionColor == eColorInMission.none ||
            eMissionColor == eColorInMission.mix)
        {
            mt.SetColor("_Color", DefaultColor);
        }
        else
        {
            mt.SetColor("_Color", BlinkColor);
        }
        LinkTargetShootBlickCom.StartTargetColorBlinkDuration(eMissionColor, TileScale);

        beginTarget(true);
    }
    /// <summary>
    /// The step is added to lerpAB once per frame, so speed 10 gives 0.005 and takes about 200
    /// frames to cross from A to B.
    /// </summary>
    public void setSpeed(float s) { incDelt = s * 0.0005f; }
    public void setScale(float s) { TileScale = s; }

    float minNormalX = 0.2f;    // min clamping
    float minNormalY = 0.5f;
    float maxNormalX = 0.8f;  // max clamping
    float maxNormalY = 0.5f;

    public void setRange(float beginx, float beginy, float endx, float endy)
    {
        minNormalX = beginx;
        minNormalY = beginy;
        maxNormalX = endx;
        maxNormalY = endy;
    }


    public void calcRangeUV()
    {
        _PosA = new Vector2(minNormalX, minNormalY);
        _PosB = new Vector2(maxNormalX, maxNormalY);
        Debug.Log("this._PosA : " + _PosA);
        Debug.Log("this._PosB : " + _PosB);
    }


    /// <summary>
    /// Turns the normalised target position into a world point inside the given x and y ranges,
    /// with z taken from XMinMax.z; it uses the lerpX and lerpY of the latest coroutine step.
    /// </summary>
    public void saveTarget3dFromBallminmax(Vector3 XMinMax, Vector3 YMinMax)
    {
        float x = Mathf.Lerp(XMinMax.x, XMinMax.y, lerpX);
        float y = Mathf.Lerp(YMinMax.x, YMinMax.y, lerpY);
        float z = XMinMax.z;
        Target3DPos = new Vector3(x, y, z);
    }

    [System.NonSerialized]
    public Vector3 Target3DPos;
    [System.NonSerialized]
    public Vector3 Goal3DPos;
    [System.NonSerialized]
    public float additionPointNormalized;


    float lerpAB;
    float lerpX;
    float lerpY;


    Vector2 _PosA;
    Vector2 _PosB;



    public void saveGoal3D(Vector3 v) { Goal3DPos = v; }

    /// <summary>
    /// Thresholds scale with 1/TileScale, so a larger tile makes smaller rings. With TileScale 1,
    /// dist 0.5 is Red (0.355 to 0.708), and additionPointNormalized = InverseLerp(0.708, 0.355,
    /// 0.5) ≈ 0.59, which is 1 at the inner edge and 0 at the outer edge.
    /// </summary>
    public eTarget getDistanceAndProcess()
    {
        float max = 0.0f, min = 0.0f;
        float dist = Vector3.Distance(Target3DPos, Goal3DPos);
        float[] distTable = {
            0.3551568f, 0.7082328f, 1.133002f
        };
        eTarget info = dist < distTable[0] * (1f / TileScale) ? eTarget.Yellow :
            dist < distTable[1] * (1f / TileScale) ? eTarget.Red :
            dist < distTable[2] * (1f / TileScale) ? eTarget.Blue :
            eTarget.None;

        switch (info)
        {
            // Indexing distTable by (int)info matches the thresholds above only while Yellow, Red
            // and Blue convert to 0, 1 and 2.
            case eTarget.Yellow:
                mt.SetTexture("_MainTex", tYellow);
                min = 0.0f;
                max = distTable[(int)info] * (1f / TileScale);
                additionPointNormalized = Mathf.InverseLerp(max, min, dist);
                break;
            case eTarget.Red:
                mt.SetTexture("_MainTex", tRed);
                min = distTable[(int)info - 1] * (1f / TileScale);
                max = distTable[(int)info] * (1f / TileScale);
                additionPointNormalized = Mathf.InverseLerp(max, min, dist);
                break;
            case eTarget.Blue:
                mt.SetTexture("_MainTex", tBlue);
                min = distTable[(int)info - 1] * (1f / TileScale);
                max = distTable[(int)info] * (1f / TileScale);
                additionPointNormalized = Mathf.InverseLerp(max, min, dist);
                break;
            // A miss restores the plain texture and zeroes the bonus fraction.
            case eTarget.None:
                if (Debug.isDebugBuild)
                {
                    if (logOn)
                    {
                        Debug.Log("eTarget.None, additionPoint:" + additionPointNormalized + ", min:" + min + ", dist:" + dist + ", max:" + max + ", Target3DPos:" + Target3DPos + ", Goal3DPos:" + Goal3DPos);
                    }
                }
                mt.SetTexture("_MainTex", tDefault);
                additionPointNormalized = 0;
                break;

            default: break;
        }

        return info;
    }


    public void processGoalScore()
    {
    }

    public Texture2D tYellow;
    public Texture2D tRed;
    public Texture2D tBlue;
    public Texture2D tDefault;

    bool isIng = true;
    Coroutine coRepeat;

    /// <summary>
    /// Does nothing while the object is inactive, since StartCoroutine needs an active object.
    /// </summary>
    public void beginTarget(bool On)
    {
        if (ISTargetShootUse == false)
            return;

        isIng = On;

        // Each call replaces the running coroutine; isIng must be false for it to stop on its own.
        if (coRepeat != null)
            StopCoroutine(coRepeat);
        coRepeat = StartCoroutine(coRepeatAB());
        lerpAB = 0.0f;
    }

    /// <summary>
    /// The coroutine sees isIng false on its next frame, resets lerpAB and exits; the blink stops
    /// at once.
    /// </summary>
    public void StopTarget()
    {
        isIng = false;

        LinkTargetShootBlickCom.StopTargetColorBlink();
    }

    public void EndTarget()
    {
        StopCoroutine(coRepeatAB());
        lerpAB = 0.0f;
        // Deactivating the object also halts every coroutine running on this behaviour.
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Each frame moves curOff along the line between _PosA and _PosB and turns direction when
    /// lerpAB passes 1. dirAB is not reset between passes, so a new pass continues in the last
    /// direction.
    /// </summary>
    IEnumerator coRepeatAB()
    {
        while (true)
        {
            if (isIng == false)
            {
                lerpAB = 0.0f;
                yield break;
            }

            switch (dirAB)
            {
                case WayAB.A:
                    curOff = Vector2.Lerp(_PosA, _PosB, lerpAB);
                    lerpX = Mathf.InverseLerp(resultMin.x, resultMax.x, curOff.x);
                    lerpY = Mathf.InverseLerp(resultMin.y, resultMax.y, curOff.y);
                    lerpAB = lerpAB + incDelt;
                    if (lerpAB > 1.0f)
                    {
                        lerpAB = 0.0f;
                        dirAB = WayAB.B;
                    }
                    break;
                case WayAB.B:
                    curOff = Vector2.Lerp(_PosB, _PosA, lerpAB);
                    lerpX = Mathf.InverseLerp(resultMin.x, resultMax.x, curOff.x);
                    lerpY = Mathf.InverseLerp(resultMin.y, resultMax.y, curOff.y);
                    lerpAB = lerpAB + incDelt;
                    if (lerpAB > 1.0f)
                    {
                        lerpAB = 0.0f;
                        dirAB = WayAB.A;
                    }
                    break;
            }
            // The same offset drives the texture and the blink component, so both stay in step.
            mt.SetTextureOffset("_MainTex", curOff);
            LinkTargetShootBlickCom.SetLinkTargetUpdateMoveVal(curOff);
            yield return null;
        }
    }

    public Color DefaultColor = Color.white;
    public Color BlinkColor = Color.white;
}
