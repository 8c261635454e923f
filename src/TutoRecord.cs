/*
 * Appends a saved best score to this object's TextMesh. The mode comes from the inspector, or,
 * when set to None, from GameMgr's current mode through AutoSet. The PlayerPrefs keys are the
 * constants below.
 */
using UnityEngine;

public class TutoRecord : MonoBehaviour {

	public const string RECORD_ARCADE = "RecordArcade_1_1";
	public const string RECORD_SUDDEN_DEATH = "RecordSuddenDeath_1_1";
	public const string RECORD_TIME_LIMIT = "RecordTimeLimit"; 
	public const string RECORD_MELEE = "melee";
	// return record for menu / credit / recordpage

	public GameMgr.GamePlay gamePlay;
	// Use this for initialization
	void Start () {
		// None means the label follows the mode being played instead of a fixed mode.
		if (gamePlay == GameMgr.GamePlay.None)
		{
			AutoSet();
		}

		else{

		// a renvoyer lors du chargement de la page d'accueil
		switch(
		gamePlay
		)
		{
		case GameMgr.GamePlay.Arcade:
		{
				// PlayerPrefs.GetInt returns 0 when the key has never been saved.
				GetComponent<TextMesh>().text += " " + PlayerPrefs.GetInt(RECORD_ARCADE)+ " DROPS";
			}break;
			
			
		case GameMgr.GamePlay.SuddenDeath:
		{
				GetComponent<TextMesh>().text += " " + PlayerPrefs.GetInt(RECORD_SUDDEN_DEATH)+ " DROPS";
			}break;
			
			
		case GameMgr.GamePlay.TimeLimit:
		{
				GetComponent<TextMesh>().text += " " + PlayerPrefs.GetInt(RECORD_TIME_LIMIT)+ " DROPS";
			}break;
		case GameMgr.GamePlay.Poussee:
			{
				// The minigame record is shown in kilos instead of drops.
				GetComponent<TextMesh>().text += " " + PlayerPrefs.GetInt(RECORD_MELEE)+ " KILOS";
				
				
			}break;

		}

		}
	}


	/// <summary>
	/// Covers only Arcade, Sudden Death and Time Limit; any other current mode leaves the text
	/// unchanged.
	/// </summary>
	void AutoSet()
	{
		// menu selon le jeu
		if (GameMgr.GetInstance ().GetCurrentGamePlay () == GameMgr.GamePlay.Arcade) {
			GetComponent<TextMesh>().text += " " + PlayerPrefs.GetInt(RECORD_ARCADE)+ " DROPS";

		} else if (GameMgr.GetInstance ().GetCurrentGamePlay () == GameMgr.GamePlay.SuddenDeath) {
			GetComponent<TextMesh>().text += " " + PlayerPrefs.GetInt(RECORD_SUDDEN_DEATH)+ " DROPS";

		}
			else if (GameMgr.GetInstance ().GetCurrentGamePlay () == GameMgr.GamePlay.TimeLimit) {
			GetComponent<TextMesh>().text += " " + PlayerPrefs.GetInt(RECORD_TIME_LIMIT)+ " DROPS";

				}


	}
}
