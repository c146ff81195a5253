/*
 * Start builds a separate half-scale TextMesh label showing this object's name in built-in Arial;
 * Update keeps it on this object and, with Billboard set, turns it toward the camera.
 */
using UnityEngine;

public class csFloatText : MonoBehaviour {
	private GameObject emText;
	public Color TextColor = Color.white;
	public bool Billboard = true;

	void Start () {
		emText = new GameObject(this.name + "(Text)");
		emText.transform.position = this.transform.position;
		emText.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
		emText.AddComponent<TextMesh>();

		Font ArialFont = (Font)Resources.GetBuiltinResource(typeof(Font), "Arial.ttf");
		TextMesh tm = emText.GetComponent(typeof(TextMesh)) as TextMesh;
		tm.text = this.name;
		tm.fontSize = 12;
		tm.font = ArialFont;
		tm.color = TextColor;
		emText.GetComponent<Renderer>().material = ArialFont.material;
	}

	void Update () {
		emText.transform.position = this.transform.position;
		if(Billboard) {
			// カメラの方向を向く（上下方向の成分のみ残す）
			Vector3 toCamera = Camera.main.transform.position - emText.transform.position;
			toCamera.x = toCamera.z = 0f;
			// The camera position minus the vertical-only offset is the camera at the label's
			// height; mirroring that point through the label turns the label horizontally away
			// from the camera, so the text reads unmirrored.
			emText.transform.LookAt(2f * emText.transform.position - (Camera.main.transform.position - toCamera));
		}
	}
}
