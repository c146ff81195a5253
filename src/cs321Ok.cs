/*
 * Runs the start countdown overlay before play begins. Enabling the object hides the count images,
 * turns off the back key, shows the skip button except in Bonus mode and cancels pending tweens.
 * runCount then shows the last image shrinking and fading with a whistle and, after 0.5 s, calls
 * runAct; the skip button can call runAct at once. runAct starts the in-game music, resets the
 * game, shows a tutorial hint for certain missions, restores the back key and invokes the delegate
 * set by SetDelegate.
 */
using UnityEngine;
using UnityEngine.UI;

public class cs321Ok : MonoBehaviour {

	public GameObject tx3;
	public GameObject tx2;
	public GameObject tx1;
	public GameObject tx0;

	public Image TX3;
	public Image TX2;
	public Image TX1;
	public Image TX0;

	public Button SkipBTN;

	System.Action act;
	/// <summary>
	/// Set true by runCount and false at the end of runAct. It is kept out of serialization, so it
	/// always starts false.
	/// </summary>
	[System.NonSerialized]
	public bool ing = false;


    protected LTDescr m_TX3Tween;
    protected LTDescr m_TX2Tween;
    protected LTDescr m_TX1Tween;
    protected LTDescr m_TX0Tween;
    protected LTDescr m_StartTween;

    public Color m_InitColor = Color.white;
    protected Vector3 m_InitScale = new Vector3(1f, 1f, 1f);
    public Vector3 m_TweenScale = new Vector3(2f, 2f, 2f);

    public void OnEnable() {
		
		init ();
	}
	
	public void init() {

        BackKeyEventManager.GetI.ISBackKeyEvent = false;


        if ( tx3.activeSelf ){
			tx3.SetActive(false);
		}
		if ( tx2.activeSelf ){
			tx2.SetActive(false);
		}
		if ( tx1.activeSelf ){
			tx1.SetActive(false);
		}
		if ( tx0.activeSelf ){
			tx0.SetActive(false);
		}

		if( csStatic.instance.Mode == eMode.Bonus )
				SkipBTN.gameObject.SetActiveSelf(false);
			else
				SkipBTN.gameObject.SetActiveSelf(true);

        AllStopTween();

    }

	public void runCount() {

        TX3.color   = m_InitColor;
        TX2.color   = m_InitColor;
        TX1.color   = m_InitColor;
        TX0.color   = m_InitColor;

		tx3.transform.localScale = m_InitScale;
		tx2.transform.localScale = m_InitScale;
		tx1.transform.localScale = m_InitScale;
		// tx0 alone starts at m_TweenScale (2x by default), so it can shrink back to m_InitScale
		// over 1 s while its alpha fades to 0 over 0.5 s.
		tx0.transform.localScale = m_TweenScale;


        ing = true;

        float t_aniduration = 0.5f; 
    
        m_TX0Tween = LeanTween.delayedCall(0, () =>
        {
            tx1.SetActive(false);
            tx0.SetActive(true);

            NewSoundManager.share.ShotSoundSFX(SOUND_NAME.InGame_StartWhistle);
            LeanTween.scale(tx0, m_InitScale, 1f);
            LeanTween.alpha(TX0.rectTransform, 0, t_aniduration);

            m_TX0Tween = null;
        });

        // After 0.5 s the image is hidden and runAct runs. The handle is cleared first, so
        // AllStopTween inside runAct finds nothing to cancel for this call.
        m_StartTween = LeanTween.delayedCall(t_aniduration, () =>
        {
            m_StartTween = null;

            tx0.SetActive(false);
            LeanTween.scale(tx0, m_InitScale, t_aniduration);
            LeanTween.alpha(TX0.rectTransform, 0, t_aniduration);

            runAct();
        });

    }

    /// <summary>
    /// Only the last delegate given is kept. It runs once per runAct, after the game reset, and may
    /// be null.
    /// </summary>
    public void SetDelegate(System.Action a)
    {
        act = a;
    }

	void runAct() {

        csStatic.instance.ui.SetPlayBGMSound(E_BGMType.InGameBGM);

        // A skip during the countdown also cancels the pending 0.5 s call here, so runAct does not
        // run a second time.
        AllStopTween();

        BackKeyEventManager.GetI.ISBackKeyEvent = true;
        csStatic.instance.ResetInGame();
        csStatic.instance.ui._PlayingUI._TutorialAni._On_ResetTutorial();
        
        // Tutorial hints apply only outside Bonus mode and depend on curMission[0]. Ids 0, 1, 3,
        // 9, 10, 11, 20, 30, 40 and 41 pass their own id with false, and 4 passes true. 14 passes
        // 9 with true, and any other id shows nothing.
        if(csStatic.instance.Mode != eMode.Bonus)
        {
            if (csStatic.instance.mis.curMission[0] == 0)
            {
                csStatic.instance.ui._PlayingUI.SetTutorialRect(0, false);
            }
            else if (csStatic.instance.mis.curMission[0] == 1)
            {
                csStatic.instance.ui._PlayingUI.SetTutorialRect(1, false);
            }
            else if (csStatic.instance.mis.curMission[0] == 3)
            {
                csStatic.instance.ui._PlayingUI.SetTutorialRect(3, false);
            }
            else if (csStatic.instance.mis.curMission[0] == 4)
            {
                csStatic.instance.ui._PlayingUI.SetTutorialRect(4, true);
            }
            else if (csStatic.instance.mis.curMission[0] == 9)
            {
                csStatic.instance.ui._PlayingUI.SetTutorialRect(9, false);
            }
            else if (csStatic.instance.mis.curMission[0] == 10)
            {
                csStatic.instance.ui._PlayingUI.SetTutorialRect(10, false);
            }
            else if (csStatic.instance.mis.curMission[0] == 11)
            {
                csStatic.instance.ui._PlayingUI.SetTutorialRect(11, false);
            }
            else if (csStatic.instance.mis.curMission[0] == 20)
            {
                csStatic.instance.ui._PlayingUI.SetTutorialRect(20, false);
            }
            else if (csStatic.instance.mis.curMission[0] == 30)
            {
                csStatic.instance.ui._PlayingUI.SetTutorialRect(30, false);
            }
            else if (csStatic.instance.mis.curMission[0] == 40)
            {
                csStatic.instance.ui._PlayingUI.SetTutorialRect(40, false);
            }
            else if (csStatic.instance.mis.curMission[0] == 41)
            {
                csStatic.instance.ui._PlayingUI.SetTutorialRect(41, false);
            }
            else if ((csStatic.instance.mis.curMission[0] == 4)
                     ||
                     (csStatic.instance.mis.curMission[0] == 14))
            {
                csStatic.instance.ui._PlayingUI.SetTutorialRect(9, true);
            }       
        }

        if( act != null)
        {
           
            act.Invoke();
        }
       
        ing = false;
           
	}

    #region AllStopTween

    /// <summary>
    /// Cancels each pending handle by its id and clears it, so calling this twice is harmless.
    /// </summary>
    protected void AllStopTween()
    {
        if (m_TX3Tween != null)
        {
            LeanTween.cancel(m_TX3Tween.uniqueId);
            m_TX3Tween = null;
        }
        if (m_TX2Tween != null)
        {
            LeanTween.cancel(m_TX2Tween.uniqueId);
            m_TX2Tween = null;
        }
        if (m_TX1Tween != null)
        {
            LeanTween.cancel(m_TX1Tween.uniqueId);
            m_TX1Tween = null;
        }
        if (m_TX0Tween != null)
        {
            LeanTween.cancel(m_TX0Tween.uniqueId);
            m_TX0Tween = null;
        }
        if (m_StartTween != null)
        {
            LeanTween.cancel(m_StartTween.uniqueId);
            m_StartTween = null;
        }
    }

    #endregion

    /// <summary>
    /// Skips the rest of the countdown. It relies on runAct cancelling the pending delayed call.
    /// </summary>
    public void _On_SkipRunAct()
    {
        runAct();
    }
}
