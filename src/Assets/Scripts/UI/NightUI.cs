/*
 * Shows this sprite during night phases and hides it otherwise, recomputed every frame from
 * GameStatus.currentSceneState. It is opaque in the six night, enemy-check, attack and
 * mysterious-event states, and in finalConclusion only while GameStatus.isNight is true. Every
 * other state makes it fully transparent.
 */
using UnityEngine;

public class NightUI : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		GetComponent<SpriteRenderer> ().color = new Color (0.0f, 0.0f, 0.0f, 0.0f);

	}
	
	// Update is called once per frame
	void Update () {

		if (GameStatus.currentSceneState == GameStatus.sceneState.night
		    || GameStatus.currentSceneState == GameStatus.sceneState.nightChoosing
		    || GameStatus.currentSceneState == GameStatus.sceneState.checkEnemy
		    || GameStatus.currentSceneState == GameStatus.sceneState.toAttackEnemy
		    || GameStatus.currentSceneState == GameStatus.sceneState.mysteriousEvent
		    || GameStatus.currentSceneState == GameStatus.sceneState.mysteriousEventPrepare) {
						// White at full alpha leaves the sprite's own colours untinted.
						GetComponent<SpriteRenderer> ().color = new Color (1.0f, 1.0f, 1.0f, 1.0f);
		} else if (GameStatus.currentSceneState == GameStatus.sceneState.finalConclusion
		           && GameStatus.isNight == true) {
						GetComponent<SpriteRenderer> ().color = new Color (1.0f, 1.0f, 1.0f, 1.0f);
		} else {
						GetComponent<SpriteRenderer> ().color = new Color (0.0f, 0.0f, 0.0f, 0.0f);
				}

	}
}
