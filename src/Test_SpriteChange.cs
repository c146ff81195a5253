/*
 * Copies a texture by encoding it to JPG and loading that into a new texture without mipmaps, then
 * shows it on UserIcon as a sprite centred on its pivot. LoadImage takes its final size from the
 * decoded JPG.
 */
using UnityEngine;
using UnityEngine.UI;

public class Test_SpriteChange : MonoBehaviour {

    public Image UserIcon;
    public Texture2D TempTexture;
    protected Texture2D m_DestTempTexture;
    protected Texture2D m_TempCloneTexture2D;

    void Start () {
    }

    private void Test_SmallPhotoLoaedCallFN(Texture2D p_tex2D)
    {
        byte[] tx2 = p_tex2D.EncodeToJPG();

        m_TempCloneTexture2D = new Texture2D(p_tex2D.width, p_tex2D.height, p_tex2D.format, false);
        m_TempCloneTexture2D.LoadImage(tx2);

        Rect windowRect = new Rect(0, 0, m_TempCloneTexture2D.width, m_TempCloneTexture2D.height);
        Vector2 pivot = new Vector2(0.5f, 0.5f);
        UserIcon.sprite = Sprite.Create(m_TempCloneTexture2D, windowRect, pivot);

    }
}
