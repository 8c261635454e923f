using UnityEngine;

// Always remember the semicolon ; at the end of variable and function statements.
// Comments must start with forward slashes ie // , and then let's get coding!


public class IncreaseSize : MonoBehaviour {


	
	/// <summary>
	/// Local scale added per second on each axis.
	/// </summary>
	public float Speed = 1f; // *** This is a comment! Always use these for your documentation! ***
	// ^^^^^^^^^^^^^^^^^^^^ Can you see me in the INSPECTOR! You should see me!!!!

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Multiplying by deltaTime makes growth Speed units per second, so at 60 fps each frame
		// adds Speed/60.
		transform.localScale += new Vector3 (Speed * Time.deltaTime, Speed * Time.deltaTime, Speed * Time.deltaTime); // you could also just look at the property named localScale of the transform class
	}
}
