/*
 * While running, shows a rising signed score on the next of five quads every 0.35 s. Setting Begin
 * or End turns the run on or off at the next Update. _EndCor is the ready flag: it is cleared as a
 * tick starts and set again after the wait if the run is still on, so one tick coroutine runs at a
 * time.
 */
using UnityEngine;
using System.Collections;

public class csQuadTweenManager : MonoBehaviour
{
    public GameObject[] goQuad;
    public bool bRun;
    public Color coPlus;
    public Color coMinus;

    int curidx = 0;
    int score=0;
    private bool _OnOffCor = false;
    private bool _EndCor = false;
    public bool Begin=false, End=false;
    void Update()
    {
        if (Begin)
        {
            BeginCor();
            Begin = false;
        }
        if (End)
        {
            EndCor();
            End = false;
        }
        if (_OnOffCor && _EndCor)
        {
            StartCoroutine(RunCoroutine());
        }
    }

    void BeginCor()
    {
        if (!_OnOffCor)
        {
            _OnOffCor = _EndCor = true;
        }
    }

    void EndCor()
    {
        if (_OnOffCor)
        { 
            _EndCor = _OnOffCor = false; 
        }
    }

    IEnumerator RunCoroutine()
    { 
        _EndCor = false; 
        ++score;
        RandomTest(score);
       
        yield return new WaitForSeconds(0.35f);

        if (_OnOffCor)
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
        // Wraps after index 4, so goQuad needs at least five entries whatever its length.
        curidx = curidx > 4 ? 0 : curidx;
    }
}
