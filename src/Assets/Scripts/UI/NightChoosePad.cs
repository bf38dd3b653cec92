using UnityEngine;

//a simple choose pad

public class NightChoosePad : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
		GetComponent<SpriteRenderer>().color = new Color(0,0,0,0);	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Opaque white only while the scene is nightChoosing; fully transparent in every other
		// state.
		if(GameStatus.currentSceneState == GameStatus.sceneState.nightChoosing)
		{
			GetComponent<SpriteRenderer>().color = new Color(1,1,1,1);	
		}
		else
		{
			GetComponent<SpriteRenderer>().color = new Color(0,0,0,0);	
		}
	}
}
