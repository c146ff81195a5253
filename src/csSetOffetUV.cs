/*
 * On Start, rescales the mesh UVs so the mesh shows one tile of a TileCountXi by TileCountYi grid,
 * shifted by OffsetXf and OffsetYf.
 */
using UnityEngine;

public class csSetOffetUV : MonoBehaviour {
    public float OffsetXf = 0;
    public float OffsetYf = 0;

    public int TileCountXi = 1;
    public int TileCountYi = 1;


	// Use this for initialization
	void Start () {

		SetUVTileinMesh(TileCountXi, TileCountYi);
	}

    void SetUVTileinMesh(int iXTileCnt, int iYTileCnt)
    {
        float fX = 1.0f / iXTileCnt;
        float fY = 1.0f / iYTileCnt;

        ModUVinMesh(fX, fY, OffsetXf, OffsetYf);
    }


    void ModUVinMesh(float fX, float fY, float fXOffset, float fYOffset)
    {
        Vector2[] uvs = new Vector2[GetComponent<MeshFilter>().mesh.vertices.Length];

        // Mesh.uv returns a copy, so the changed array must be assigned back below;
        // MeshFilter.mesh also gives this object its own mesh instance.
        uvs = GetComponent<MeshFilter>().mesh.uv;

        for (int i = 0; i < uvs.Length; i++)
        {
            // With 4 by 2 tiles and an offset of (0.25, 0.5), a UV of (1, 1) becomes (0.25 + 0.25,
            // 0.5 + 0.5) = (0.5, 1).
            uvs[i] = new Vector2(uvs[i].x * fX + fXOffset, uvs[i].y * fY + fYOffset); 
        }

        GetComponent<MeshFilter>().mesh.uv = uvs;
    }
}
