using UnityEngine;

public class Rotate : MonoBehaviour {
	public float speed;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// Spins about the world Z axis at speed degrees per second.
		transform.Rotate(new Vector3(0, 0, 1),Time.deltaTime * speed, Space.World);
	}
}
