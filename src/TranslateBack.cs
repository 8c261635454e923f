using UnityEngine;

public class TranslateBack : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Scrolls right but wraps back when x < -5, so it only wraps if the object's axes point
		// the other way.
		transform.Translate(new Vector3(Time.deltaTime * 0.33F, 0 , 0)); 
		if(transform.position.x < -5.0f)
		{
			transform.Translate(new Vector3(-20,0f,0f));

		}

	}
}
