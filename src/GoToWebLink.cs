using UnityEngine;

public class GoToWebLink : MonoBehaviour {
	public string WebLink;
	
	// Use this for initialization
	void Start () {
	}

	void OnMouseUp() 
	{
		// Opens WebLink when this object is clicked.
		Application.OpenURL (WebLink);
	}
	

}
