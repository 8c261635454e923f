/*
 * Keeps one game manager alive across scene loads, holds the chosen mode in a static field, and
 * sets up each throw scene. Start registers the first instance and calls Reinit to build the
 * mode's HUDs, then Init spawns ball and wind, and Init runs again on every later level load. A
 * collision on the ball calls EndThrowing, which starts ThreadEndThrowing once per ball: it scores
 * a miss, may end the game, fades out, sometimes shows an interstitial ad, and loads a different
 * random level. QuitToMenu and Exit fade out, show an ad, destroy the manager and load Menu.
 */
using UnityEngine;
using System.Collections;
using Prime31;

public class GameMgr : MonoBehaviour {
	public enum GamePlay
	{
			None,           // only use when changing level to set a new area/
			Training,
			Arcade,
			SuddenDeath,
			TimeLimit,
			Record,			// not a gameplay type
			Poussee,		// not a gameplay type
	};


	/// <summary>
	/// Set by the first Start that runs; any later GameMgr destroys its own object in Start.
	/// </summary>
	private static GameMgr gameMgr;

	private Shoot mBall;
	private Wind mWind;
	private BallHUDMgr mBallHUDMgr;

	private GameObject mTimeHUD;

	private GameObject mGameObjectEndScreen;
	private DropHUDMgr mDropHUDMgr;
	public static int mTotalBall = 5;
	/// <summary>
	/// Static, so it survives scene loads; the menu writes it through SetCurrentGamePlay before
	/// loading a mode's scene.
	/// </summary>
	private static GamePlay mGamePlay;

	/// <summary>
	/// Set when ThreadEndThrowing starts and cleared by InitBall when the next scene spawns a ball,
	/// so several collisions of one ball start only one coroutine.
	/// </summary>
	private bool mCreateNewBall = false;

	/// <summary>
	/// Once true, EndThrowing starts no new throw coroutine.
	/// </summary>
	public bool mEndScreen = false;

	GameMgr()
	{
	}
	private static int adId = 0;

	/// <summary>
	/// Only the registered instance reacts, and only Init runs here, so the HUDs built by Reinit
	/// carry over from throw to throw.
	/// </summary>
	void OnLevelWasLoaded(){
		if(gameMgr == this)	{
			Init ();
		}
	}

	/// <summary>
	/// The drop HUD and time HUD are separate objects that outlive scene loads, so they are removed
	/// together with the manager.
	/// </summary>
	void OnDestroy() {
		if (mDropHUDMgr) {
			Destroy (mDropHUDMgr.gameObject);
		}

		Destroy (mTimeHUD);

	}


	// Use this for initialization
	void Start () {
	
		if (gameMgr == null) {

			gameMgr = this;
			
		} else {
			Debug.Log (" Multiple Instances of GameMgr");
			Destroy(this.gameObject);
			return;
		}

		// Reinit runs first so the drop HUD exists before Init spawns the Wind, whose setup reads
		// the throw count from that HUD.
		Reinit ();
		Init ();
	}

	void InitBallHUD()
	{
		mBallHUDMgr = this.gameObject.AddComponent<BallHUDMgr>();
	}

	bool bQuitToMenu = false;
	public void QuitToMenu(){
		// Repeated presses while the coroutine runs are ignored.
		if (!bQuitToMenu) {
			bQuitToMenu = true;
			StartCoroutine (QuitToMenuThread());		
		}

	}

	IEnumerator QuitToMenuThread() {

		FadeScreen _fade = ((GameObject)Instantiate (Resources.Load ("FadeScreenOff"))).GetComponent<FadeScreen> ();

		while(!_fade.isFinished()){
			yield return new WaitForSeconds (0.25f);		
		}
		AdMgr();
			
		yield return new WaitForSeconds (1.5f);
		// The manager is destroyed before Menu loads, so the next game starts with a fresh
		// instance and a fresh Reinit.
		Destroy (this.gameObject);
		Application.LoadLevel ("Menu");
	}

	void InitDropHUD()
	{
		mDropHUDMgr = ((GameObject)Instantiate (Resources.Load ("DropHUD"))).GetComponent<DropHUDMgr> ();
		// Only Training shows the success percentage.
		if (mGamePlay == GamePlay.Training) {
			mDropHUDMgr.SetPercentDrawing (true);
		} else {
			mDropHUDMgr.SetPercentDrawing (false);
		}
	}

	#region Init(GamePlay) type stuffs
	private void Reinit()
	{

		Application.targetFrameRate = 60;
		mTotalBall = 5;
		DontDestroyOnLoad (this.gameObject);


		if (mBallHUDMgr) {
			
			Destroy(mBallHUDMgr);
		}
		if (mDropHUDMgr) {
			
			Destroy(mDropHUDMgr);
		}

		
		// Only Arcade and Sudden Death count remaining balls.
		if(mGamePlay == GamePlay.Arcade || mGamePlay == GamePlay.SuddenDeath)
		{
		InitBallHUD();
			
		}
		
		if(mGamePlay == GamePlay.SuddenDeath)
		{

			mTotalBall = 0;
		}
		// Every mode except None gets a drop counter.
		if(mGamePlay != GamePlay.None)
		{
			
		InitDropHUD();
			
		}
		
		if(mGamePlay == GamePlay.TimeLimit)
		{
				
		// The countdown waits for the first kick, which Shoot reports to this HUD.
		mTimeHUD = ((GameObject)Instantiate (Resources.Load ("TimeHUD")));	
		}
		
		
		mEndScreen = false;

	}

	private void Init()
	{
		// The menu scene needs no ball, fade-in or back button.
		if(Application.loadedLevelName == "Menu")
		{
			return;
		}

		// Mode None is used for the Records and Links scenes: no ball or wind, but still fade-in
		// and back button.
		if(mGamePlay != GamePlay.None)
		{
		InitBall();
		
		InitWind ();
		}
		// Each throw counts as a miss until SetBallPass runs.
		bBallPass = false;

		Instantiate (Resources.Load ("FadeScreenOn"));

		Instantiate (Resources.Load ("BackButton"));
	}

	public static void SetCurrentGamePlay(GamePlay gamePlay)
	{
		mGamePlay = gamePlay;
	}

	public GamePlay GetCurrentGamePlay()
	{
		return mGamePlay;
	}
	#endregion


	public int GetNbSucceed()
	{
		return mDropHUDMgr.GetNbSucceed ();
	}

	public int GetNbTotalThrow()
	{
		return mDropHUDMgr.GetNbTotal ();
	}


	private void InitWind()
	{
		Debug.Log ("Init Wind");
		mWind = ((GameObject)Instantiate (Resources.Load ("Wind"))).GetComponent<Wind> ();	
	}
	private void InitBall()
	{
		mCreateNewBall = false;
		
		mBall = ((GameObject)Instantiate (Resources.Load ("Ball"))).GetComponent<Shoot> ();
		

			// transform stat ball to the right place
		GameObject ballStart = GameObject.Find("BallStart");
		if(ballStart == null)
		{
		Debug.Log ("Did not find Start Ball Location");
		return;
		}


		mBall.transform.position = ballStart.transform.position;
		mBall.transform.rotation = ballStart.transform.rotation;


	}


	/// <summary>
	/// Creates a GameMgr prefab when none is registered; the static field is only filled when that
	/// new object's Start runs.
	/// </summary>
	public static GameMgr GetInstance() {

		if (gameMgr == null) {
			Debug.Log ("No Instance Of GameMgr");
			Instantiate(Resources.Load("GameMgr"));
			}
		return gameMgr;
	}

	public Wind GetWind() {
		return mWind;
	}

	bool bBallPass = false;
	/// <summary>
	/// A scored drop shows an effect, gives a ball back in Arcade, counts on the drop HUD, and
	/// marks the throw so ThreadEndThrowing does not count a miss.
	/// </summary>
	public void SetBallPass(Vector3 pos)
	{
		GameObject goBallPass = ((GameObject)Instantiate (Resources.Load ("BallPass")));
		goBallPass.transform.position = pos;

		if(mGamePlay == GamePlay.Arcade)
		{
			IncreaseRemainingBall ();
		}

		mDropHUDMgr.Increase ();

		bBallPass = true;

	}

	private void DecreaseRemainingBall()
	{
		mBallHUDMgr.Decrease ();
	}

	private void IncreaseRemainingBall()
	{
		
		mBallHUDMgr.Increase();
	}

	public void EndGame()
	{
		// In Time Limit the end screen is shown later, by EndThrowing, once the ball lands.
		if(mGamePlay != GamePlay.TimeLimit)
		{
		mGameObjectEndScreen = (GameObject)Instantiate (Resources.Load ("EndScreen"));

		}
		mEndScreen = true;

	}

	public void SetBallMissed(Vector3 pos)
	{
		GameObject goBallMissed = ((GameObject)Instantiate (Resources.Load ("BallMissed")));
		goBallMissed.transform.position = pos;
	}

	IEnumerator ThreadEndThrowing() {

		Debug.Log ("EndThrwoing");
		mCreateNewBall = true;
		
		bool lose = false;

			// The pause gives a late SetBallPass time to arrive before the throw is judged.
			yield return new WaitForSeconds (0.5F);
		
		if(bBallPass == false)
		{

			if(mGamePlay == GamePlay.Arcade || mGamePlay == GamePlay.SuddenDeath)

			{

				// A miss with no balls left ends the game; otherwise one ball is removed. With 1
				// left, a miss leaves 0 and the next miss ends the game.
				if(mBallHUDMgr.GetRemainingBall() == 0)
				{
					EndGame();
					lose = true;
				}
				else{
					DecreaseRemainingBall ();				}
			}

			mDropHUDMgr.Decrease();
		}
		
		yield return new WaitForSeconds (0.75F);

		// After a loss the scene stays loaded under the end screen.
		if(!lose)
		{
		FadeScreen _fade = ((GameObject)Instantiate (Resources.Load ("FadeScreenOff"))).GetComponent<FadeScreen> ();
		
		while(!_fade.isFinished()){
			yield return new WaitForSeconds (0.25f);		
		}

		if(mGamePlay == GamePlay.Arcade || mGamePlay == GamePlay.SuddenDeath)
		{
			// An ad is shown when the throw count is a multiple of 10.
			if(GetNbTotalThrow() % 10 == 0)
{
						AdMgr();
				yield return new WaitForSeconds (1.5f);
}
			
		}
			string level = GetRandomLevel();

			// The roll is repeated until it differs from the current scene, so two throws in a row
			// never share a level.
			while( level == Application.loadedLevelName)
					{
				level = GetRandomLevel();
					}
								
			Debug.Log("Load Level:"+level);
			Application.LoadLevel (level);
		}
		

	}

	public void EndThrowing() 
	{	

		if(mCreateNewBall == false)
		{
		if(mEndScreen == false)
		{
		StartCoroutine (ThreadEndThrowing ());
		}	
		}

		if(mGamePlay == GamePlay.TimeLimit)
		{

			// The time HUD only sets mEndScreen; the null check makes the end screen appear once,
			// after the ball lands.
			if(mEndScreen == true)
			{
				if(mGameObjectEndScreen == null)
				{
					Debug.Log("End Screen Time Limit");
					mGameObjectEndScreen = (GameObject)Instantiate (Resources.Load ("EndScreen"));
				}
			}
		}


	}

	string GetRandomLevel()
	{
		// Integer Random.Range excludes the maximum, so lvl is 1 to 5; case 3 loads scene "8".
		int lvl = Random.Range (1, 6);
		string ret = "1";
		switch(lvl)
		{
		case 1: ret = "1";break;
		case 2: ret = "2";break;
		case 3: ret = "8";break;
		case 4:	ret = "4";break;
		case 5: ret = "5";break;
		}
		return ret;
	}


	/// <summary>
	/// Shows an interstitial if one is loaded, then requests the next one in either case.
	/// </summary>
	void AdMobMgr()
	{
		if (AdMob.isInterstitalReady()) {
			AdMob.displayInterstital();
		} 
		AdMob.requestInterstital("YOUR_ANDROID_INTERSTITIAL_AD_UNIT_ID",
		                                 "YOUR_IOS_INTERSTITIAL_AD_UNIT_ID");
	}

	void AdMgr()
	{
		AdMobMgr ();
	}

	IEnumerator ExitToMenu()
	{
		// Short delay before the fade; mEndScreen is cleared so a later game starts without the
		// end state.
		yield return new WaitForSeconds (0.3f);
		mEndScreen = false;
		FadeScreen _fade = ((GameObject)Instantiate (Resources.Load ("FadeScreenOff"))).GetComponent<FadeScreen> ();
		
		while(!_fade.isFinished()){
			yield return new WaitForSeconds (0.25f);		
		}

		AdMgr();
	
	
		yield return new WaitForSeconds (1.5f);
		Destroy (GetInstance ().gameObject);					
		Application.LoadLevel ("Menu");
	}
	
	public void Exit()
	{
		Debug.Log ("Exit");
		StartCoroutine (ExitToMenu ());
	}
	
	// Update is called once per frame
	void Update () {
	}
}
