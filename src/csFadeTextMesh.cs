/*
 * Shows sText on a TextMesh at full opacity, then after 0.5 s fades its alpha linearly to 0 over
 * another 0.5 s.
 */
using UnityEngine;

public class csFadeTextMesh : MonoBehaviour
{ 
    private float fTimeDelay = 0.5f;
    private float fTimeFade = 0.5f;
    public string sText = "12";
    public TextMesh txThis;
    public Color coText = new Color(0, 0, 1, 1);
    void Awake()
    {
        txThis = GetComponent<TextMesh>();
        // coText starts as the mesh's own color; callers may replace it before Run, which forces
        // alpha back to 1.
        coText = txThis.color;
    }

    private void OnEnable()
    { 
    }

    public void Run( )
    {
        coText = new Color(coText.r, coText.g, coText.b, 1);
        txThis.color = coText;

        txThis.text = sText;
        
        float fromAlpha=coText.a;
        LeanTween.value(this.gameObject, (float fAlpha) =>
                {
                    txThis.color = new Color(coText.r, coText.g, coText.b, fAlpha);

                },
                fromAlpha, 0, fTimeFade)
                .setDelay(fTimeDelay)
                .setEase(LeanTweenType.linear);
    }

    private void OnDisable()
    {
        // Cancels every LeanTween tween on this game object, stopping a fade in progress.
        LeanTween.cancel(this.gameObject);
    }
} 
