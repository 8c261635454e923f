using UnityEngine;

public class PassedBallSensor : MonoBehaviour {

	/// <summary>
	/// Sits between the posts above the bar; only a ball reports a drop.
	/// </summary>
	void OnTriggerEnter(Collider other){
		if(other.gameObject.GetComponent<Shoot>() != null)
		{
			GameMgr.GetInstance().SetBallPass(other.transform.position);
		}
	}
}
