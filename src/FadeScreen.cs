using UnityEngine;

public class FadeScreen : MonoBehaviour {
	/// <summary>
	/// True: from black to clear, then the object destroys itself; false: from clear to black.
	/// </summary>
	public bool mFadeIn;
	public float mDuration = 0.5f;
	private float mTime = 0.0f;

	// Use this for initialization
	void Start () {
		UpdateColor ();
	}
	
	// Update is called once per frame
	void Update () {
		mTime += Time.deltaTime;
		UpdateColor ();

		if (mFadeIn && isFinished ()) {
			Destroy (this.gameObject);
		}
	}

	void UpdateColor()
	{
		float alpha = isFinished () ? 1.0f : mTime / mDuration;
		if (mFadeIn) {
			alpha = 1.0f - alpha;
		}
		GetComponent<GUITexture>().color = new Color (0, 0, 0, alpha);
	}

	public bool isFinished()
	{
		return mTime >= mDuration;
	}
}
