using UnityEngine;

public class EnemyInfoBoard2 : MonoBehaviour 
{

	// Use this for initialization
	void Start () 
	{
		this.GetComponent<SpriteRenderer>().color = new Color(0,0,0,0);
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(GameStatus.currentSceneState == GameStatus.sceneState.checkEnemy)
		{
			// Below stage 5 the colour is left untouched, so it stays as last set: transparent
			// when entered from another state.
			if(GameStatus.currentStage>=5)
			{
				this.GetComponent<SpriteRenderer>().color = new Color(0.9f,0.9f,0.9f,1);
			}
		}
		else
		{
			this.GetComponent<SpriteRenderer>().color = new Color(0,0,0,0);
		}
	}

}
