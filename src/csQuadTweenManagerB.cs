/*
 * Runs the same timed score display as csQuadTweenManager. Begin starts a loop that every 0.35 s
 * places the next of five quads here, activates it, and runs its rise and fade with an incremented
 * score. End stops the loop after the current wait.
 */
using UnityEngine;
using System.Collections;

public class csQuadTweenManagerB : MonoBehaviour
{
    public GameObject prefab;
    public GameObject[] goQuad;
    public Color coPlus;
    public Color coMinus;

    int curidx = 0;
    int score = 0;
    private bool _OnOffCor = false;
    private bool _EndCor = false;
    public bool Begin = false, End = false;
    void OnEnable()
    {
        
    }

    
    void Update()
    {
        if(Begin)
        {
            BeginCor();
            Begin = false;
        } 
        if (End )
        {
            EndCor();
            End = false;
        }
        // Both flags true means running and ready; RunCoroutine clears _EndCor at once, so the
        // next Update cannot start a second tick.
        if(_OnOffCor && _EndCor)
        {
            StartCoroutine(RunCoroutine());
        }
    }
    
    void BeginCor()
    {
        if(!_OnOffCor)
        {
            _OnOffCor = _EndCor = true;
        }
    }

    void EndCor()
    {
        if(_OnOffCor)
        { 
            _EndCor = _OnOffCor = false;
          
        }
    }

    IEnumerator RunCoroutine()
    {
        
        _EndCor = false;
        // score is never reset, so a second Begin continues counting from where the last run
        // stopped.
        ++score;
        RandomTest(score);

        yield return new WaitForSeconds(0.35f);

        if(_OnOffCor)
        {
            _EndCor = true;
        }
         
    }

    public void RandomTest(int Score)
    {
        csTweenMoveUP quadup = goQuad[curidx].GetComponent<csTweenMoveUP>();
        goQuad[curidx].transform.position = this.transform.position;
        goQuad[curidx].SetActive(true);
        
        quadup.csText.coText = Score > 0 ? this.coPlus : this.coMinus;
        quadup.csText.sText = (Score > 0 ? "+" : "-") + Score.ToString();
        quadup.Run();
        quadup.csText.Run();
        ++curidx;
        curidx = curidx > 4 ? 0 : curidx;
    }
   
}
