/*
 * Resizes a GUITexture so it keeps its texture's proportions on any screen: one axis of the local
 * scale stays fixed and the other is derived from the texture ratio and the screen ratio, once in
 * Start or every frame when m_bFrameUpdate is set.
 */
using UnityEngine;

public class GuiTextureKeepRatio : MonoBehaviour {
	public bool m_bKeepWidth;		// if false, keep height
	public bool m_bFrameUpdate;
	private float m_fRatio;
	// Use this for initialization
	void Start () {
		m_fRatio = (float)GetComponent<GUITexture>().texture.width / GetComponent<GUITexture>().texture.height;
		ApplyScale ();
		
	}
	void Update() {
		if (m_bFrameUpdate) {
			ApplyScale();	
		}
	}
	
	private void ApplyScale() {
		if (m_bKeepWidth) {
			// Example: a 256x128 texture (ratio 2), width scale 0.5 and a 16:9 screen give height
			// 0.5 / 2 * 1.78 ≈ 0.44.
			this.transform.localScale = new Vector3(transform.localScale.x, transform.localScale.x / m_fRatio * ((float)Screen.width / Screen.height) , 1);
		} else {
			this.transform.localScale = new Vector3(transform.localScale.y *  m_fRatio * ((float)Screen.height / Screen.width), transform.localScale.y, 1);
		}
	}
}
