/*
 * Shows a board of five skill buttons while attacking an enemy or during a mysterious event, and
 * hides it otherwise, checked every frame. btnList must hold five assigned objects that each have
 * a SpriteRenderer.
 */
using UnityEngine;

public class SkillBoard : MonoBehaviour {
	public GameObject[] btnList=new GameObject[5];	


	// Use this for initialization
	void Start () {
		GetComponent<SpriteRenderer>().color=new Color(0.0f,0.0f,0.0f,0.0f);
		for(int i=1;i<=5;i++) {
			// Stacks the buttons 0.96 apart: button 1 at y 1.44, button 5 at y -2.4.
			btnList[i-1].transform.position=new Vector3(0.0f,(2.5f-i)*0.96f,0.0f);
			btnList[i-1].GetComponent<SpriteRenderer>().color=new Color(0.0f,0.0f,0.0f,0.0f);
			
		}
	}
	
	// Update is called once per frame
	void Update () {
		
		if(GameStatus.currentSceneState == GameStatus.sceneState.toAttackEnemy) {
			for(int i=1;i<=5;i++) {
				btnList[i-1].GetComponent<SpriteRenderer>().color=new Color(1.0f,1.0f,1.0f,1.0f);
			
			}
			// The board is tinted light grey while the buttons show in plain white.
			GetComponent<SpriteRenderer>().color=new Color(0.9f,0.9f,0.9f,1.0f);

		} else if (GameStatus.currentSceneState == GameStatus.sceneState.mysteriousEvent)
		{
			for(int i=1;i<=5;i++) {
				btnList[i-1].GetComponent<SpriteRenderer>().color=new Color(1.0f,1.0f,1.0f,1.0f);
				
			}
			GetComponent<SpriteRenderer>().color=new Color(0.9f,0.9f,0.9f,1.0f);

		}
		else {
			for(int i=1;i<=5;i++) {
				// Hiding only sets alpha to zero; the objects stay active.
				btnList[i-1].GetComponent<SpriteRenderer>().color=new Color(0.0f,0.0f,0.0f,0.0f);
				
			}
			GetComponent<SpriteRenderer>().color=new Color(0.0f,0.0f,0.0f,0.0f);
		}
		
	}
}
