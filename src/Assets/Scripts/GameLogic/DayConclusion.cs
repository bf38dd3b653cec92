/*
 * Tints this object's sprite every frame from the global scene state, so it works as a screen
 * overlay. It starts fully transparent, darkens during the end-of-day conclusion phases, game
 * over, mysterious event preparation or a huge load, and turns pale while a layout is saved or
 * loaded. During the day it shows a tint that depends on the weather.
 */
using UnityEngine;

public class DayConclusion : MonoBehaviour 
{
	void Start () 
	{
		this.GetComponent<SpriteRenderer>().color = new Color(0,0,0,0);
	}
	
	void Update () 
	{
		// The first matching branch wins, so these states take precedence over isInHugeLoad, and
		// both take precedence over the layout states.
		if(GameStatus.currentSceneState==GameStatus.sceneState.dayConclusionGetResources||GameStatus.currentSceneState==GameStatus.sceneState.dayConclusionWeatherBonus||GameStatus.currentSceneState==GameStatus.sceneState.dayConclusionEnemyAction||GameStatus.currentSceneState==GameStatus.sceneState.dayConclusionIntrusionEvent||GameStatus.currentSceneState==GameStatus.sceneState.finalConclusion||GameStatus.currentSceneState==GameStatus.sceneState.gameover||GameStatus.currentSceneState==GameStatus.sceneState.mysteriousEventPrepare)
		{
			this.GetComponent<SpriteRenderer>().color = new Color(0,0,0,0.5f);
		}
		else if(GameStatus.isInHugeLoad==true)
		{
			this.GetComponent<SpriteRenderer>().color = new Color(0,0,0,0.5f);
		}
		else if(GameStatus.currentSceneState==GameStatus.sceneState.saveLayout||GameStatus.currentSceneState==GameStatus.sceneState.loadLayout)
		{
			this.GetComponent<SpriteRenderer>().color = new Color(0.9f,0.9f,0.9f,0.3f);
		}
		else if(GameStatus.currentSceneState==GameStatus.sceneState.day)
		{
			// Weather values 1 to 6 each get their own tint, from faint yellow through clear to
			// dark and pale white. Any other value clears the overlay.
			if(GameStatus.currentWeather==1)
			{
				this.GetComponent<SpriteRenderer>().color = new Color(1,1,0,0.1f);
			}
			else if(GameStatus.currentWeather==2)
			{
				this.GetComponent<SpriteRenderer>().color = new Color(1,1,0,0.03f);
			}
			else if(GameStatus.currentWeather==3)
			{
				this.GetComponent<SpriteRenderer>().color = new Color(1,1,0,0f);
			}
			else if(GameStatus.currentWeather==4)
			{
				this.GetComponent<SpriteRenderer>().color = new Color(0,0,0,0.2f);
			}
			else if(GameStatus.currentWeather==5)
			{
				this.GetComponent<SpriteRenderer>().color = new Color(0,0,0,0.5f);
			}
			else if(GameStatus.currentWeather==6)
			{
				this.GetComponent<SpriteRenderer>().color = new Color(1,1,1,0.2f);
			}
			else
			{
				this.GetComponent<SpriteRenderer>().color = new Color(0,0,0,0f);
			}
			
		}
		else
		{
			this.GetComponent<SpriteRenderer>().color = new Color(0,0,0,0f);
		}
	}
}
