/*
 * Picks a random wind strength for the current throw scene, with larger ranges as the throw count
 * grows, then a random direction. It shows the direction with an arrow texture and the size as a
 * number; Shoot reads the value through GetWindForce.
 */
using UnityEngine;

public class Wind : MonoBehaviour {
	
	public GUIText guiText;
	public GUITexture guiTexture;
	
	public Texture2D TextureRight;
	public Texture2D TextureLeft;
	
	private int windForce;

	
	void Start () {
		ReInit ();
	}
	
	void Update () {	
	}
	
	
	public int GetWindForce() {
		return windForce;
	}
	
	public void ReInit()
	{
		// determine wind force from the number of throws
		if(GameMgr.GetInstance().GetNbTotalThrow() < 5)
		{

			windForce = Random.Range(1,5);
		}
		
		else if(GameMgr.GetInstance().GetNbTotalThrow() < 8)
		{

				windForce = Random.Range(5,15);
		}
		
		else if(GameMgr.GetInstance().GetNbTotalThrow() < 12)
		{

				// Integer Random.Range excludes the maximum, so 10 throws give a strength from 15
				// to 29.
				windForce = Random.Range(15,30);
		}

		else if(GameMgr.GetInstance().GetNbTotalThrow() < 30)
		{

				windForce = Random.Range(30,50);
		}
		
		else if(GameMgr.GetInstance().GetNbTotalThrow() < 50)
		{

				windForce = Random.Range(50,75);
		}
		else if(GameMgr.GetInstance().GetNbTotalThrow() < 60)
		{

				windForce = Random.Range(75,100);
		}
		else if(GameMgr.GetInstance().GetNbTotalThrow() < 70)
		{

				windForce = Random.Range(100,120);
		}
		
		else
		{

				// Past 70 throws the range scales with the count, e.g. 80 throws give 120 to 159.
				windForce = Random.Range((int)(GameMgr.GetInstance().GetNbTotalThrow() * 1.5f),
			                         (int)(GameMgr.GetInstance().GetNbTotalThrow() * 2.0f));
		}

		// right is 0 or 1, so half the rolls make the wind negative.
		int right = Random.Range (0,2);
		

		if(right == 0){
		windForce = -windForce;			
		}
		
		if(windForce < 0){
			// Negative wind pushes the ball toward the camera's right in Shoot, so it gets the
			// right arrow.
			guiTexture.texture = TextureRight;
		}
		else{
			guiTexture.texture = TextureLeft;
		}
		guiText.text = string.Empty + Mathf.Abs (windForce);
	}
	
}
