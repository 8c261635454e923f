using UnityEngine;

public class EndScreen : MonoBehaviour {

	// Use this for initialization
	void Start () {
		int score = GameMgr.GetInstance ().GetNbSucceed ();
		GetComponent<GUIText>().text = score + " DROPS";

		// Only Arcade, Sudden Death and Time Limit end; the score is kept when it beats the mode's record.
		string key = TutoRecord.RECORD_ARCADE;
		if (GameMgr.GetInstance ().GetCurrentGamePlay () == GameMgr.GamePlay.SuddenDeath) {
			key = TutoRecord.RECORD_SUDDEN_DEATH;
		} else if (GameMgr.GetInstance ().GetCurrentGamePlay () == GameMgr.GamePlay.TimeLimit) {
			key = TutoRecord.RECORD_TIME_LIMIT;
		}

		if (score > PlayerPrefs.GetInt (key)) {
			PlayerPrefs.SetInt (key, score);
		}
	}

	void OnMouseUp()
	{
		GameMgr.GetInstance ().Exit ();
	}
}
