/*
 * Flashes a skill banner whose pair of images depends on the skill type. SetSkillMessage picks the
 * base and overlay sprites, shows the object and makes the overlay blink with a looping fade.
 * NotiMessageComplete hides the object when the loops end.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;

public class FireShootMessagePanelUI_Com : MonoBehaviour
{

    public Image BGImageOrign;


    public List<DOTweenAnimation> BGImageAniList = new List<DOTweenAnimation>();


    public List<Image> BGImage = new List<Image>();
    public List<Sprite> BGImageTwo = new List<Sprite>();

    [Header("[속도조절용]")]
    [SerializeField] protected float m_Showdurationsec = 0.25f;
    [SerializeField] protected float m_Delaysec = 0.2f;
    [SerializeField] protected float m_Hidedurationsec = 0.2f;
    [SerializeField] protected LeanTweenType m_ShowTweenType = LeanTweenType.easeOutBounce;

    [SerializeField] protected Color m_DefaultColor = new Color(1.0f, 1.0f, 1.0f, 1.0f);

    public void SetSkillMessage(string p_msg,int type_) 
    {
        // Type t uses sprites 2t and 2t+1, for example type 1 uses 2 and 3; any other type keeps
        // the previous sprites.
        switch(type_)
        {
            case 0:
                BGImageOrign.sprite = BGImageTwo[0];
                BGImage[0].sprite = BGImageTwo[1];
                break;
            case 1:
                BGImageOrign.sprite = BGImageTwo[2];
                BGImage[0].sprite = BGImageTwo[3];
                break;
            case 2:
                BGImageOrign.sprite = BGImageTwo[4];
                BGImage[0].sprite = BGImageTwo[5];            
                break;

        }
    
        this.gameObject.SetActiveSelf( true );
        // Reset on every showing so the fade always ends at the full default color, whatever the
        // last run left.
        BGImage[0].color = m_DefaultColor;
        // From() starts the overlay at alpha 0 and fades to the current alpha after 0.1 seconds;
        // five yoyo loops make it blink before the object is hidden.
        BGImage[0].DOFade(0.0f, m_Showdurationsec).From().SetEase(Ease.InQuad).SetDelay(0.1f).SetLoops(5, LoopType.Yoyo)
            .OnComplete(NotiMessageComplete);
    }

    protected void NotiMessageComplete()
    {
        this.gameObject.SetActiveSelf( false );
    }

    void Start()
    {

    }
   
}
