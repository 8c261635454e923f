/*
 * Runs a 30-second tapping minigame. Each tap on the button toggles its texture, plays a sound and
 * adds one to force, and force pushes the player to the right and makes it shake harder. When time
 * runs out an EndScreenMelee is spawned and given this manager so it can read GetForce. A banner
 * ad lives as long as this object.
 */
using UnityEngine;
using Prime31;

public class MeleeMgr : MonoBehaviour {
	// gui
	public GUITexture tapButton;
	public Texture tapOn;
	public Texture tapOff;

	public GameObject player;
	private Vector3 posOriginPlayer;
	private Shake playerShake;

	public TextMesh strForce;
	private int force = 0;

	public TextMesh strTime;
	public GUITexture backButton;

	public GameObject tuto;

	private float time = 30.0f;
	// Use this for initialization
	void Start () {


		UpdateGUINumbers ();


		posOriginPlayer = player.transform.position;

		playerShake = player.GetComponent<Shake>();

		AdMob.createBanner("YOUR_ANDROID_BANNER_AD_UNIT_ID",
		                   "YOUR_IOS_BANNER_AD_UNIT_ID",
		                   AdMobBanner.SmartBannerPortrait, AdMobLocation.BottomCenter);
	}

	void OnDestroy() {
		AdMob.destroyBanner ();
	}


	public int GetForce()
	{
		return force;
	}
	void UpdateGUINumbers(){
		strForce.text = (force).ToString ();
		strTime.text = Mathf.Round(time).ToString ();
	}

	void SwitchTapButton() {
		if (this.tapButton.texture == tapOff) {
			this.tapButton.texture = tapOn;
			
		} else {
			this.tapButton.texture = tapOff;
		}
	}

	void UpdatePlayer()
	{
		if (force < 100.0F) {
						// The first 100 taps move 0.01 each and later taps move half that, e.g.
						// force 140 gives 1 + 40 * 0.005 = 1.2.
						player.transform.position = posOriginPlayer + new Vector3 (force * 0.01f, 0, 0);
				} else {
			player.transform.position = posOriginPlayer + new Vector3 (1f + ((force-100) * 0.005f), 0, 0);
				}
		// Shake grows linearly: force 50 gives amplitude and speed 2.
		playerShake.amplitude = force / 25.0f;

		playerShake.speed = force / 25.0f;

	}

	// Update is called once per frame
	void Update () {


		// time is clamped to exactly 0 below, so after the end screen is spawned the scene freezes
		// and the screen is not spawned again.
		if (time == 0.0f) {
						return;
		}

		// While the tutorial object exists, input and the timer are paused.
		if(tuto != null)
		{
		   return;
		}

		if(Input.GetMouseButtonDown(0))
		{

						if (tapButton.HitTest (Input.mousePosition)) {

								SwitchTapButton ();
								force++;
								tapButton.GetComponent<AudioSource> ().Play ();
						}

						else if (backButton.HitTest (Input.mousePosition)) {

								Application.LoadLevel ("Menu");

						}
		}


		time -= Time.deltaTime;

		if (time <= 0.0f) {
						time = 0;

						GameObject obj = (GameObject)Instantiate (Resources.Load ("EndScreenMelee"));
		
						obj.GetComponent<EndScreenMelee> ().SetMeleeMgr (this);
						
				}

		UpdateGUINumbers ();

		UpdatePlayer ();
	}
}
