using UnityEngine;

public class Shake : MonoBehaviour {
	public float time;
	public float speed = 1.0f;
	public float amplitude = 1.0f;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Rocks back and forth about Z; the swing and its frequency scale with amplitude and
		// speed.
		transform.Rotate(new Vector3(0, 0, 1),Mathf.Cos(time) *0.1f * amplitude, Space.World);

		time += Time.deltaTime * 10.0f * speed;
	}
}
