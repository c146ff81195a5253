/*
 * Plays a flipbook animation by moving a material's texture offset across the cells of an iCountX
 * by iCountY sheet, or scrolls that offset smoothly. OnEnable fills the cell list if it is empty
 * and starts a coroutine that calls UpdateUVLoop every fTime seconds for as long as the component
 * runs. UpdateUV holds the one-shot, looping and scrolling variants, and SetAnimOff snaps to the
 * final frame. When UsedFrames is not empty, playback is limited to the listed cell indices, in
 * that order.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class csFrameAnim : MonoBehaviour {
    public int iCountX = 1;
    public int iCountY = 1;

    public bool EnableModeAnim = true;

    public float fTime = 0.05f;            //모션 속도

    /// <summary>
    /// Cell indices into OffsetVL; an empty array means every cell in order.
    /// </summary>
    public int[] UsedFrames;

    public List<Vector2> OffsetVL;
    public int UsedMatID;

    bool EnableModeAnimOld = false;

    public bool bCoroutineUV = false;


    public int iCurrentFrame = 0;

    public bool bLoop = false;
    /// <summary>
    /// Counts how often UpdateUV's one-shot path has reached the end. It is not reset in this code,
    /// so that path plays through twice and then leaves the texture alone.
    /// </summary>
    private int iLoopCount = 0;


    private Renderer rd;

    public bool bUseSmoothScroll = false;
    public float fScrollVelocity = 0.01f;



    // Use this for initialization
    void Start() {



        if (OffsetVL.Count == 0)
        {
            CreateListUV();
        }
        rd = GetComponent<Renderer>();
    }


    public void CreateListUV()
    {
        float xx = 1.0f / iCountX;
        float yy = 1.0f / iCountY;
        OffsetVL = new List<Vector2>();

      

        for (int j = 0; j < iCountY; j++)
        {

            for (int i = 0; i < iCountX; i++)
            {
                // Index = j * iCountX + i; with a 4 by 2 sheet xx is 0.25 and yy is 0.5, so index
                // 5 (i = 1, j = 1) gives (0.25, 0.5).
                OffsetVL.Add(new Vector2(i*xx, j*yy));
            }
        }
    }



    public void AnimStop()
    {
        bCoroutineUV = false;
    }

    public void AnimPlay()
    {
        bCoroutineUV = true;
    }


	void OnEnable() {
        // OnEnable runs before Start, so the renderer and the cell list are ready here for the
        // coroutine.
        rd = GetComponent<Renderer>();
        if (OffsetVL.Count == 0)
        {
            CreateListUV();
        }
        StartCoroutine(RunCoroutineUVLoop());
    }

    void Update()
    {
    }
 
    IEnumerator RunCoroutineUVLoop( )
    {
        while (true)
        {
            UpdateUVLoop();
            yield return new WaitForSeconds(fTime);
        }
    }

    IEnumerator RunCoroutineUV()
    {
        bCoroutineUV = false;
        UpdateUV();
        yield return new WaitForSeconds(fTime);
        bCoroutineUV = true;
    }


    void UpdateUVLoop()
    {

        int iFrame;
      

        if (UsedFrames.Length == 0)
        {
            // The frame advances before it is shown, so the first update after a reset displays
            // entry 1; with UsedFrames {2, 5, 7} the cells shown are 5, 7, 2, 5 and so on.
            iCurrentFrame = iCurrentFrame < OffsetVL.Count-1 ? iCurrentFrame + 1 : 0;
            iFrame = iCurrentFrame;
        }
        else
        {
            iCurrentFrame = iCurrentFrame < UsedFrames.Length-1 ? iCurrentFrame + 1 : 0;
            iFrame = UsedFrames[iCurrentFrame];

        
        }

        // Renderer.materials gives this renderer its own material copies, so only this object's
        // offset changes.
        rd.materials[UsedMatID].SetTextureOffset("_MainTex", OffsetVL[iFrame]);

    }
        
        


    void UpdateUV()
    {
        if (!bUseSmoothScroll)
        {
        
        
            if (bLoop)
            {
                int iFrame;


                if (UsedFrames.Length == 0)
                {
                    iCurrentFrame = iCurrentFrame < OffsetVL.Count - 1 ? iCurrentFrame + 1 : 0;
                    iFrame = iCurrentFrame;
                }
                else
                {
                    iCurrentFrame = iCurrentFrame < UsedFrames.Length - 1 ? iCurrentFrame + 1 : 0;
                    iFrame = UsedFrames[iCurrentFrame];

                        
                }

                rd.materials[UsedMatID].SetTextureOffset("_MainTex", OffsetVL[iFrame]);

            } else
            {

                int iFrame;

                if (UsedFrames.Length == 0)
                {
                    if (iCurrentFrame < OffsetVL.Count - 1)
                    {
                        iCurrentFrame++;
                    }
                    else
                    {
                        
                        
                        iLoopCount++;

                        // The first time the end is reached, playback rewinds to frame 0. The
                        // second time, the frame stays on the last index and the check below skips
                        // the texture update.
                        if (iLoopCount < 2)
                        {
                            iCurrentFrame = 0;
                        }

                    }

               
                    iFrame = iCurrentFrame;
                }
                else {

                    

                    if (iCurrentFrame < UsedFrames.Length - 1)
                    {
                        iCurrentFrame++;
                    }
                    else
                    {


                        iLoopCount++;

                        if (iLoopCount < 2)
                        {
                            iCurrentFrame = 0;
                        }
                    }

                    iFrame = UsedFrames[iCurrentFrame];   
                
                
                
                
                }


                if (iLoopCount < 2)
                {
                   
                    rd.materials[UsedMatID].SetTextureOffset("_MainTex", OffsetVL[iFrame]);
                }









            }



            
        } else
        {
         
          
            // Each call raises the y offset by fScrollVelocity, ignoring the cell grid and letting
            // the value grow without limit.
            Vector2 newOffset = rd.materials[UsedMatID].GetTextureOffset("_MainTex");
            newOffset.y += fScrollVelocity;
            rd.materials[UsedMatID].SetTextureOffset("_MainTex", newOffset);

        }

    }

    public void SetAnimOff()
    {
        if (EnableModeAnim == true)
        {
            EnableModeAnim = false;
          

        }
        int iFrame;

        if (UsedFrames.Length == 0)
        {
            // The last cell, or the last entry of UsedFrames, is the resting frame.
            iFrame = OffsetVL.Count - 1;
        }
        else
        {
            iFrame = UsedFrames[UsedFrames.Length - 1];
        }

        rd.materials[UsedMatID].SetTextureOffset("_MainTex", OffsetVL[iFrame]);
    }

}
