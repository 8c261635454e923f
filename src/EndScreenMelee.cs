using UnityEngine;

public class EndScreenMelee : MonoBehaviour {
	private MeleeMgr mMeleeMgr;

	// Use this for initialization
	void Start () {
		int force = mMeleeMgr.GetForce ();
		GetComponent<GUIText>().text = force + " KILOS";

		// Keeps the force as the record only when it beats the stored one.
		if (force > PlayerPrefs.GetInt (TutoRecord.RECORD_MELEE)) {
			PlayerPrefs.SetInt (TutoRecord.RECORD_MELEE, force);
		}
	}

	public void SetMeleeMgr(MeleeMgr meleeMgr)
	{
		mMeleeMgr = meleeMgr;
	}

	void OnMouseUp()
	{
		Application.LoadLevel ("Menu");
	}
}
