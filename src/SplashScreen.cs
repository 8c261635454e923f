/*
 * Plays the splash sequence: a fade-in, then, once that fade object no longer exists, Play Games
 * sign-in, a one-second pause, a fade-out and loading of the Menu scene.
 */
using UnityEngine;
using System.Collections;

public class SplashScreen : MonoBehaviour {
	private GameObject fadeObject;
	// Use this for initialization
	void Start () {
		fadeObject = (GameObject)Instantiate (Resources.Load ("FadeScreenOn"));
		fadeOffStart = false;
	}
	
	IEnumerator FadeMgr() {
		
		yield return new WaitForSeconds (1.0f);
		
		FadeScreen fadeScript = ((GameObject)Instantiate (Resources.Load ("FadeScreenOff"))).GetComponent<FadeScreen> ();
		while(!fadeScript.isFinished()){
			yield return new WaitForSeconds (0.25f);		
		}
		Application.LoadLevel ("Menu");
	
	}

	bool fadeOffStart;


	// Update is called once per frame
	void Update () {
		// fadeOffStart makes sure sign-in and the fade-out coroutine start only once.
		if (fadeObject == null && fadeOffStart == false) {
						fadeOffStart = true;
						Prime31.PlayGameServices.authenticate();

						StartCoroutine (FadeMgr ());
				}
	}
}
