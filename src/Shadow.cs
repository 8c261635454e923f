/*
 * Moves a shadow under the ball at a fixed height and fades it as the ball climbs; it removes
 * itself when there is no ball.
 */
using UnityEngine;

public class Shadow : MonoBehaviour {
	private GameObject emitterObj;
 
	private float InitialY;

	// Use this for initialization
	void Start () {
		emitterObj = GameObject.Find ("Ball(Clone)");

		if (emitterObj == null) {
			Debug.Log ("No Emitter");
			Destroy (this.gameObject);
			return;
		}
		InitialY = emitterObj.transform.position.y - 0.3f;
	}
	
	// Update is called once per frame
	void Update () {
		if (emitterObj == null) {
			Destroy (this.gameObject);
			return;
		}

		transform.position  = new Vector3(emitterObj.transform.position.x, InitialY , emitterObj.transform.position.z);


		// Alpha is 0.5 minus 0.03 per unit the ball rises above its start, e.g. 10 units up gives
		// 0.2.
		GetComponent<Renderer>().material.SetColor("_TintColor", new Color(0.5F,0.5F,0.5F, 0.5f - (emitterObj.transform.position.y - 0.3F - InitialY) * 0.03f));
	}
}
