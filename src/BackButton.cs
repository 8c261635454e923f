using UnityEngine;

public class BackButton : MonoBehaviour {

	void OnMouseUp()
	{
		// QuitToMenu ignores repeated taps.
		GameMgr.GetInstance ().QuitToMenu ();
	}
}
