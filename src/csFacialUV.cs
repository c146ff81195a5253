/*
 * Picks a facial expression by moving the texture offset of one material to a cell of an 8 by 4
 * grid, using the eEmotion value as the cell index. SaveValue must run first, because it builds
 * the offset list and fetches the renderer that SetFace and SetFaceBase use.
 */
using UnityEngine;
using System.Collections.Generic;


public class csFacialUV : MonoBehaviour {

    public eEmotion CurFace;
    public eEmotion BaseFace;
    private eEmotion OldFace;
    

    private int iCountX = 8;
    private int iCountY = 4;


    public List<Vector2> OffsetVL;

    public int FaceMaterialID = 1;

    public Renderer rd;

    public GameObject Meshrd;

    public bool testmode = false;


    void CreateListUV()
    {
        float xx = 1.0f / iCountX;
        float yy = 1.0f / iCountY;
        OffsetVL = new List<Vector2>();



        for (int j = 0; j < iCountY; j++)
        {

            for (int i = 0; i < iCountX; i++)
            {
                // Cells run row by row with index = j * 8 + i, so value 10 maps to (2 * 0.125, 1 *
                // 0.25) = (0.25, 0.25).
                OffsetVL.Add(new Vector2(i * xx, j * yy));
            }
        }
    }

    public void SetFace(eEmotion eFace)
    {
        rd.materials[FaceMaterialID].SetTextureOffset("_MainTex", OffsetVL[(int)eFace]);
        OldFace = eFace;
    }


    public void SetFaceBase()
    {
         rd.materials[FaceMaterialID].SetTextureOffset("_MainTex", OffsetVL[(int)BaseFace]);
         OldFace = BaseFace;
    }

    public Material GetFaceMatrial()
    {
        return rd.materials[FaceMaterialID];
    }


    void Update()
    {
        if (testmode)
        {
            // Setting testmode starts a one-second cycle through every face that wraps to 0 after
            // the last one; the flag is then cleared so the cycle is not scheduled again on each
            // frame.
            InvokeRepeating("RepeatFaceDemo", 0f, 1f);
            testmode = false;
        }
    }

    void RepeatFaceDemo()
    {
        CurFace = (CurFace < (eEmotion)OffsetVL.Count - 1) ? CurFace + 1 : 0;
        SetFace(CurFace);
    }


    public void SaveValue()
    {
        CreateListUV();
        rd = Meshrd.GetComponent<Renderer>();


        if (Debug.isDebugBuild)
        {
            Debug.Log(OldFace + " ,");
        }
    }

}
