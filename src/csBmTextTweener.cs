/*
 * Shows floating score numbers from a small pool of text objects. SpawnInit fills m_ListGo with
 * inactive copies of TextGo. Each RunBmText call takes the slot at Index and picks the Z-billboard
 * with a sideways move (Mode2D) or the Y-billboard with an upward move. It then sets signed,
 * colored text, repositions and activates the object, and starts its move and fade. The array
 * overload spreads its scores 0.4 s apart, and Index wraps round the pool.
 */
using UnityEngine;

using System.Collections.Generic;

public class csBmTextTweener : MonoBehaviour
{
    public Vector3 Offset;
    public GameObject TextGo;
    /// <summary>
    /// The pool must hold at least one object before any RunBmText call with a nonzero score,
    /// because m_ListGo[Index] on an empty list throws.
    /// </summary>
    public List<GameObject> m_ListGo = new List<GameObject>();
    public bool bRun;
    /// <summary>
    /// Multiplies m_DefaultFontSize for the character size, which only the single-score RunBmText
    /// sets: 0.1551319 × 1.7 ≈ 0.264.
    /// </summary>
    public float SeveralFold = 1.7f;
    private float m_DefaultFontSize = 0.1551319f;
    public Color coPlus;
    public Color coMinus;
    public bool Mode2D;
    int Index = 0;
    void Start()
	{
        SpawnInit10WithCheck();
    }

    void Update()
    {
        if (bRun)
        {
            // Random.Range on ints excludes the maximum, so this yields -10 to 9 every frame; a 0
            // shows nothing.
            RunBmText(Random.Range(-10, 10));
        }
    }

    public void SpawnInit10WithCheck()
    {
        // Spawns five only when the pool is empty, so objects already assigned in the inspector
        // are kept as they are.
        if(m_ListGo.Count == 0)
        {
            SpawnInit(5);
        }
    } 
    public void RandValue()
    {
        RunBmText(RandIntArr());
    }
	public void SpawnInit(int count= 1)
	{
        // Each call appends, so a second call grows the pool and repeats names from Text(Spawn)0;
        // each copy starts inactive at this object's position plus Offset.
        for (int i = 0; i < count; ++i)
        {

            GameObject go= Instantiate(TextGo, transform.position + Offset, Quaternion.identity) as GameObject; 
            go.name = "Text(Spawn)"+i.ToString(); 
            m_ListGo.Add(go);
            go.SetActive(false);
        }
        
    }

    public void RunBmText(int score)
    {
       
        // A zero score shows nothing and leaves Index where it is.
        if(score!=0)
        {
            GameObject go= m_ListGo[Index];
            // Each pooled object must carry all four components, or the lines below throw.
            csBillboardQuardZ billboardQuardZ = go.GetComponent<csBillboardQuardZ>();
            csBillboardQuardY billboardQuardY = go.GetComponent<csBillboardQuardY>();
            csTweenMoveX tweenMoveX= go.GetComponent<csTweenMoveX>();
            csTweenMoveUP tweenMoveUP= go.GetComponent<csTweenMoveUP>();

            tweenMoveX.csText.txThis.characterSize = m_DefaultFontSize * SeveralFold;

            if (Mode2D)
            {
                billboardQuardZ.enabled = true;
                billboardQuardY.enabled = false;
                tweenMoveX.enabled = true;
                tweenMoveUP.enabled = false; 
                // Negative scores already print their minus sign; only positive scores get an
                // explicit plus.
                if (score < 0)
                {
                    tweenMoveX.csText.coText = this.coMinus;
                    tweenMoveX.csText.sText = score.ToString();
                }
                else
                {
                    tweenMoveX.csText.coText = this.coPlus;
                    tweenMoveX.csText.sText = "+" + score.ToString();
                }
                 go.transform.position = transform.position+Offset;
                go.SetActive(true);
                tweenMoveX.Run();
                tweenMoveX.csText.Run();
            }
            else
            {
                billboardQuardZ.enabled = false;
                billboardQuardY.enabled = true;
                tweenMoveX.enabled = false;
                tweenMoveUP.enabled = true;
                if (score < 0)
                {
                    tweenMoveUP.csText.coText = this.coMinus;
                    tweenMoveUP.csText.sText = score.ToString();
                }
                else
                {
                    tweenMoveUP.csText.coText = this.coPlus;
                    tweenMoveUP.csText.sText = "+" + score.ToString();
                }
                 go.transform.position = transform.position+Offset;
                go.SetActive(true);
                tweenMoveUP.Run();
                tweenMoveUP.csText.Run();
            } 

            // Round robin: with five objects, Index 4 goes back to 0. A sixth score within the
            // roughly 1 s animation reuses a slot that is still playing.
            Index = (Index + 1 )  > m_ListGo.Count-1? 0: Index + 1 ;
           

        }
    }
    public void RunBmText(int[] scoreArr)
    {
        // Delays come from the array position, zeros included: {3, 0, -2} shows +3 at once and -2
        // after 0.8 s. This overload leaves the character size unchanged.
        for (int i = 0; i < scoreArr.Length; ++i)
        { 
            if (scoreArr[i] != 0)
            {
                GameObject go = m_ListGo[Index];
                csBillboardQuardZ billboardQuardZ = go.GetComponent<csBillboardQuardZ>();
                csBillboardQuardY billboardQuardY = go.GetComponent<csBillboardQuardY>();
                csTweenMoveX tweenMoveX = go.GetComponent<csTweenMoveX>();
                csTweenMoveUP tweenMoveUP = go.GetComponent<csTweenMoveUP>();
                if (Mode2D)
                {
                    billboardQuardZ.enabled = true;
                    billboardQuardY.enabled = false;
                    tweenMoveX.enabled = true;
                    tweenMoveUP.enabled = false; 
                    if (scoreArr[i] < 0)
                    {
                        tweenMoveX.csText.coText = this.coMinus;
                        tweenMoveX.csText.sText = scoreArr[i].ToString();
                    }
                    else
                    {
                        tweenMoveX.csText.coText = this.coPlus;
                        tweenMoveX.csText.sText = "+" + scoreArr[i].ToString();
                    }
                    // go and the components are declared inside the loop, so each delayed callback
                    // activates its own pooled object. The text and color are set now, before the
                    // delay.
                    LeanTween.delayedCall(go, 0.4f * i, ()=> 
                    {
                        go.transform.position = transform.position + Offset;
                        go.SetActive(true);
                        tweenMoveX.Run();
                        tweenMoveX.csText.Run();
                    });
                   
                    
                    
                }
                else
                {
                    billboardQuardZ.enabled = false;
                    billboardQuardY.enabled = true;
                    tweenMoveX.enabled = false;
                    tweenMoveUP.enabled = true;
                    if (scoreArr[i] < 0)
                    {
                        tweenMoveUP.csText.coText = this.coMinus;
                        tweenMoveUP.csText.sText = scoreArr[i].ToString();
                    }
                    else
                    {
                        tweenMoveUP.csText.coText = this.coPlus;
                        tweenMoveUP.csText.sText = "+" + scoreArr[i].ToString();
                    }
 
                    LeanTween.delayedCall(go, 0.4f * i, () =>
                    {
                        go.transform.position = transform.position + Offset;
                        go.SetActive(true);
                        tweenMoveUP.Run();
                        tweenMoveUP.csText.Run();
                    });         
                } 

                Index = (Index + 1) > m_ListGo.Count - 1 ? 0 : Index + 1;


            }
             
        }
    }

    public void RemoveObject()
    {
        csUtil.RemoveListByCount(ref m_ListGo, 0);
    }

    int[] RandIntArr()
    {
        // Random.Range(1, 2) with ints always gives 1, so the array has one element, from -12 to
        // -1 and never skipped as zero.
        int[] score = new int[UnityEngine.Random.Range(1, 2)];
        for (int i = 0; i < score.Length; ++i)
            score[i] = UnityEngine.Random.Range(-12, 0);

        return score;
    }
    private void OnDestroy()
    {
        RemoveObject();
    }
}					
