/*
 * Shows one cell of a texture sheet by setting the main texture offset on the chosen material. An
 * offset is built for each cell, and Update applies iCurrentFrame whenever it changes, so setting
 * that field is enough to switch frames.
 */
using UnityEngine;

using System.Collections.Generic;

public class csFrame1 : MonoBehaviour
{

    public int iCountX = 1, iCountY = 1;
    public int[] UsedFrames;
    private int iOldFrame = -1;
    public List<Vector2> OffsetVL;

    public int UsedMatID = 0;
    public int iCurrentFrame = 0;

    Renderer rd; 

    void Start()
    {

        if (OffsetVL.Count == 0)
        {
            CreateListUV();
        }
        rd = GetComponent<Renderer>();

    }

    public void CreateListUV()
    {
        float fPatW = 1.0f / iCountX;
        float fPatH = 1.0f / iCountY;

        OffsetVL = new List<Vector2>();

        for (int j = 0; j < iCountY; ++j)
        {
            for (int i = 0; i < iCountX; ++i)
            {
                // Cells are row-major from the bottom-left: with 4×2 cells, index 5 is i 1, j 1,
                // at offset (0.25, 0.5).
                OffsetVL.Add(new Vector2(i * fPatW, j * fPatH));
            }
        }
    }

    public void SetFrame(int iFrame)
    {
        if (UsedFrames.Length == 0)
        {
            // Frames past the end fall back to 0; rd is set in Start, so SetFrame needs Start to
            // have run.
            iCurrentFrame = iFrame < OffsetVL.Count ? iFrame : 0;

            rd.materials[UsedMatID].SetTextureOffset("_MainTex", OffsetVL[iCurrentFrame]);
        }
        else
        {

            // UsedFrames maps a sequence position to a sheet cell, so frame 2 with UsedFrames {5,
            // 7, 9} shows cell 9.
            iCurrentFrame = iFrame < UsedFrames.Length ? iFrame : 0;
            int iFrameIndex = UsedFrames[iCurrentFrame];
            rd.materials[UsedMatID].SetTextureOffset("_MainTex", OffsetVL[iFrameIndex]);
        }
    }

    void Update()
    {
        if (iOldFrame != iCurrentFrame)
        {
            SetFrame(iCurrentFrame);
            iOldFrame = iCurrentFrame;
        }

    }

}
