using UnityEngine;

public class BallHUDMgr : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		// The count is GameMgr.mTotalBall, which GameMgr sets after adding this component.
		GetComponent<GUIText>().text = GameMgr.mTotalBall + " BALLS";
	}

	public void Increase()
	{
		GameMgr.mTotalBall++;
	}

	public void Decrease()
	{
		GameMgr.mTotalBall--;
	}

	public int GetRemainingBall()
	{
		return GameMgr.mTotalBall;
	}
}
