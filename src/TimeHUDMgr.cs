using UnityEngine;

/// <summary>
/// Counts 99 seconds down from the first kick and calls GameMgr.EndGame once when time runs out; it
/// persists across the level loads between throws.
/// </summary>
public class TimeHUDMgr : MonoBehaviour {
	public GUIText guiText;
	private float mTime;
	private bool bStart;
	private bool bEnd;
	// Use this for initialization
	void Start () {
	
		bStart = false;
		bEnd = false;
		mTime = 99f;
		// Shows only the integer part, e.g. 12.7 displays 12.
		guiText.text = string.Empty + (int)mTime;
		DontDestroyOnLoad (this.gameObject);
	}
	
	// Update is called once per frame
	void Update () {
		if (!bStart)
			return;

		if (bEnd) 
			return;
		
		mTime -= Time.deltaTime;
		
		
		
		if (mTime < 0.0F) {
						GameMgr.GetInstance ().EndGame ();
			bEnd = true;
				}		
		
		else {
				guiText.text = string.Empty + (int)mTime;
		}
	}
		
	public void StartTime()
	{
		bStart = true;
	}
}
