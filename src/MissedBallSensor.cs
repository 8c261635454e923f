using UnityEngine;

public class MissedBallSensor : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Only a ball reports a miss; other colliders are ignored.
	/// </summary>
	void OnTriggerEnter(Collider other){
		if(other.gameObject.GetComponent<Shoot>() != null)
		{
			GameMgr.GetInstance().SetBallMissed(other.transform.position);

		}

	}
}
