/*
 * Drives the ball. It sleeps until a swipe: a press starts a drag, and once the pointer has risen
 * more than a tenth of the screen height the ball is turned by the horizontal drag and kicked with
 * a force set per level. For half a second after the kick the horizontal pointer offset sets a
 * sideways curl, applied each frame with the wind push. Any collision reports EndThrowing to
 * GameMgr.
 */
using UnityEngine;

public class Shoot : MonoBehaviour {
		
	private	bool bStartDragging;
	private	bool bLaunched;
	private bool bFinished;
	private Quaternion qInitialRot;
	private float totalTimeElapsed;
	private float lastEffectForce;
	
	private Vector3 VecInitialMousePos;
	private int currentWind;
	 
	// Use this for initialization
	void Start () {
		bStartDragging = false;
		bLaunched = false;
		bFinished = false;
		qInitialRot = this.transform.rotation;
		totalTimeElapsed = 0.0f;
		currentWind = -1;

		// Random starting roll around the world z axis.
		transform.Rotate(new Vector3(0, 0, 1),Random.Range(0.0f, 360.0f), Space.World);
		

		Instantiate (Resources.Load ("Shadow"));

		Debug.Log ("Start ball");
		// Keeps the ball still until LaunchObject adds force.
		GetComponent<Rigidbody>().Sleep ();
	}
	

	void LaunchObject(float force, Vector3 dir) 
	{
		GetComponent<Rigidbody>().AddForce(dir * force);
		GetComponent<Rigidbody>().AddRelativeTorque(force * new Vector3(5, 0, 0));
		GetComponent<AudioSource>().Play ();

		// The Time Limit countdown starts with the first kick; other modes have no TimeHUD.
		GameObject timeHUD = GameObject.Find ("TimeHUD(Clone)");
		if (timeHUD != null) {
			timeHUD.GetComponent<TimeHUDMgr> ().StartTime ();
		}
	}

	void ManageThrowBall()
	{

		// On veut lancer
		if (Input.GetMouseButtonDown(0)) 
		{
			if(bStartDragging == false)
			{
				Debug.Log ("Start Dragging");
				bStartDragging = true;	
				VecInitialMousePos = Input.mousePosition;

			}
		}

		// on lance
		else if (bStartDragging && (bLaunched == false) && Input.GetMouseButton(0)) 
		{
				this.totalTimeElapsed += Time.deltaTime;
				if (Input.mousePosition.y - VecInitialMousePos.y > Screen.height / 10f) 
				{
					// Example: a drag of 10% of the screen width with a 60° field of view turns
					// the ball 0.1 / 60 * 5000 ≈ 8.3°.
					float sideToSide = (Input.mousePosition.x - VecInitialMousePos.x) /  Screen.width / Camera.main.fieldOfView * 5000;
	
					// The turn is measured from the starting rotation, so it does not build up
					// over frames.
					transform.rotation = qInitialRot;
					transform.Rotate(new Vector3(0, 1, 0), sideToSide);

					float force = 1250;
					if(Application.loadedLevelName == "2")
					{
						force = 1200.0F;
					}
					else if(Application.loadedLevelName == "8")
					{
						force = 1400.0F;
					}
					else if(Application.loadedLevelName == "4")
					{
						force = 1350f;
					}

					else if(Application.loadedLevelName == "1")
						{
						force = 1350f;
						}


						LaunchObject (force, -transform.forward);

						
						// The curl offset below is measured from where the kick happened.
						VecInitialMousePos = Input.mousePosition;
						

						bLaunched = true;
						totalTimeElapsed = 0.0F;
					
				}
		}
			// here we stopped dragging with mouse up - we will cancel the drag
		else if(!Input.GetMouseButton(0) && (bLaunched == false))
		{
						
					bStartDragging = false;
			

		}
		else if(bLaunched && !bFinished)
		{

						totalTimeElapsed += Time.deltaTime;

						// After 0.5 s the curl value is frozen. Example: moving left by half the
						// screen width gives +150, applied as 150 * deltaTime each frame.
						if(totalTimeElapsed < 0.5f)
						{
							lastEffectForce = -(Input.mousePosition.x - VecInitialMousePos.x) / Screen.width * 300f;
						}

						GetComponent<Rigidbody>().AddForce (new Vector3(lastEffectForce * Time.deltaTime, 0, 0));

		} 


	}

	void ManageWind()
	{

		// The wind value is read from the Wind object once per ball.
		if (currentWind == -1) {
			currentWind = GameMgr.GetInstance(). GetWind().GetWindForce();
					}

		if (bLaunched && !bFinished) {
						// Positive wind pushes the ball toward the camera's left and negative wind
						// toward its right.
						GetComponent<Rigidbody>().AddForce ( Camera.main.transform.right* -currentWind * Time.deltaTime * 3.75f);
		}
	
		

		}


	void Update () {
		

		ManageThrowBall ();

		ManageWind ();

	}
	
	public bool isFinished(){
		if(bFinished == true) { return true; }
		
		return false;
	}

	/// <summary>
	/// Every collision calls EndThrowing; GameMgr's mCreateNewBall flag keeps this to one throw
	/// coroutine per ball.
	/// </summary>
	void OnCollisionEnter(Collision col)
	{
		Debug.Log ("Coll with " + col.gameObject.name);
		GameMgr.GetInstance().EndThrowing();
	}
	
}
