/*
 * Holds references to the ball, the player and their renderers, and swaps the ball's three
 * textures.
 */
using UnityEngine;
using UnityEngine.UI;

public class csList_Ball_Player : MonoBehaviour
{
    public GameObject Ball;
    public GameObject Player;

    public Renderer rdBallMesh;
    public Renderer rdPlayerCloth;
    public Renderer rdPlayerSkin;
    public Renderer rdPlayerShoes;

    public Vector3 pos;
    public Vector3 rot;

    public void setTexture3InBall( Texture[] tex )
    {
        // sharedMaterials edits the shared assets, so every renderer using them changes; this
        // needs at least three materials and three textures.
        Material[] materials = rdBallMesh.sharedMaterials;
        materials[0].SetTexture( "_MainTex", tex[0] );
        materials[1].SetTexture( "_MainTex", tex[1] );
        materials[2].SetTexture( "_MainTex", tex[2] );
    }
}
