/*
 * Pops this object in and slides it sideways. Run shrinks it to 1% of its starting scale, grows it
 * elastically to twice that scale over 0.5 s, and moves its local x by 2.5 over 1 s before
 * deactivating it.
 */
using UnityEngine;

public class csTweenMoveX : MonoBehaviour {

    Vector3 vInitPos;
    Vector3 vInitScale;
    float fLocalY;
    float fDistMove = 2.5f;
    float fTimeDelay = 0.5f;
    float fTimeMove = 0.5f;

    public csFadeTextMesh csText;
    void Awake()
    {
        vInitPos = new Vector3(transform.localPosition.x,
            transform.localPosition.y,
            transform.localPosition.z);

        vInitScale = new Vector3(transform.localScale.x,
            transform.localScale.y,
            transform.localScale.z);
        if (Debug.isDebugBuild) 
            Debug.Log(vInitPos + " ," + vInitScale);
    }
    void Start()
    {

    }

    void OnEnable()
    {

    }
    public void Run()
    {
        float curLocalX = transform.localPosition.x;
        transform.localScale
            = new Vector3(vInitScale.x * 0.01f, vInitScale.y * 0.01f, vInitScale.z * 0.01f);

        LeanTween.moveLocalX(this.gameObject,
                curLocalX + fDistMove,
                fTimeMove + fTimeDelay)
                .setEase(LeanTweenType.linear)
                .setOnComplete(() => {
                    this.gameObject.SetActive(false);
                });

        LeanTween.scale(this.gameObject,
                        vInitScale * 2,
                      fTimeDelay).setEase(LeanTweenType.easeOutElastic);
    }

    void OnDisable()
    {
        // Any deactivation, including the one at the end of the move, cancels every tween on this
        // object, so an early SetActive(false) stops both the move and the scale.
        LeanTween.cancel(this.gameObject);
    }
}
