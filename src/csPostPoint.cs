/*
 * Shows a floating point value above one of several world anchors on the UI canvas. Each public
 * runPoint method first formats the number with setPoint and then places and animates the single
 * shared text, so a new call moves any popup still showing.
 */
using UnityEngine;
using UnityEngine.UI;

public class csPostPoint : MonoBehaviour {
	public Text _Tx;
	public Transform _TrTop;
	public Transform _TrRight;
	public Transform _TrLeft;
	public Transform _TrCornerR;
	public Transform _TrCornerL;
	public Transform _TrTarget;
	public RectTransform _Canvas;
	Vector3 _DestV;
	Color _Color;
	// Use this for initialization
	void Start () {
		_Tx.gameObject.SetActive(false);
		_DestV = new Vector3(2,2,2);
		_Color = _Tx.color;
	}

	void OnEnable()
	{
	}

	void setPoint(int val)
	{
		// Positive values get a "+", while zero and negatives do not, since ToString already adds
		// the minus sign.
		string addStr = val.Equals(0)? string.Empty : (val > 0 ? "+" : string.Empty);
		_Tx.text = addStr + val.ToString();
		// Restores the colour captured in Start, because the fade in runPoint leaves the text
		// alpha at 0.
		_Tx.color = _Color;
	}
	void runPoint(Transform trVal, Vector3 Off)
	{
		_Tx.gameObject.SetActive(true);
		_Tx.rectTransform.anchoredPosition = csUtil.WorldToCanvasPosition(_Canvas, Camera.main, trVal.position + Off);
		// Pops the text from 0.8 times the target scale up to the target over 0.3 s, then fades it
		// out over 1 s and hides it.
		LeanTween.scale(_Tx.gameObject, _DestV, 0.3f).setFrom(_DestV*0.8f).setOnComplete(
			()=>{
				LeanTween.alphaText( _Tx.rectTransform, 0, 1f).setOnComplete(()=>{_Tx.gameObject.SetActive(false);});
			});
	}
	public void runPointTop(int i)
	{
		setPoint(i);
		runPoint(_TrTop, new Vector3(0,0,0));
	}
	public void runPointRight(int i)
	{
		setPoint(i);
		runPoint(_TrRight, new Vector3(0,0,0));
	}
	public void runPointLeft(int i)
	{
		setPoint(i);
		runPoint(_TrLeft, new Vector3(0,0,0));
	}
	public void runPointTarget(int i)
	{
		setPoint(i);
		runPoint(_TrTarget, new Vector3(0,1,0));
	}
	public void runPointCornerR(int i)
	{
		setPoint(i);
		runPoint(_TrCornerR, new Vector3(0,1,0));
	}
	public void runPointCornerL(int i)
	{
		setPoint(i);
		runPoint(_TrCornerL, new Vector3(0,1,0));
	}

	void Update () {
	
	}
}
