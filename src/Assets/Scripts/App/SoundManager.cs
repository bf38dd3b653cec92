/*
 * Plays up to three sounds on request: each GameStatus.isSoundStart flag is checked every frame,
 * and a set flag plays its sound at the current volume and is then cleared.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {
	// 音效播放管理器 
	public GameObject[] soundList=new GameObject[3];
	// Use this for initialization
	void Start () {
		for(int i=1;i<=3;i++) {
			// Drops any requests raised before this object started.
			GameStatus.isSoundStart[i-1]=false;
			soundList[i-1].GetComponent<AudioSource>().Stop();
		}

	}
	
	// Update is called once per frame
	void Update () {

		for(int i=1;i<=3;i++) {
			if(GameStatus.isSoundStart[i-1]==true){
				soundList[i-1].GetComponent<AudioSource>().volume=GameStatus.soundVolume;
				soundList[i-1].GetComponent<AudioSource>().Play();
				// Cleared after Play so each request starts the sound once.
				GameStatus.isSoundStart[i-1]=false;
			}
		}
	}
}
