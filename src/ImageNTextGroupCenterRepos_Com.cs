/*
 * Places an image and a text label side by side with GabVal between them. UpdateCenter, which can
 * also be run from a context menu entry, recomputes both x positions from the text's preferred
 * width and the image width, each multiplied by its x scale. ISImageFront mirrors the layout.
 */
using UnityEngine;
using UnityEngine.UI;

public class ImageNTextGroupCenterRepos_Com : MonoBehaviour {

    public Text     TextLabel;
    public Image    RectImage;
    public float    GabVal;

    public bool ISImageFront = true;

    [ContextMenu("[가운데정렬]")]
    public void UpdateCenter()
    {
        float textWidth = TextLabel.preferredWidth * TextLabel.rectTransform.localScale.x;
        float ImageWidth = RectImage.rectTransform.sizeDelta.x * RectImage.rectTransform.localScale.x;

        // With text width 100, image width 40 and gap 10, centerVal is 80 and targetGab is 25. The
        // text then sits at x 25 and the image at x -55, or at -25 and 55 when ISImageFront is
        // false.
        float centerVal = (textWidth + ImageWidth) * 0.5f + GabVal;
        float targetGab = (ImageWidth + GabVal) * 0.5f;

        Vector2 textPivit = TextLabel.rectTransform.anchoredPosition;
        if (ISImageFront)
        {
            textPivit.x = targetGab;
        }
        else
        {
            textPivit.x = -targetGab;
        }
        TextLabel.rectTransform.anchoredPosition = textPivit;



        Vector2 imgPivit = RectImage.rectTransform.anchoredPosition;
        if (ISImageFront)
            imgPivit.x = -centerVal + targetGab;
        else
            imgPivit.x = centerVal - targetGab;

        RectImage.rectTransform.anchoredPosition = imgPivit;
    }

	void Start () {

    }

}
