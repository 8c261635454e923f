using UnityEngine;

public class DropHUDMgr : MonoBehaviour {
	public GUIText guiText;
	private int mNbSucceed = 0;
	private int mNbTotal = 0;
	private bool mPercentDrawing = false;

	// Use this for initialization
	void Start () {
		// Survives stage reloads so the count runs across throws; GameMgr destroys it.
		DontDestroyOnLoad (this.gameObject);
		UpdateText ();
	}

	public void SetPercentDrawing(bool percentDrawing)
	{
		mPercentDrawing = percentDrawing;
	}

	/// <summary>
	/// A scored throw.
	/// </summary>
	public void Increase()
	{
		mNbSucceed++;
		mNbTotal++;
		UpdateText ();
	}

	/// <summary>
	/// A missed throw.
	/// </summary>
	public void Decrease()
	{
		mNbTotal++;
		UpdateText ();
	}

	public int GetNbSucceed()
	{
		return mNbSucceed;
	}

	public int GetNbTotal()
	{
		return mNbTotal;
	}

	void UpdateText()
	{
		guiText.text = mNbSucceed + " DROPS";
		// Training also shows the share of scored throws, e.g. 3 of 4 gives 75%.
		if (mPercentDrawing) {
			guiText.text += " " + (mNbTotal == 0 ? 0 : mNbSucceed * 100 / mNbTotal) + "%";
		}
	}
}
