using UnityEngine;

/// <summary>
/// A menu button: when pressed it stores its GamePlay value in GameMgr and loads the scene for that
/// value; Escape quits the application.
/// </summary>
public class MenuSelect : MonoBehaviour {
	public GameMgr.GamePlay gamePlay;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		if (Input.GetKey(KeyCode.Escape)) {
			Application.Quit();		
		}

		// Checks the held button, so this runs on every frame the press lasts.
		if (Input.GetMouseButton (0)) { 

				if (GetComponent<GUITexture>().HitTest (Input.mousePosition))
				{
				GameMgr.SetCurrentGamePlay (gamePlay);

						switch (gamePlay)
						{
						case GameMgr.GamePlay.Arcade: {
                            Application.LoadLevel("Arcade");
								}break;
						case GameMgr.GamePlay.Training:{
								Application.LoadLevel("Training");

								}break;
						case GameMgr.GamePlay.SuddenDeath: {
								Application.LoadLevel("SuddenDeath");
								}break;
						case GameMgr.GamePlay.TimeLimit:{
								Application.LoadLevel("TimeLimit");
								}break;
						case GameMgr.GamePlay.Record:{
								// Record and None store None, so the loaded scene gets no ball,
								// wind or HUDs.
								GameMgr.SetCurrentGamePlay (GameMgr.GamePlay.None);
								Application.LoadLevel("Records");
								}break;
						case GameMgr.GamePlay.None:{
							GameMgr.SetCurrentGamePlay (GameMgr.GamePlay.None);
							Application.LoadLevel("Links");
						}break;
						// Poussee keeps its stored value and opens the tapping minigame scene.
						case GameMgr.GamePlay.Poussee:{
							Application.LoadLevel("melee");

						}break;
						}
				}

	}
	}
}
