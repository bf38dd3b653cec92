/*
 * Draws the screens for Maingame. initDisplay builds a gridded background texture and places the
 * title, stage-list and dictionary sprites once. The other methods read
 * GameStatus.currentSceneState each time they are called and set visibility by switching a
 * SpriteRenderer's alpha between 1 and 0, or, for the load mask, by moving it. The weather method
 * animates background pictures from the time since dayStartTime and GameStatus.moveCD.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

public partial class Maingame : MonoBehaviour 
{
	void initDisplay() 
	{
		// 756x1152 gives a 7x12 grid of 108x96-pixel cells. SetPixel edits only the CPU copy, and
		// the single Apply after both loops uploads the result.
		backTex = new Texture2D(756,1152);
		for(int j = 0; j < 1152; j++)
		{
			for(int i = 0; i < 756; i++)
			{
				backTex.SetPixel(i,j,new Color(1f,1f,0.9f));
				// Pixels whose x mod 108 or y mod 96 is 0, 1 or 2 are overdrawn darker, which
				// draws 3-pixel grid lines.
				if(i % 108 <= 2 || j % 96 <= 2)
				{
					backTex.SetPixel(i,j,new Color(0.95f,0.95f,0.87f));
				}
			}
		}
		backTex.Apply();

		backLayer = new GameObject("background");
		backLayer.AddComponent<SpriteRenderer>();
		backLayer.GetComponent<SpriteRenderer>().sprite = Sprite.Create(backTex,new Rect(0,0,backTex.width,backTex.height),new Vector2(0.5f,0.5f));
		backLayer.GetComponent<SpriteRenderer>().sortingOrder = 13;
		backLayer.transform.parent = this.transform;
		backLayer.transform.localPosition = new Vector3(0f,0f,0f);

		//display things
		//title
		for(int i = 1; i <= 4; i++)
		{
			// Items 1 to 4 stack downward 0.96 apart. Item 0 is not moved here.
			titleUI[i].transform.localPosition = new Vector3(0f,-i * 0.96f,0f);
		}
		titleUI[5].transform.localPosition = new Vector3(-2.35f,-2.4f,0f);
		//stage list
		stageListUI[0].transform.localPosition = new Vector3(0f,4.2f,0f);
		for(int i = 1; i <= 20; i++)
		{
			// Four columns and rows, both 1.28 apart. The 1.0f* forces float division so CeilToInt
			// gives the row. For i = 6, column 1 gives x = -0.78, and row ceil(1.5) = 2 gives y =
			// 1.6.
			stageListUI[i].transform.localPosition = new Vector3(-2.06f + ((i-1)%4) * 1.28f,2.88f - (Mathf.CeilToInt(1.0f*i/4)-1) * 1.28f,0f);
		}
		stageListUI[21].transform.localPosition = new Vector3(0f,-4.2f,0f);

		//dictionary list

		dictionaryListUI[0].transform.localPosition = new Vector3(0f,4.2f,0f);
		for(int i = 1; i <= 16; i++)
		{
			// Two columns at x = -1.3 and 1.26, with rows 0.8 apart. For i = 5, column 0 and row 3
			// give y = 1.28.
			dictionaryListUI[i].transform.localPosition = new Vector3(-1.3000001f + ((i-1)%2) * 2.56f,2.88f - (Mathf.CeilToInt(1.0f*i/2)-1) * 0.8f,0f);
		}
		dictionaryListUI[17].transform.localPosition = new Vector3(0f,-4.2f,0f);

		for(int i = 1; i <= 18; i++)
		{
			dictionaryListUI[i-1].GetComponent<SpriteRenderer>().color = new Color(1.0f,1.0f,1.0f,0.0f);
		}

	}

	/// <summary>
	/// Title items by state: title shows 0 to 4; the three list states show 0 to 5; pause shows 1
	/// to 4; the quit prompt shows only 0; any other state hides all.
	/// </summary>
	void titleDisplayUpdate()
	{
		if(GameStatus.currentSceneState == GameStatus.sceneState.title)
		{
			for(int i = 1; i <= 5; i++)
			{
				titleUI[i-1].GetComponent<SpriteRenderer>().color = new Color(1.0f,1.0f,1.0f,1.0f);
			}
			titleUI[5].GetComponent<SpriteRenderer>().color = new Color(1.0f,1.0f,1.0f,0.0f);
		}
		else if(GameStatus.currentSceneState == GameStatus.sceneState.libraryList || GameStatus.currentSceneState == GameStatus.sceneState.playModeList || GameStatus.currentSceneState == GameStatus.sceneState.bankList)
		{
			for(int i = 1; i <= 6; i++)
			{
				titleUI[i-1].GetComponent<SpriteRenderer>().color = new Color(1.0f,1.0f,1.0f,1.0f);
			}
		}
		else if(GameStatus.currentSceneState == GameStatus.sceneState.pause)
		{
			titleUI[0].GetComponent<SpriteRenderer>().color = new Color(1.0f,1.0f,1.0f,0.0f);
			for(int i = 2; i <= 5; i++)
			{
				titleUI[i-1].GetComponent<SpriteRenderer>().color = new Color(1.0f,1.0f,1.0f,1.0f);
			}
			titleUI[5].GetComponent<SpriteRenderer>().color = new Color(1.0f,1.0f,1.0f,0.0f);
		}
		else if(GameStatus.currentSceneState == GameStatus.sceneState.areYouSureToQuitGame)
		{
			titleUI[0].GetComponent<SpriteRenderer>().color = new Color(1.0f,1.0f,1.0f,1.0f);

			for(int i = 2; i <= 6; i++)
			{
				titleUI[i-1].GetComponent<SpriteRenderer>().color = new Color(1.0f,1.0f,1.0f,0.0f);
			}
		}
		else
		{
			for(int i = 1; i <= 6; i++)
			{
				titleUI[i-1].GetComponent<SpriteRenderer>().color = new Color(1.0f,1.0f,1.0f,0.0f);
			}
		}
	}


	void stageListDisplayUpdate()
	{
		if(GameStatus.currentSceneState == GameStatus.sceneState.stageList)
		{
			for(int i = 1; i <= 22; i++)
			{
				stageListUI[i-1].GetComponent<SpriteRenderer>().color = new Color(1.0f,1.0f,1.0f,1.0f);
			}
		}
		else
		{
			for(int i = 1; i <= 22; i++)
			{
				stageListUI[i-1].GetComponent<SpriteRenderer>().color = new Color(1.0f,1.0f,1.0f,0.0f);
			}
		}
	}


	void wikiListDisplayUpdate()
	{

	}



	void weatherBackPicUpdate()
	{
		// Runs only in the day state and the four day-conclusion states. Weather values other than
		// 1, 2, 3 and 5 move nothing.
		if(GameStatus.currentSceneState == GameStatus.sceneState.day || GameStatus.currentSceneState == GameStatus.sceneState.dayConclusionGetResources || GameStatus.currentSceneState == GameStatus.sceneState.dayConclusionWeatherBonus || GameStatus.currentSceneState == GameStatus.sceneState.dayConclusionEnemyAction || GameStatus.currentSceneState== GameStatus.sceneState.dayConclusionIntrusionEvent)
		{
			if(GameStatus.currentWeather == 1)
			{
				// Pictures move right at 0.5 / moveCD units per second. The sine argument reaches
				// about 3.14 after 13.64 units of travel, so the offset peaks at 8 halfway, at x =
				// 0, and returns near 0.
				float yOffset = Mathf.Sin((Time.time - dayStartTime) * (0.5f / GameStatus.moveCD) / 13.64f * 3.14f) * 8.0f;
				weatherBackPic[0].transform.localPosition = new Vector3(-6.82f + (Time.time - dayStartTime) * (0.5f / GameStatus.moveCD),2f + yOffset);
			}	
			else if(GameStatus.currentWeather == 2)
			{
				// Same arc as weather 1, but starting at -5.54 moves the peak to x = 1.28.
				float yOffset = Mathf.Sin((Time.time - dayStartTime) * (0.5f / GameStatus.moveCD) / 13.64f * 3.14f) * 8.0f;
				weatherBackPic[1].transform.localPosition = new Vector3(-5.54f + (Time.time - dayStartTime) * (0.5f / GameStatus.moveCD),2f + yOffset);
			}
			else if(GameStatus.currentWeather == 3)
			{
				weatherBackPic[2].transform.localPosition = new Vector3(-6.9f + (Time.time - dayStartTime) * (0.5f / GameStatus.moveCD),2f);
				weatherBackPic[3].transform.localPosition = new Vector3(-10.9f + (Time.time - dayStartTime) * (0.5f / GameStatus.moveCD),9.5f);
			}
			else if(GameStatus.currentWeather == 5)
			{
				// The flash window opens when twice the elapsed time rounds to a multiple of 6,
				// about every 3 seconds. Inside it, t = 3.0 and t = 3.2 are bright, and t = 3.1 is
				// dark.
				if(Mathf.RoundToInt((Time.time - dayStartTime) * 2) % 6 == 0)
				{
					if(Mathf.RoundToInt((Time.time - dayStartTime) * 10) % 6 == 0 || Mathf.RoundToInt((Time.time - dayStartTime) * 10) % 6 == 2)
					{
						weatherBackPic[4].GetComponent<SpriteRenderer>().color = new Color(0.9f,0.9f,1.0f);
					}
					else
					{
						weatherBackPic[4].GetComponent<SpriteRenderer>().color = new Color(0.0f,0.0f,0.1f);
					}
				}
				else
				{
					weatherBackPic[4].GetComponent<SpriteRenderer>().color = new Color(0.0f,0.0f,0.1f);
				}
			}
		}
	}



	void settingBtnDisplayUpdate()
	{
		if(GameStatus.currentSceneState == GameStatus.sceneState.title || GameStatus.currentSceneState == GameStatus.sceneState.playModeList || GameStatus.currentSceneState == GameStatus.sceneState.libraryList || GameStatus.currentSceneState == GameStatus.sceneState.pause || GameStatus.currentSceneState == GameStatus.sceneState.bankList)
		{
			settingBtnUI.GetComponent<SpriteRenderer>().color = new Color(1.0f,1.0f,1.0f,1.0f);
		}
		else
		{
			settingBtnUI.GetComponent<SpriteRenderer>().color = new Color(1.0f,1.0f,1.0f,0.0f);
		}
	}



	void hugeMuskDisplayUpdate()
	{
		// The mask is moved rather than hidden. It sits at world x = -20 when no load is running
		// and returns to the origin during a load.
		if(GameStatus.isInHugeLoad == false)
		{
			hugeLoadMusk.transform.position = new Vector3(-20f,0f);
		}
		else
		{
			hugeLoadMusk.transform.position = new Vector3(0f,0f);
		}
	}
}
