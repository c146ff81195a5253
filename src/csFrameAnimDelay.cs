/*
 * Sets the EnableModeAnim flag of the linked csFrameAnim to true after m_DelayTimeBegin seconds
 * and to false after m_DelayTimeEnd seconds, each only if its bool is set. With both set, the
 * shorter delay fires first, so the final flag comes from the longer one.
 */
using UnityEngine;
using System.Collections;

public class csFrameAnimDelay : MonoBehaviour {
    public bool m_Begin = true;
    public float m_DelayTimeBegin = 0;

    public bool m_End = false;
    public float m_DelayTimeEnd = 0;

    public csFrameAnim cs;

	// Use this for initialization
	void Start () {

	
	    if (m_Begin == true)
        {
            StartCoroutine(SetAnimOn());
        }


        if (m_End == true)
        {
            StartCoroutine(SetAnimOff());
        }

        
	}



    IEnumerator SetAnimOn()
    {
        yield return new WaitForSeconds(m_DelayTimeBegin);

        cs.EnableModeAnim = true;
    }

    IEnumerator SetAnimOff()
    {
        yield return new WaitForSeconds(m_DelayTimeEnd);

        cs.EnableModeAnim = false;



    }


}
