using UnityEngine;

public class SkillOrderTopUI : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		GetComponent<SpriteRenderer>().color=new Color(0.0f,0.0f,0.0f,0.0f);
		
	}
	
	// Update is called once per frame
	void Update () {
		// Visible only in setSkillOrder; recomputed every frame so it follows state changes.
		if(GameStatus.currentSceneState == GameStatus.sceneState.setSkillOrder) {
			GetComponent<SpriteRenderer>().color=new Color(1.0f,1.0f,1.0f,1.0f);
		}
		else
		{
			GetComponent<SpriteRenderer>().color=new Color(0.0f,0.0f,0.0f,0.0f);
		}
	}
}
