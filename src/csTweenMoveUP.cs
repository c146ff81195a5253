/*
 * Pops this object in and floats it up. Run shrinks it to 1% of its starting scale, springs it
 * back with an elastic ease over 0.5 s, and raises its local y by 1.7 over 1 s, deactivating it at
 * the end.
 */
using UnityEngine;

public class csTweenMoveUP : MonoBehaviour {
    Vector3 vInitPos;
    Vector3 vInitScale;
    float fLocalY;
    float fHeightMove = 1.7f;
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
	void Start ()
	{
		 
	}

    void OnEnable()
    { 
       
    }
    public void Run()
    {
        float curLocalY=transform.localPosition.y;
        // Scaling from vInitScale, which Awake saves, keeps repeated runs from compounding.
        transform.localScale
            = new Vector3(vInitScale.x * 0.01f, vInitScale.y * 0.01f, vInitScale.z * 0.01f);

        // The 1 s rise matches csFadeTextMesh's 0.5 s delay plus 0.5 s fade, so the object hides
        // as the text vanishes.
        LeanTween.moveLocalY(this.gameObject,
                curLocalY+ fHeightMove ,
                fTimeMove + fTimeDelay)
                .setEase(LeanTweenType.linear)
                .setOnComplete(()=> {
                    this.gameObject.SetActive(false);
                });

        LeanTween.scale(this.gameObject,
                        vInitScale,
                      fTimeDelay).setEase(LeanTweenType.easeOutElastic);
    } 

    void OnDisable()
    {
        LeanTween.cancel(this.gameObject);
    }
}
