/*
 * Handles every frame's mouse input (and touch count in one state) for the game's menus, shop,
 * record library and day/night play, switching on the shared GameStatus.currentSceneState. In each
 * state, Input.mousePosition is tested against fixed pixel rectangles measured from the
 * bottom-left of the screen, and a hit either moves currentSceneState or calls into GameStatus,
 * the record, shop and map banks, or other Maingame methods. A stage run spans several states:
 * stagePrepare appends a GameRecord, night and setSkillOrder log steps into it, and
 * saveRecordOrNot keeps or drops it. The day-conclusion states hand off to the next checker on
 * each click. The Escape test sits after the switch, so it quits from any state.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public partial class Maingame : MonoBehaviour
{
	/// <summary>
	/// Called once per frame; it reads input itself rather than receiving it, so input handling for
	/// the current state all happens in this one place.
	/// </summary>
	private void logicUpdate()
	{
		// Zero means "no board cell hit"; the night and setSkillOrder grid scans overwrite these,
		// and their 1..9 / 1..5 range check rejects a leftover 0 so a click off the board selects
		// nothing.
		int col = 0;
		int row = 0;
		// Runs before the dispatch on every frame, whatever the state.
		this.checkThinkTime();
		// Only one branch runs per frame, and a branch that sets currentSceneState is dispatched
		// under the new state only on the next frame, so a single click is never handled by two
		// states.
		switch (GameStatus.currentSceneState)
		{
		// Any left-button release dismisses the warning and goes to the title.
		case GameStatus.sceneState.localDataWarning:
			if (Input.GetMouseButtonUp(0))
			{
				GameStatus.playSound(1);
				GameStatus.currentSceneState = GameStatus.sceneState.title;
			}
			break;
		case GameStatus.sceneState.title:
			// The middle and right button counters are chained with else-if, but the left-button
			// menu test below is a separate if, so a frame that releases the left button together
			// with another button runs both.
			if (Input.GetMouseButtonUp(2))
			{
				// Counts middle-button releases on the title. The 10th release shows a hint
				// bullet; the 49th empties GameRecordBank.recList, zeroes trueCount, saves the
				// empty bank and resets the counter. Because >= 49 is tested first, the == 10 hint
				// fires only once per cycle.
				GameStatus.cheatCode2 += 1;
				if (GameStatus.cheatCode2 >= 49)
				{
					GameStatus.cheatCode2 = 0;
					GameRecordBank.recList.Clear();
					GameRecordBank.trueCount = 0;
					GameStatus.saveRecordBank();
					GameStatus.textBulletList.Add(new TextBullet("使用了GM指令：录像仓库被清空", GameStatus.getBulletTextRect(15), new Color(0f, 0f, 0f), 80f));
				}
				else if (GameStatus.cheatCode2 == 10)
				{
					GameStatus.textBulletList.Add(new TextBullet("再三击39次将启动仓库清空指令", GameStatus.getBulletTextRect(14), new Color(0f, 0f, 0f), 80f));
				}
			}
			else if (Input.GetMouseButtonUp(1))
			{
				// Counts right-button releases. The >= 15 test comes first, so the 15th release
				// sets levelProgress 20 and resets the counter to 0. Releases 3, 6, 9 and 12
				// trigger on the way, e.g. the 6th sets levelProgress 9 and the 12th sets it 17.
				GameStatus.cheatCode += 1;
				if (GameStatus.cheatCode >= 15)
				{
					GameStatus.slotStatus.levelProgress = 20;
					GameStatus.textBulletList.Add(new TextBullet("使用了作弊码：关卡进度到5-4", GameStatus.getBulletTextRect(15), new Color(0f, 0f, 0f), 80f));
					GameStatus.textBulletList.Add(new TextBullet("作弊码被清空", GameStatus.getBulletTextRect(6), new Color(0f, 0f, 0f), 80f));
					GameStatus.cheatCode = 0;
				}
				else if (GameStatus.cheatCode == 12)
				{
					GameStatus.slotStatus.levelProgress = 17;
					GameStatus.textBulletList.Add(new TextBullet("使用了作弊码：关卡进度到5-1", GameStatus.getBulletTextRect(15), new Color(0f, 0f, 0f), 80f));
				}
				else if (GameStatus.cheatCode == 9)
				{
					GameStatus.slotStatus.levelProgress = 13;
					GameStatus.textBulletList.Add(new TextBullet("使用了作弊码：关卡进度到4-1", GameStatus.getBulletTextRect(15), new Color(0f, 0f, 0f), 80f));
				}
				else if (GameStatus.cheatCode == 6)
				{
					GameStatus.slotStatus.levelProgress = 9;
					GameStatus.textBulletList.Add(new TextBullet("使用了作弊码：关卡进度到3-1", GameStatus.getBulletTextRect(15), new Color(0f, 0f, 0f), 80f));
				}
				else if (GameStatus.cheatCode == 3)
				{
					GameStatus.textBulletList.Add(new TextBullet("再双击3次将启动作弊码", GameStatus.getBulletTextRect(11), new Color(0f, 0f, 0f), 80f));
				}
			}
			// Four stacked 96-pixel buttons inside x 62..474, from the bottom up: 54..150 quit
			// confirmation, 150..246 library, 246..342 bank, 342..438 play modes. The bounds are
			// strict, so a click exactly on a shared edge such as y = 150 matches no button.
			if (Input.GetMouseButtonUp(0))
			{
				if (Input.mousePosition.x > 62f && Input.mousePosition.x < 474f)
				{
					if (Input.mousePosition.y > 54f && Input.mousePosition.y < 150f)
					{
						GameStatus.playSound(2);
						GameStatus.currentSceneState = GameStatus.sceneState.areYouSureToQuitGame;
					}
					if (Input.mousePosition.y > 150f && Input.mousePosition.y < 246f)
					{
						GameStatus.playSound(1);
						GameStatus.currentSceneState = GameStatus.sceneState.libraryList;
					}
					if (Input.mousePosition.y > 246f && Input.mousePosition.y < 342f)
					{
						GameStatus.playSound(1);
						GameStatus.currentSceneState = GameStatus.sceneState.bankList;
					}
					if (Input.mousePosition.y > 342f && Input.mousePosition.y < 438f)
					{
						GameStatus.playSound(1);
						GameStatus.currentSceneState = GameStatus.sceneState.playModeList;
					}
				}
				else if (Input.mousePosition.x > 444f && Input.mousePosition.y > 864f)
				{
					// Because this is the else of the 62..474 test, the top-right settings corner
					// only reacts for x >= 474, not for the whole x > 444 strip.
					GameStatus.playSound(1);
					GameStatus.currentSceneState = GameStatus.sceneState.setting;
				}
			}
			break;
		// Same four-band layout as the title. The bottom band opens the dictionary with
		// isFastDictListWay set so its back button returns here. The next bands go to restart
		// confirmation and quit confirmation, and the top band resumes night. The corner opens
		// settingInNight.
		case GameStatus.sceneState.pause:
			if (Input.GetMouseButtonUp(0))
			{
				if (Input.mousePosition.x > 62f && Input.mousePosition.x < 474f)
				{
					if (Input.mousePosition.y > 54f && Input.mousePosition.y < 150f)
					{
						GameStatus.isFastDictListWay = true;
						GameStatus.currentSceneState = GameStatus.sceneState.dictionaryList;
					}
					if (Input.mousePosition.y > 150f && Input.mousePosition.y < 246f)
					{
						GameStatus.currentSceneState = GameStatus.sceneState.restartGame;
					}
					if (Input.mousePosition.y > 246f && Input.mousePosition.y < 342f)
					{
						GameStatus.playSound(1);
						GameStatus.currentSceneState = GameStatus.sceneState.areYouSureToQuit;
					}
					if (Input.mousePosition.y > 342f && Input.mousePosition.y < 438f)
					{
						GameStatus.currentSceneState = GameStatus.sceneState.night;
					}
				}
				else if (Input.mousePosition.x > 444f && Input.mousePosition.y > 864f)
				{
					GameStatus.playSound(1);
					GameStatus.currentSceneState = GameStatus.sceneState.settingInNight;
				}
			}
			break;
		case GameStatus.sceneState.areYouSureToQuit:
			if (Input.GetMouseButtonUp(0))
			{
				if (Input.mousePosition.y >= 360f && Input.mousePosition.y <= 460f)
				{
					Application.Quit();
				}
				else if (Input.mousePosition.y >= 461f && Input.mousePosition.y <= 560f)
				{
					// Leaving a run undoes any zoom or pan by restoring unit scale and putting the
					// camera back at z = -10. It then drops the last GameRecord, which is the run
					// in progress, resets the stage, returns to the title and saves the slot.
					// recList must not be empty here, or RemoveAt throws
					// ArgumentOutOfRangeException.
					base.transform.localScale = new Vector3(1f, 1f, 1f);
					this.myCamera.transform.localPosition = new Vector3(0f, 0f, -10f);
					GameRecordBank.recList.RemoveAt(GameRecordBank.recList.Count - 1);
					this.resetStage(true);
					GameStatus.currentSceneState = GameStatus.sceneState.title;
					GameStatus.saveCurrentGameSlotState();
				}
				else
				{
					// Any click outside both bands resumes the night. Because mousePosition is a
					// float, this includes y values strictly between 460 and 461.
					GameStatus.currentSceneState = GameStatus.sceneState.night;
				}
			}
			break;
		// Two 90x90 buttons at y 230..320: the left one (x 90..180) quits the application and the
		// right one (x 330..420) returns to the title. A click elsewhere keeps the dialog open.
		case GameStatus.sceneState.areYouSureToQuitGame:
			if (Input.GetMouseButtonUp(0))
			{
				if ((Input.mousePosition.x >= 90f && Input.mousePosition.x <= 180f && Input.mousePosition.y >= 230f && Input.mousePosition.y <= 320f) || (Input.mousePosition.x >= 330f && Input.mousePosition.x <= 420f && Input.mousePosition.y >= 230f && Input.mousePosition.y <= 320f))
				{
					if (Input.mousePosition.x >= 90f && Input.mousePosition.x <= 180f && Input.mousePosition.y >= 230f && Input.mousePosition.y <= 320f)
					{
						Application.Quit();
					}
					if (Input.mousePosition.x >= 330f && Input.mousePosition.x <= 420f && Input.mousePosition.y >= 230f && Input.mousePosition.y <= 320f)
					{
						GameStatus.currentSceneState = GameStatus.sceneState.title;
					}
				}
			}
			break;
		// stageList is indexed with currentStage - 1 because stage numbers are 1-based. An
		// endless-mode stage ignores the dialog entirely and any click resumes night.
		case GameStatus.sceneState.restartGame:
			if (Input.GetMouseButtonUp(0))
			{
				if (MapBank.myMap.stageList[GameStatus.currentStage - 1].isEndlessMode)
				{
					GameStatus.currentSceneState = GameStatus.sceneState.night;
				}
				else if (Input.mousePosition.y >= 410f && Input.mousePosition.y <= 470f)
				{
					// y 410..470 resets the stage and then calls loadInstantData; y 510..570 calls
					// restartStage. A click in the 470..510 gap or anywhere else resumes night.
					this.resetStage(true);
					GameStatus.loadInstantData();
				}
				else if (Input.mousePosition.y >= 510f && Input.mousePosition.y <= 570f)
				{
					this.restartStage();
				}
				else
				{
					GameStatus.currentSceneState = GameStatus.sceneState.night;
				}
			}
			break;
		// The row y 79..140 holds paging arrows: x <= 93 goes back a page and x >= 438 goes
		// forward. A click between them on that row does nothing.
		case GameStatus.sceneState.enemyList:
			if (Input.GetMouseButtonUp(0))
			{
				if (Input.mousePosition.y >= 79f && Input.mousePosition.y <= 140f)
				{
					if (Input.mousePosition.x <= 93f)
					{
						if (GameStatus.currentEnemyInfoPage <= 1)
						{
							// Going back from page 1 wraps to the last page. Max(1, ...) keeps the
							// page at 1 when EnemyInfoPageCount is 0.
							GameStatus.currentEnemyInfoPage = Mathf.Max(1, GameStatus.EnemyInfoPageCount);
						}
						else
						{
							GameStatus.currentEnemyInfoPage--;
						}
					}
					else if (Input.mousePosition.x >= 438f)
					{
						// Going forward from the last page wraps to page 1.
						if (GameStatus.currentEnemyInfoPage >= GameStatus.EnemyInfoPageCount)
						{
							GameStatus.currentEnemyInfoPage = 1;
						}
						else
						{
							GameStatus.currentEnemyInfoPage++;
						}
					}
				}
				else if (Input.mousePosition.y < 79f)
				{
					// The strip below y 79 holds the back button (x 154..375), which returns to
					// night.
					if (Input.mousePosition.x >= 154f && Input.mousePosition.x <= 375f)
					{
						GameStatus.currentSceneState = GameStatus.sceneState.night;
					}
				}
				else
				{
					// Six entries per page, numbered 1-based across pages; the upper bound is
					// clamped to the enemy count. For example, page 2 with 9 enemies visits i =
					// 7..9.
					for (int i = (GameStatus.currentEnemyInfoPage - 1) * 6 + 1; i <= Mathf.Min((GameStatus.currentEnemyInfoPage - 1) * 6 + 6, GameStatus.getEnemyBlockCount(false)); i++)
					{
						// Entry slot s = (i - 1) % 6 covers y from 839 - s*120 - 96 up to 839 -
						// s*120, and only the icon column x 12..108 responds. For example, i = 8
						// gives s = 1, so y 623..719.
						if (Input.mousePosition.x >= 12f && Input.mousePosition.x <= 108f && Input.mousePosition.y >= 839 - (i - 1) % 6 * 120 - 96 && Input.mousePosition.y <= 839 - (i - 1) % 6 * 120)
						{
							// enemyInfoList stores 1-based blockList indices. The block's
							// CenterPosition keeps the column in x and the row in y, which are
							// rounded into currentCol and currentRow before checkEnemy shows that
							// block.
							GameStatus.currentRow = Mathf.RoundToInt(GameStatus.blockList[GameStatus.enemyInfoList[i - 1] - 1].CenterPosition.y);
							GameStatus.currentCol = Mathf.RoundToInt(GameStatus.blockList[GameStatus.enemyInfoList[i - 1] - 1].CenterPosition.x);
							GameStatus.currentChoiceBlockId = GameStatus.enemyInfoList[i - 1];
							GameStatus.currentSceneState = GameStatus.sceneState.checkEnemy;
						}
					}
				}
			}
			break;
		// The two lowest bands only log and show a locked-function bullet. 246..342 jumps straight
		// to stage 21 and 342..438 opens the stage grid. The left strip (x < 62, y 150..342)
		// returns to the title.
		case GameStatus.sceneState.playModeList:
			if (Input.GetMouseButtonUp(0))
			{
				if (Input.mousePosition.x > 62f && Input.mousePosition.x < 474f)
				{
					if (Input.mousePosition.y > 54f && Input.mousePosition.y < 150f)
					{
						MonoBehaviour.print("pvp mode");
						GameStatus.printErrorInfoBullet(GameStatus.errorMsgType.functionLocked);
					}
					if (Input.mousePosition.y > 150f && Input.mousePosition.y < 246f)
					{
						MonoBehaviour.print("pve mode");
						GameStatus.printErrorInfoBullet(GameStatus.errorMsgType.functionLocked);
					}
					if (Input.mousePosition.y > 246f && Input.mousePosition.y < 342f)
					{
						this.gotoStage(21);
					}
					if (Input.mousePosition.y > 342f && Input.mousePosition.y < 438f)
					{
						GameStatus.playSound(1);
						GameStatus.currentSceneState = GameStatus.sceneState.stageList;
					}
				}
				else if (Input.mousePosition.x < 62f && Input.mousePosition.y > 150f && Input.mousePosition.y < 342f)
				{
					GameStatus.currentSceneState = GameStatus.sceneState.title;
				}
				else if (Input.mousePosition.x > 444f && Input.mousePosition.y > 864f)
				{
					GameStatus.playSound(1);
					GameStatus.currentSceneState = GameStatus.sceneState.setting;
				}
			}
			break;
		// Library bands from the bottom up: version info, author info, rank list, dictionary.
		case GameStatus.sceneState.libraryList:
			if (Input.GetMouseButtonUp(0))
			{
				if (Input.mousePosition.x > 62f && Input.mousePosition.x < 474f)
				{
					if (Input.mousePosition.y > 54f && Input.mousePosition.y < 150f)
					{
						GameStatus.playSound(1);
						GameStatus.currentSceneState = GameStatus.sceneState.versionInfo;
					}
					if (Input.mousePosition.y > 150f && Input.mousePosition.y < 246f)
					{
						GameStatus.playSound(1);
						GameStatus.currentSceneState = GameStatus.sceneState.authorInfo;
					}
					if (Input.mousePosition.y > 246f && Input.mousePosition.y < 342f)
					{
						GameStatus.playSound(1);
						GameStatus.currentSceneState = GameStatus.sceneState.rankList;
					}
					if (Input.mousePosition.y > 342f && Input.mousePosition.y < 438f)
					{
						GameStatus.playSound(1);
						// Clearing the flag makes the dictionary's back button return to the
						// library instead of the pause screen.
						GameStatus.isFastDictListWay = false;
						GameStatus.currentSceneState = GameStatus.sceneState.dictionaryList;
					}
				}
				else if (Input.mousePosition.x < 62f && Input.mousePosition.y > 150f && Input.mousePosition.y < 342f)
				{
					GameStatus.currentSceneState = GameStatus.sceneState.title;
				}
				else if (Input.mousePosition.x > 444f && Input.mousePosition.y > 864f)
				{
					GameStatus.playSound(1);
					GameStatus.currentSceneState = GameStatus.sceneState.setting;
				}
			}
			break;
		// A 5x4 grid of stage buttons. A row matches only if the click is also inside one of the
		// four column ranges (x 16..106, 145..245, 275..375, 402..502), so a click in a column gap
		// falls through the chain and does nothing. Rows from the top are y 728..816 (stages 1-4),
		// 599..687 (5-8), 476..557 (9-12), 342..434 (13-16) and 219..305 (17-20). For example, a
		// click at (300, 500) is third row, third column, so stage 11.
		case GameStatus.sceneState.stageList:
			if (Input.GetMouseButtonUp(0))
			{
				if (Input.mousePosition.y > 728f && Input.mousePosition.y < 816f && ((Input.mousePosition.x > 16f && Input.mousePosition.x < 106f) || (Input.mousePosition.x > 145f && Input.mousePosition.x < 245f) || (Input.mousePosition.x > 275f && Input.mousePosition.x < 375f) || (Input.mousePosition.x > 402f && Input.mousePosition.x < 502f)))
				{
					if (Input.mousePosition.x > 16f && Input.mousePosition.x < 106f)
					{
						this.gotoStage(1);
					}
					if (Input.mousePosition.x > 145f && Input.mousePosition.x < 245f)
					{
						this.gotoStage(2);
					}
					if (Input.mousePosition.x > 275f && Input.mousePosition.x < 375f)
					{
						this.gotoStage(3);
					}
					if (Input.mousePosition.x > 402f && Input.mousePosition.x < 502f)
					{
						this.gotoStage(4);
					}
				}
				else if (Input.mousePosition.y > 599f && Input.mousePosition.y < 687f && ((Input.mousePosition.x > 16f && Input.mousePosition.x < 106f) || (Input.mousePosition.x > 145f && Input.mousePosition.x < 245f) || (Input.mousePosition.x > 275f && Input.mousePosition.x < 375f) || (Input.mousePosition.x > 402f && Input.mousePosition.x < 502f)))
				{
					if (Input.mousePosition.x > 16f && Input.mousePosition.x < 106f)
					{
						this.gotoStage(5);
					}
					if (Input.mousePosition.x > 145f && Input.mousePosition.x < 245f)
					{
						this.gotoStage(6);
					}
					if (Input.mousePosition.x > 275f && Input.mousePosition.x < 375f)
					{
						this.gotoStage(7);
					}
					if (Input.mousePosition.x > 402f && Input.mousePosition.x < 502f)
					{
						this.gotoStage(8);
					}
				}
				else if (Input.mousePosition.y > 476f && Input.mousePosition.y < 557f && ((Input.mousePosition.x > 16f && Input.mousePosition.x < 106f) || (Input.mousePosition.x > 145f && Input.mousePosition.x < 245f) || (Input.mousePosition.x > 275f && Input.mousePosition.x < 375f) || (Input.mousePosition.x > 402f && Input.mousePosition.x < 502f)))
				{
					if (Input.mousePosition.x > 16f && Input.mousePosition.x < 106f)
					{
						this.gotoStage(9);
					}
					if (Input.mousePosition.x > 145f && Input.mousePosition.x < 245f)
					{
						this.gotoStage(10);
					}
					if (Input.mousePosition.x > 275f && Input.mousePosition.x < 375f)
					{
						this.gotoStage(11);
					}
					if (Input.mousePosition.x > 402f && Input.mousePosition.x < 502f)
					{
						this.gotoStage(12);
					}
				}
				else if (Input.mousePosition.y > 342f && Input.mousePosition.y < 434f && ((Input.mousePosition.x > 16f && Input.mousePosition.x < 106f) || (Input.mousePosition.x > 145f && Input.mousePosition.x < 245f) || (Input.mousePosition.x > 275f && Input.mousePosition.x < 375f) || (Input.mousePosition.x > 402f && Input.mousePosition.x < 502f)))
				{
					if (Input.mousePosition.x > 16f && Input.mousePosition.x < 106f)
					{
						this.gotoStage(13);
					}
					if (Input.mousePosition.x > 145f && Input.mousePosition.x < 245f)
					{
						this.gotoStage(14);
					}
					if (Input.mousePosition.x > 275f && Input.mousePosition.x < 375f)
					{
						this.gotoStage(15);
					}
					if (Input.mousePosition.x > 402f && Input.mousePosition.x < 502f)
					{
						this.gotoStage(16);
					}
				}
				else if (Input.mousePosition.y > 219f && Input.mousePosition.y < 305f && ((Input.mousePosition.x > 16f && Input.mousePosition.x < 106f) || (Input.mousePosition.x > 145f && Input.mousePosition.x < 245f) || (Input.mousePosition.x > 275f && Input.mousePosition.x < 375f) || (Input.mousePosition.x > 402f && Input.mousePosition.x < 502f)))
				{
					if (Input.mousePosition.x > 16f && Input.mousePosition.x < 106f)
					{
						this.gotoStage(17);
					}
					if (Input.mousePosition.x > 145f && Input.mousePosition.x < 245f)
					{
						this.gotoStage(18);
					}
					if (Input.mousePosition.x > 275f && Input.mousePosition.x < 375f)
					{
						this.gotoStage(19);
					}
					if (Input.mousePosition.x > 402f && Input.mousePosition.x < 502f)
					{
						this.gotoStage(20);
					}
				}
				else if (Input.mousePosition.y > 16f && Input.mousePosition.y < 111f && Input.mousePosition.x > 168f && Input.mousePosition.x < 367f)
				{
					// The bottom button (y 16..111, x 168..367) returns to the play-mode list.
					GameStatus.currentSceneState = GameStatus.sceneState.playModeList;
				}
			}
			break;
		// Any click leaves the rank list for the title and sets currentRank back to 99.
		case GameStatus.sceneState.rankList:
			if (Input.GetMouseButtonUp(0))
			{
				GameStatus.currentSceneState = GameStatus.sceneState.title;
				GameStatus.currentRank = 99;
			}
			break;
		// Bank bands from the bottom up: currency shop, trade (locked), player stages (locked),
		// saved records.
		case GameStatus.sceneState.bankList:
			if (Input.GetMouseButtonUp(0))
			{
				if (Input.mousePosition.x > 62f && Input.mousePosition.x < 474f)
				{
					if (Input.mousePosition.y > 54f && Input.mousePosition.y < 150f)
					{
						if (!GameStatus.hasLoadShopFile)
						{
							// Any still-running LoadOutside coroutine is stopped before a new one
							// is started, so repeated clicks while the shop file loads leave one
							// instance running. The field keeps the enumerator so it can be
							// stopped later. This branch does not switch to the shop itself.
							if (this.loadOutsideRoutine != null)
							{
								base.StopCoroutine(this.loadOutsideRoutine);
							}
							this.loadOutsideRoutine = this.LoadOutside();
							base.StartCoroutine(this.loadOutsideRoutine);
						}
						else
						{
							GameStatus.currentSceneState = GameStatus.sceneState.vCoinShop;
						}
					}
					if (Input.mousePosition.y > 150f && Input.mousePosition.y < 246f)
					{
						MonoBehaviour.print("trade");
						GameStatus.printErrorInfoBullet(GameStatus.errorMsgType.functionLocked);
					}
					if (Input.mousePosition.y > 246f && Input.mousePosition.y < 342f)
					{
						MonoBehaviour.print("PlayerStageList");
						GameStatus.printErrorInfoBullet(GameStatus.errorMsgType.functionLocked);
					}
					if (Input.mousePosition.y > 342f && Input.mousePosition.y < 438f)
					{
						// The record bank is loaded from storage only the first time. The list
						// then opens at page 1, and the page's briefs are preloaded before the
						// state switch.
						if (!GameStatus.hasLoadRecordBank)
						{
							GameStatus.loadRecordBank();
						}
						GameStatus.currentRecordListPage = 1;
						GameStatus.preLoadBriefInList();
						GameStatus.currentSceneState = GameStatus.sceneState.recordList;
					}
				}
				else if (Input.mousePosition.x < 62f && Input.mousePosition.y > 150f && Input.mousePosition.y < 342f)
				{
					GameStatus.currentSceneState = GameStatus.sceneState.title;
				}
				else if (Input.mousePosition.x > 444f && Input.mousePosition.y > 864f)
				{
					GameStatus.playSound(1);
					GameStatus.currentSceneState = GameStatus.sceneState.setting;
				}
			}
			break;
		// The shop has three fixed pages, and the arrow row wraps in both directions just like the
		// enemy list.
		case GameStatus.sceneState.vCoinShop:
			if (Input.GetMouseButtonUp(0))
			{
				if (Input.mousePosition.y >= 79f && Input.mousePosition.y <= 140f)
				{
					if (Input.mousePosition.x <= 93f)
					{
						if (GameStatus.currentVCoinShopPage <= 1)
						{
							GameStatus.currentVCoinShopPage = 3;
						}
						else
						{
							GameStatus.currentVCoinShopPage--;
						}
					}
					else if (Input.mousePosition.x >= 438f)
					{
						if (GameStatus.currentVCoinShopPage >= 3)
						{
							GameStatus.currentVCoinShopPage = 1;
						}
						else
						{
							GameStatus.currentVCoinShopPage++;
						}
					}
				}
				else if (Input.mousePosition.y < 79f)
				{
					if (Input.mousePosition.x >= 154f && Input.mousePosition.x <= 375f)
					{
						GameStatus.currentSceneState = GameStatus.sceneState.bankList;
					}
				}
				else if (Input.mousePosition.y > 804f && Input.mousePosition.y < 850f && Input.mousePosition.x >= 350f)
				{
					// Recording vCoinShop as the previous state lets the holy-book list's back
					// button return here.
					GameStatus.previousSceneState = GameStatus.sceneState.vCoinShop;
					GameStatus.currentSceneState = GameStatus.sceneState.holyBookList;
				}
				else
				{
					// Seven items per page, clamped to ShopBank.itemCount. i is the 1-based global
					// item index used for hasBoughtItem, itemPrice and recList.
					for (int i = (GameStatus.currentVCoinShopPage - 1) * 7 + 1; i <= Mathf.Min((GameStatus.currentVCoinShopPage - 1) * 7 + 7, ShopBank.itemCount); i++)
					{
						// For slot s = (i - 1) % 7 the row spans from 36 below to 10 above y = 789
						// - (s + 1)*80. For example, i = 1 gives 673..719 and i = 2 gives
						// 593..639. Rows are 46 pixels tall and 80 apart, so at most one matches.
						if (Input.mousePosition.y >= 789 - ((i - 1) % 7 + 1) * 80 - 36 && Input.mousePosition.y <= 789 - ((i - 1) % 7 + 1) * 80 + 10)
						{
							// A bought item opens as a replay when clicked anywhere in its row. A
							// blank GameRecord is appended, filled from the item's XML, and
							// trueCount is raised so currentRecordPlayingId = trueCount points at
							// it. That holds only when recList.Count equals trueCount after the
							// append. recordChoosed's back button removes this entry again when
							// previousSceneState is vCoinShop.
							if (ShopBank.hasBoughtItem[i - 1])
							{
								if (!GameStatus.hasLoadRecordBank)
								{
									GameStatus.loadRecordBank();
								}
								GameRecordBank.recList.Add(new GameRecord(string.Empty, string.Empty, string.Empty, 0));
								GameRecordBank.recList[GameRecordBank.recList.Count - 1].loadFromXml(ShopBank.recList[i - 1].RecordXmlString);
								GameRecordBank.trueCount++;
								GameStatus.currentRecordPlayingId = GameRecordBank.trueCount;
								GameStatus.preLoadRecordInfo();
								GameStatus.previousSceneState = GameStatus.sceneState.vCoinShop;
								GameStatus.currentSceneState = GameStatus.sceneState.recordChoosed;
								GameStatus.playSound(1);
							}
							else if (Input.mousePosition.x > 450f)
							{
								// An unbought item responds only to its buy button (x > 450). Item
								// i needs levelProgress >= i, so item 3 needs progress 3. The
								// price is then checked against the coin balance, deducted through
								// addCoinNum with a negative amount, and the bought flag is
								// persisted with saveShopBoughtState.
								if (GameStatus.slotStatus.levelProgress >= i)
								{
									if (GameStatus.getCoinNum() >= ShopBank.itemPrice[i - 1])
									{
										ShopBank.hasBoughtItem[i - 1] = true;
										GameStatus.playSound(1);
										GameStatus.addCoinNum(-ShopBank.itemPrice[i - 1]);
										GameStatus.saveShopBoughtState();
										GameStatus.textBulletList.Add(new TextBullet("已成功购买物品，之后您可以随时查看", GameStatus.getBulletTextRect(17), new Color(0f, 0f, 0f), 80f));
									}
									else
									{
										GameStatus.printErrorInfoBullet(GameStatus.errorMsgType.notEnoughCoin);
									}
								}
								else
								{
									GameStatus.printErrorInfoBullet(GameStatus.errorMsgType.stageLocked);
								}
							}
						}
					}
				}
			}
			break;
		// The paging row is y 90..130 and the page count is ceil(trueCount / 6), so 13 saved
		// records make 3 pages. Each page change preloads that page's briefs.
		case GameStatus.sceneState.recordList:
			if (Input.GetMouseButtonUp(0))
			{
				if (Input.mousePosition.y >= 90f && Input.mousePosition.y <= 130f)
				{
					if (Input.mousePosition.x <= 93f)
					{
						if (GameStatus.currentRecordListPage <= 1)
						{
							GameStatus.currentRecordListPage = Mathf.CeilToInt(GameRecordBank.trueCount / 6f);
						}
						else
						{
							GameStatus.currentRecordListPage--;
						}
						GameStatus.preLoadBriefInList();
					}
					else if (Input.mousePosition.x >= 438f)
					{
						if (GameStatus.currentRecordListPage >= Mathf.CeilToInt(GameRecordBank.trueCount / 6f))
						{
							GameStatus.currentRecordListPage = 1;
						}
						else
						{
							GameStatus.currentRecordListPage++;
						}
						GameStatus.preLoadBriefInList();
					}
				}
				else if (Input.mousePosition.y <= 40f)
				{
					// The bottom strip (y <= 40) has back-to-bank on the left (x < 180) and
					// capacity expansion on the right (x > 360).
					if (Input.mousePosition.x < 180f)
					{
						GameStatus.currentSceneState = GameStatus.sceneState.bankList;
					}
					else if (Input.mousePosition.x > 360f)
					{
						GameStatus.currentSceneState = GameStatus.sceneState.expandRecMaxCount;
					}
				}
				else
				{
					// Uses the same six-slot geometry as the enemy list, but the whole row x
					// 12..528 responds, and currentRecordPlayingId takes the 1-based global index
					// i.
					for (int i = (GameStatus.currentRecordListPage - 1) * 6 + 1; i <= Mathf.Min((GameStatus.currentRecordListPage - 1) * 6 + 6, GameRecordBank.trueCount); i++)
					{
						if (Input.mousePosition.x >= 12f && Input.mousePosition.x <= 528f && Input.mousePosition.y >= 839 - (i - 1) % 6 * 120 - 96 && Input.mousePosition.y <= 839 - (i - 1) % 6 * 120)
						{
							GameStatus.currentRecordPlayingId = i;
							GameStatus.preLoadRecordInfo();
							GameStatus.previousSceneState = GameStatus.sceneState.recordList;
							GameStatus.currentSceneState = GameStatus.sceneState.recordChoosed;
						}
					}
				}
			}
			break;
		// Bands from the bottom up: exit to the record list at page 1, open the holy-book list
		// with this state as its return target, and buy one more record slot.
		case GameStatus.sceneState.expandRecMaxCount:
			if (Input.GetMouseButtonUp(0))
			{
				if (Input.mousePosition.y > 186f && Input.mousePosition.y < 260f && Input.mousePosition.x > 50f && Input.mousePosition.x < 260f)
				{
					MonoBehaviour.print("exit");
					GameStatus.currentRecordListPage = 1;
					GameStatus.preLoadBriefInList();
					GameStatus.currentSceneState = GameStatus.sceneState.recordList;
				}
				else if (Input.mousePosition.y > 386f && Input.mousePosition.y < 460f && Input.mousePosition.x > 50f && Input.mousePosition.x < 370f)
				{
					MonoBehaviour.print("adv");
					GameStatus.previousSceneState = GameStatus.sceneState.expandRecMaxCount;
					GameStatus.currentSceneState = GameStatus.sceneState.holyBookList;
				}
				else if (Input.mousePosition.y > 486f && Input.mousePosition.y < 560f && Input.mousePosition.x > 50f && Input.mousePosition.x < 330f)
				{
					// Capacity stops at 64. costOfRecMaxCountExpand is called twice, once for the
					// check and once for the deduction, so its value must not change between them.
					// The new maxCount is persisted by saveRecordListMaxCount.
					if (GameRecordBank.maxCount < 64)
					{
						if (GameStatus.getCoinNum() >= GameStatus.costOfRecMaxCountExpand())
						{
							GameStatus.addCoinNum(-GameStatus.costOfRecMaxCountExpand());
							GameRecordBank.maxCount++;
							GameStatus.saveRecordListMaxCount();
							GameStatus.playSound(1);
							GameStatus.textBulletList.Add(new TextBullet("录像仓库成功升级", GameStatus.getBulletTextRect(8), new Color(0f, 0f, 0f), 80f));
						}
						else
						{
							GameStatus.printErrorInfoBullet(GameStatus.errorMsgType.notEnoughCoin);
						}
					}
					else
					{
						GameStatus.printErrorInfoBullet(GameStatus.errorMsgType.recordMaxCountMax);
					}
				}
				else
				{
					// Any other click only writes to the log.
					MonoBehaviour.print("none");
				}
			}
			break;
		// The back button returns to previousSceneState only when that is vCoinShop or
		// expandRecMaxCount; with any other value the click does nothing.
		case GameStatus.sceneState.holyBookList:
			if (Input.GetMouseButtonUp(0))
			{
				if (Input.mousePosition.y < 79f)
				{
					if (Input.mousePosition.x >= 154f && Input.mousePosition.x <= 375f)
					{
						if (GameStatus.previousSceneState == GameStatus.sceneState.vCoinShop)
						{
							GameStatus.currentSceneState = GameStatus.sceneState.vCoinShop;
						}
						else if (GameStatus.previousSceneState == GameStatus.sceneState.expandRecMaxCount)
						{
							GameStatus.currentSceneState = GameStatus.sceneState.expandRecMaxCount;
						}
					}
				}
				else
				{
					// Book i's row spans from 720 - i*80 - 46 to 720 - i*80 + 10; for example,
					// book 1 is 594..650 and book 2 is 514..570. Reading starts at step 1 with the
					// first page's pageCD as the wait.
					for (int i = 1; i <= GameBookBank.holyBookList.Count; i++)
					{
						if (Input.mousePosition.y > 720 - i * 80 - 46 && Input.mousePosition.y < 720 - i * 80 + 10)
						{
							GameStatus.currentHolyAdvertisementId = i;
							GameStatus.currentHolyAdvertisementStep = 1;
							GameStatus.currentHolyBookCD = GameBookBank.holyBookList[GameStatus.currentHolyAdvertisementId - 1].pageList[0].pageCD;
							GameStatus.currentSceneState = GameStatus.sceneState.holyBookReading;
						}
					}
				}
			}
			break;
		// The page wait counts down by frame time and can overshoot below zero for one frame,
		// after which it is clamped to 0.
		case GameStatus.sceneState.holyBookReading:
			if (GameStatus.currentHolyBookCD < 0f)
			{
				GameStatus.currentHolyBookCD = 0f;
			}
			else if (GameStatus.currentHolyBookCD > 0f)
			{
				GameStatus.currentHolyBookCD -= Time.deltaTime;
			}
			// A click advances only once the wait is under 0.01 seconds.
			if (Input.GetMouseButtonUp(0) && GameStatus.currentHolyBookCD < 0.01f)
			{
				// currentHolyAdvertisementStep is a 1-based page number. If more pages remain, it
				// advances and takes the new page's pageCD (index step - 1).
				if (GameStatus.currentHolyAdvertisementStep < GameBookBank.holyBookList[GameStatus.currentHolyAdvertisementId - 1].pageList.Count)
				{
					GameStatus.currentHolyAdvertisementStep++;
					GameStatus.currentHolyBookCD = GameBookBank.holyBookList[GameStatus.currentHolyAdvertisementId - 1].pageList[GameStatus.currentHolyAdvertisementStep - 1].pageCD;
				}
				else
				{
					// Finishing the last page compares today's local date as yyyyMMdd with the
					// date stored for this book. The coin prize is paid only on the first finish
					// of each calendar day, the date is stored and saved, and both cases return to
					// the list.
					if (DateTime.Now.ToString("yyyyMMdd") != GameBookBank.previousWatchDate[GameStatus.currentHolyAdvertisementId - 1])
					{
						GameBookBank.previousWatchDate[GameStatus.currentHolyAdvertisementId - 1] = DateTime.Now.ToString("yyyyMMdd");
						GameStatus.addCoinNum(GameBookBank.holyBookList[GameStatus.currentHolyAdvertisementId - 1].coinPrize);
						GameStatus.saveHolyBookWatchState();
						GameStatus.playSound(1);
						GameStatus.textBulletList.Add(new TextBullet("本日成功阅读完了笔记，获得了代币奖励 = " + GameBookBank.holyBookList[GameStatus.currentHolyAdvertisementId - 1].coinPrize, GameStatus.getBulletTextRect(22), new Color(0f, 0f, 0f), 80f));
					}
					GameStatus.currentSceneState = GameStatus.sceneState.holyBookList;
				}
			}
			break;
		// The press, hold and release phases are chained with else-if. The GetMouseButtonDown test
		// must come first, because GetMouseButton is also true on the press frame. Arming the
		// hold-to-delete is skipped for shop previews.
		case GameStatus.sceneState.recordChoosed:
			if (Input.GetMouseButtonDown(0))
			{
				if (GameStatus.previousSceneState != GameStatus.sceneState.vCoinShop)
				{
					GameStatus.isClearRecordPressDown = true;
				}
			}
			else if (Input.GetMouseButton(0) && GameStatus.isClearRecordPressDown)
			{
				// Holding inside the strip y 50..110 adds frame time, and 3 seconds deletes the
				// record. Sliding out of the strip pauses the count without resetting it; only a
				// release resets it.
				if (Input.mousePosition.x >= 30f && Input.mousePosition.x <= 540f && Input.mousePosition.y >= 50f && Input.mousePosition.y < 110f)
				{
					GameStatus.clearRecordCD += Time.deltaTime;
					if (GameStatus.clearRecordCD >= 3f)
					{
						GameStatus.clearRecordCD = 0f;
						GameStatus.isClearRecordPressDown = false;
						// Removes the record at the 1-based currentRecordPlayingId, lowers
						// trueCount, returns to page 1 of the list and saves the bank.
						GameRecordBank.trueCount--;
						GameRecordBank.recList.RemoveAt(GameStatus.currentRecordPlayingId - 1);
						GameStatus.currentRecordListPage = 1;
						GameStatus.preLoadBriefInList();
						GameStatus.currentSceneState = GameStatus.sceneState.recordList;
						GameStatus.saveRecordBank();
						GameStatus.playSound(2);
						GameStatus.textBulletList.Add(new TextBullet("当前录像已删除……", GameStatus.getBulletTextRect(11), new Color(0f, 0f, 0f), 80f));
					}
				}
			}
			else if (Input.GetMouseButtonUp(0))
			{
				// The release clears the hold timer and the armed flag first. The buttons are back
				// (y 110..170, x 50..270) and play (y 230..290, x 50..190).
				GameStatus.clearRecordCD = 0f;
				GameStatus.isClearRecordPressDown = false;
				if (Input.mousePosition.y > 50f && Input.mousePosition.y < 290f && ((Input.mousePosition.y >= 110f && Input.mousePosition.y < 170f) || (Input.mousePosition.y >= 230f && Input.mousePosition.y < 290f)))
				{
					if (Input.mousePosition.y >= 110f && Input.mousePosition.y < 170f)
					{
						if (Input.mousePosition.x >= 50f && Input.mousePosition.x < 270f)
						{
							// A shop preview undoes the temporary append made in vCoinShop without
							// saving. A library record saves the bank and returns to the list at
							// page 1.
							if (GameStatus.previousSceneState == GameStatus.sceneState.vCoinShop)
							{
								GameRecordBank.trueCount--;
								GameRecordBank.recList.RemoveAt(GameStatus.currentRecordPlayingId - 1);
								GameStatus.currentSceneState = GameStatus.sceneState.vCoinShop;
							}
							else
							{
								GameStatus.currentRecordListPage = 1;
								GameStatus.saveRecordBank();
								GameStatus.preLoadBriefInList();
								GameStatus.currentSceneState = GameStatus.sceneState.recordList;
							}
						}
					}
					if (Input.mousePosition.y >= 230f && Input.mousePosition.y < 290f)
					{
						if (Input.mousePosition.x >= 50f && Input.mousePosition.x < 190f)
						{
							// Replays load the record's stage XML into stage slot index 21 (stage
							// 22) and restart the think time, the weather cycle and the record
							// step at their initial values. isInRecordPlayingMode makes later
							// night frames run recordPlayingLogic instead of reading input.
							GameStatus.isInRecordPlayingMode = true;
							GameStatus.currentStage = 22;
							MapBank.myMap.stageList[21].loadFromXml(GameRecordBank.recList[GameStatus.currentRecordPlayingId - 1].rule.StageInfoXML);
							GameStatus.currentThinkTime = 0f;
							GameStatus.currentWeatherCircleId = 1;
							this.resetStage(true);
							GameStatus.currentRecordStepId = 1;
							this.checkEvent();
						}
					}
				}
			}
			break;
		// The band y 112..176 opens an external page in the system browser; a click anywhere else
		// returns to the library.
		case GameStatus.sceneState.authorInfo:
			if (Input.GetMouseButtonUp(0))
			{
				if (Input.mousePosition.y > 112f && Input.mousePosition.y < 176f)
				{
					Application.OpenURL("https://community.example/join");
				}
				else
				{
					GameStatus.currentSceneState = GameStatus.sceneState.libraryList;
				}
			}
			break;
		// Any click returns to the library.
		case GameStatus.sceneState.versionInfo:
			if (Input.GetMouseButtonUp(0))
			{
				GameStatus.currentSceneState = GameStatus.sceneState.libraryList;
			}
			break;
		// Each click advances one preparation page while currentStagePrePage <= preparePageCount.
		// Once it passes that count, the next frame starts the stage without a click. For example,
		// with 2 pages starting at page 1, two clicks reach page 3 and the stage starts.
		case GameStatus.sceneState.stagePrepare:
			if (GameStatus.currentStagePrePage <= MapBank.myMap.stageList[GameStatus.currentStage - 1].preparePageCount)
			{
				if (Input.GetMouseButtonUp(0))
				{
					GameStatus.currentStagePrePage++;
				}
			}
			else
			{
				// Unless a replay is running, a new GameRecord for this run is appended, built
				// from the stageName row for currentStage and the player's name. It gets one
				// GameRecordDay, which night logging addresses as
				// recDayList[GameStatus.currentDay].
				GameStatus.currentWeatherCircleId = 1;
				this.resetStage(true);
				if (!GameStatus.isInRecordPlayingMode)
				{
					GameRecordBank.recList.Add(new GameRecord(GameStatus.stageName[GameStatus.currentStage - 1, 1] + "流程", GameStatus.slotStatus.playerName, "主线关卡" + GameStatus.stageName[GameStatus.currentStage - 1, 0], 0));
					GameRecordBank.recList[GameRecordBank.recList.Count - 1].recDayList.Add(new GameRecordDay());
				}
				this.checkEvent();
			}
			break;
		// A click only sets replay mode; this branch leaves the state unchanged.
		case GameStatus.sceneState.recordPrepare:
			if (Input.GetMouseButtonUp(0))
			{
				GameStatus.isInRecordPlayingMode = true;
			}
			break;
		// The back button (x 174..366, y 12..108) returns to the pause screen or the library,
		// depending on isFastDictListWay.
		case GameStatus.sceneState.dictionaryList:
			if (Input.GetMouseButtonUp(0))
			{
				if (Input.mousePosition.x >= 174f && Input.mousePosition.x <= 366f && Input.mousePosition.y >= 12f && Input.mousePosition.y <= 108f)
				{
					if (GameStatus.isFastDictListWay)
					{
						GameStatus.currentSceneState = GameStatus.sceneState.pause;
					}
					else
					{
						GameStatus.currentSceneState = GameStatus.sceneState.libraryList;
					}
				}
				else
				{
					// Sixteen entries in 2 columns by 8 rows. Column (j - 1) % 2 is centred at x
					// 140 or 396 and is 256 wide; row ceil(j/2) - 1 is centred at y 768 - row*80
					// and is 64 tall. For example, j = 5 is column 0, row 2, so x 12..268 and y
					// 576..640.
					for (int j = 1; j <= 16; j++)
					{
						if (Input.mousePosition.x >= 140 + (j - 1) % 2 * 256 - 128 && Input.mousePosition.x <= 140 + (j - 1) % 2 * 256 + 128 && Input.mousePosition.y >= 768 - (Mathf.CeilToInt(j * 0.5f) - 1) * 80 - 32 && Input.mousePosition.y <= 768 - (Mathf.CeilToInt(j * 0.5f) - 1) * 80 + 32)
						{
							GameStatus.currentDictId = j;
							GameStatus.isFastDictWay = false;
							GameStatus.currentSceneState = GameStatus.sceneState.dictionaryText;
							GameStatus.hSliderScale = 1f;
						}
					}
				}
			}
			break;
		// Entries opened from the night top bar or from checkEnemy set isFastDictWay, so back
		// returns to night; otherwise it returns to the list.
		case GameStatus.sceneState.dictionaryText:
			if (Input.GetMouseButtonUp(0) && Input.mousePosition.x >= 174f && Input.mousePosition.x <= 366f && Input.mousePosition.y >= 12f && Input.mousePosition.y <= 108f)
			{
				if (GameStatus.isFastDictWay)
				{
					GameStatus.currentSceneState = GameStatus.sceneState.night;
				}
				else
				{
					GameStatus.currentSceneState = GameStatus.sceneState.dictionaryList;
				}
			}
			break;
		// Both settings states share settingLogic; they differ only in the state that opened them.
		case GameStatus.sceneState.setting:
			this.settingLogic();
			break;
		case GameStatus.sceneState.settingInNight:
			this.settingLogic();
			break;
		// Acts only once cameraTransId is back at 0. The night's next-day button sets it to 1, so
		// this branch waits for the camera transition to finish before switching to day.
		case GameStatus.sceneState.nightToDay:
			if (this.cameraTransId == 0)
			{
				GameStatus.currentSceneState = GameStatus.sceneState.day;
				// Weather 4 spawns 100 type-1 effect bullets and weather 5 spawns 200. Weather 6
				// spawns 100 type-2 bullets with sizes 16..47, since the integer Random.Range
				// excludes its maximum. Positions are random integers in [0, stdWidth) by [0,
				// stdHeight).
				if (GameStatus.currentWeather == 4)
				{
					for (int k = 1; k <= 100; k++)
					{
						GameStatus.weatherBulletList.Add(new WeatherEffectBullet(1, new Rect(UnityEngine.Random.Range(0, TMConst.stdWidth), UnityEngine.Random.Range(0, TMConst.stdHeight), 10f, 10f), 0.2f, 200f));
					}
				}
				else if (GameStatus.currentWeather == 5)
				{
					for (int l = 1; l <= 200; l++)
					{
						GameStatus.weatherBulletList.Add(new WeatherEffectBullet(1, new Rect(UnityEngine.Random.Range(0, TMConst.stdWidth), UnityEngine.Random.Range(0, TMConst.stdHeight), 10f, 10f), 0.2f, 200f));
					}
				}
				else if (GameStatus.currentWeather == 6)
				{
					for (int m = 1; m <= 100; m++)
					{
						int size = UnityEngine.Random.Range(16, 48);
						GameStatus.weatherBulletList.Add(new WeatherEffectBullet(2, new Rect(UnityEngine.Random.Range(0, TMConst.stdWidth), UnityEngine.Random.Range(0, TMConst.stdHeight), size, size), 0f, 40f));
					}
				}
				// Moves the background pictures for weather 1, 2, 3 (two pictures) and 5 into
				// place; other weathers move none. dayStartTime records when the day began.
				if (GameStatus.currentWeather == 1)
				{
					this.weatherBackPic[0].transform.localPosition = new Vector3(-6.82f, 2f);
				}
				else if (GameStatus.currentWeather == 2)
				{
					this.weatherBackPic[1].transform.localPosition = new Vector3(-5.54f, 2f);
				}
				else if (GameStatus.currentWeather == 3)
				{
					this.weatherBackPic[2].transform.localPosition = new Vector3(-6.9f, 2f);
					this.weatherBackPic[3].transform.localPosition = new Vector3(-10.9f, 9.5f);
				}
				else if (GameStatus.currentWeather == 5)
				{
					this.weatherBackPic[4].transform.localPosition = new Vector3(0f, 0f);
				}
				this.dayStartTime = Time.time;
			}
			break;
		// After the camera settles, the next day's weather is generated and all six backgrounds
		// are parked at x = -15, the same spot finalConclusion uses. This branch does not change
		// the state, so it repeats each frame while the state holds.
		case GameStatus.sceneState.dayToNight:
			if (this.cameraTransId == 0)
			{
				this.generateNextDayWeather();
				for (int n = 0; n < 6; n++)
				{
					this.weatherBackPic[n].transform.localPosition = new Vector3(-15f, 0f);
				}
			}
			break;
		// Set on every day frame: the day sprite is opaque, the night sprite is fully transparent,
		// and energy moves.
		case GameStatus.sceneState.day:
			GameStatus.isNight = false;
			this.day.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
			this.night.GetComponent<SpriteRenderer>().color = new Color(0f, 0f, 0f, 0f);
			this.moveEnergy();
			// The day ends when each resource count equals the sum of its column over the five
			// flow rows. For example, if column 0 of rows 0..4 holds 2, 0, 3, 0 and 1, then
			// resourcesComplete[0] must be 6. totalCalc is then called.
			if (GameStatus.resourcesComplete[0] == GameStatus.resourcesOfTheFlow[0, 0] + GameStatus.resourcesOfTheFlow[1, 0] + GameStatus.resourcesOfTheFlow[2, 0] + GameStatus.resourcesOfTheFlow[3, 0] + GameStatus.resourcesOfTheFlow[4, 0] && GameStatus.resourcesComplete[1] == GameStatus.resourcesOfTheFlow[0, 1] + GameStatus.resourcesOfTheFlow[1, 1] + GameStatus.resourcesOfTheFlow[2, 1] + GameStatus.resourcesOfTheFlow[3, 1] + GameStatus.resourcesOfTheFlow[4, 1])
			{
				this.totalCalc();
			}
			break;
		// Both long-press timers are set back to a full second on every night frame, so a later
		// hold in nightChoosing or toAttackEnemy starts from a fresh second.
		case GameStatus.sceneState.night:
			this.choosePadPressDownCD = 1f;
			this.skillPressDownCD = 1f;
			GameStatus.isNight = true;
			this.night.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
			this.day.GetComponent<SpriteRenderer>().color = new Color(0f, 0f, 0f, 0f);
			// During a replay, recordPlayingLogic drives the night and player input is ignored.
			if (GameStatus.isInRecordPlayingMode)
			{
				this.recordPlayingLogic();
			}
			else if (Input.GetMouseButton(0))
			{
				// Holding on the board area for more than 0.5 seconds counts as a long press.
				// longPushJustUsed then makes the next release skip all click handling.
				if (Input.mousePosition.x >= 30f && Input.mousePosition.x <= 510f && Input.mousePosition.y >= 0f && Input.mousePosition.y <= 894f)
				{
					GameStatus.nightPushDownCD += Time.deltaTime;
					if (GameStatus.nightPushDownCD > 0.5f)
					{
						GameStatus.longPushJustUsed = true;
						GameStatus.isPushDownInNight = true;
					}
				}
			}
			else if (Input.GetMouseButtonUp(0))
			{
				// A release clears the press state. If a long press, including one set by
				// nightChoosing's held sigil placement, has just been used, this release is
				// swallowed.
				GameStatus.isPushDownInNight = false;
				GameStatus.nightPushDownCD = 0f;
				if (GameStatus.longPushJustUsed)
				{
					GameStatus.longPushJustUsed = false;
				}
				else
				{
					if (Input.mousePosition.y >= 899f && Input.mousePosition.y <= 943f)
					{
						if (Input.mousePosition.x >= 245f && Input.mousePosition.x <= 320f)
						{
							// Next day logs a nextDay step with the current think time into the
							// last record's day entry for currentDay, then starts the day flow and
							// the camera transition. This needs a record in recList with a
							// recDayList entry at currentDay.
							GameRecordBank.recList[GameRecordBank.recList.Count - 1].recDayList[GameStatus.currentDay].recordStepList.Add(new GameRecordStep(GameStatus.currentThinkTime, GameRecordStep.actionType.nextDay, GameRecordBank.recList[GameRecordBank.recList.Count - 1].authorName + "开始了下一天"));
							this.dayFlowInit();
							this.cameraTransId = 1;
							this.CD = 1f;
							GameStatus.currentSceneState = GameStatus.sceneState.nightToDay;
						}
						else if (Input.mousePosition.x >= 35f && Input.mousePosition.x <= 83f)
						{
							GameStatus.playSound(1);
							GameStatus.currentSceneState = GameStatus.sceneState.pause;
						}
						else if (Input.mousePosition.x >= 92f && Input.mousePosition.x <= 238f)
						{
							// These quick links open dictionary entries 3 and 1 with isFastDictWay
							// set, so their back button returns to night.
							GameStatus.isFastDictWay = true;
							GameStatus.currentDictId = 3;
							GameStatus.currentSceneState = GameStatus.sceneState.dictionaryText;
						}
						else if (Input.mousePosition.x >= 331f && Input.mousePosition.x <= 507f)
						{
							GameStatus.isFastDictWay = true;
							GameStatus.currentDictId = 1;
							GameStatus.currentSceneState = GameStatus.sceneState.dictionaryText;
						}
					}
					// There is no else after the top-bar test, so a top-bar click is also checked
					// against the grid. Column i covers placingStartXPt + (i -
					// 1)*placingCellLength to placingStartXPt + i*placingCellLength, and the break
					// gives a shared edge to the lower column.
					for (int i = 1; i <= 5; i++)
					{
						if (Input.mousePosition.x >= TMConst.placingStartXPt + (i - 1) * TMConst.placingCellLength && Input.mousePosition.x <= TMConst.placingStartXPt + i * TMConst.placingCellLength)
						{
							col = i;
							break;
						}
					}
					for (int j = 1; j <= 9; j++)
					{
						if (Input.mousePosition.y >= TMConst.placingStartYPt + (j - 1) * TMConst.placingCellLength && Input.mousePosition.y <= TMConst.placingStartYPt + j * TMConst.placingCellLength)
						{
							// Grid rows count downward from the top: j counts cells upward from
							// placingStartYPt and row = 10 - j. The lowest cell (j = 1) is row 9,
							// and a click 2.5 cells above the start (j = 3) is row 7.
							row = 10 - j;
							break;
						}
					}
					if (row >= 1 && col >= 1 && row <= 9 && col <= 5)
					{
						GameStatus.currentRow = row;
						GameStatus.currentCol = col;
						// Places the choose pad that nightChoosing hit-tests against. Rows 1..6
						// use 4.8 - 0.96*(row + 1) - 1.44, giving 1.44 for row 1 down to -3.36 for
						// row 6. Rows 7..9 use row - 3, giving -0.48 for row 7 and -2.4 for row 9.
						if (row <= 6)
						{
							this.choosePad.transform.localPosition = new Vector3(0f, 4.8f - 0.96f * (row + 1) - 1.44f);
						}
						else
						{
							this.choosePad.transform.localPosition = new Vector3(0f, 4.8f - 0.96f * (row - 3) - 1.44f);
						}
						// The highlighted cell id runs 1..45 row by row; for example, row 2,
						// column 3 gives 8.
						GameStatus.isToShowShineCellPositionId = (row - 1) * 5 + col;
						// Values up to purify mean an empty cell or a sigil and open the choose
						// pad; larger values are enemy blocks. For those, the blockList index is
						// found by matching Uid, and the first match wins. If nothing matches,
						// currentChoiceBlockId keeps its earlier value.
						if (GameStatus.hasBlock[row - 1, col - 1] <= (int)BlockInfo.blockType.purify)
						{
							GameStatus.currentSceneState = GameStatus.sceneState.nightChoosing;
						}
						else
						{
							for (int k = 1; k <= GameStatus.blockList.Count; k++)
							{
								if (GameStatus.blockList[k - 1].Uid == GameStatus.blockUid[GameStatus.currentRow - 1, GameStatus.currentCol - 1])
								{
									GameStatus.currentChoiceBlockId = k;
									break;
								}
							}
							GameStatus.currentSceneState = GameStatus.sceneState.checkEnemy;
						}
					}
				}
			}
			break;
		// Three panels share y 84..276, and the handled flag lets only the first matching panel
		// act. The middle attack panel acts only if the block has not been attacked yet; otherwise
		// the click falls through to the final close.
		case GameStatus.sceneState.checkEnemy:
			if (Input.GetMouseButtonUp(0))
			{
				bool handled = false;
				if (Input.mousePosition.x > 193f && Input.mousePosition.x < 347f && Input.mousePosition.y > 84f && Input.mousePosition.y < 276f && !GameStatus.blockList[GameStatus.currentChoiceBlockId - 1].HasBeenAttacked)
				{
					GameStatus.checkSkillLevel();
					GameStatus.currentSceneState = GameStatus.sceneState.toAttackEnemy;
					handled = true;
				}
				if (!handled && Input.mousePosition.x > 13f && Input.mousePosition.x < 167f && Input.mousePosition.y > 84f && Input.mousePosition.y < 276f)
				{
					GameStatus.isToHideShineCell = true;
					handled = true;
					// From stage 5 on, the left panel opens the enemy info list; before that it
					// just closes to night.
					if (GameStatus.currentStage >= 5)
					{
						GameStatus.playSound(1);
						GameStatus.startEnemyInfoList();
					}
					else
					{
						GameStatus.currentSceneState = GameStatus.sceneState.night;
					}
				}
				if (!handled && Input.mousePosition.x > 373f && Input.mousePosition.x < 527f && Input.mousePosition.y > 84f && Input.mousePosition.y < 276f)
				{
					GameStatus.isToHideShineCell = true;
					handled = true;
					if (GameStatus.currentStage >= 5)
					{
						GameStatus.playSound(1);
						GameStatus.isFastDictWay = true;
						// The dictionary entry is picked by the block's type, and hSliderScale
						// starts at the block's Level. A type not listed in the switch leaves
						// currentDictId as it was.
						GameStatus.hSliderScale = GameStatus.blockList[GameStatus.currentChoiceBlockId - 1].Level;
						switch (GameStatus.blockList[GameStatus.currentChoiceBlockId - 1].Type)
						{
						case BlockInfo.blockType.wind:
							GameStatus.currentDictId = 10;
							break;
						case BlockInfo.blockType.earth:
							GameStatus.currentDictId = 11;
							break;
						case BlockInfo.blockType.rock:
							GameStatus.currentDictId = 12;
							break;
						case BlockInfo.blockType.fire:
							GameStatus.currentDictId = 13;
							break;
						case BlockInfo.blockType.water:
							GameStatus.currentDictId = 13;
							break;
						case BlockInfo.blockType.holy:
							GameStatus.currentDictId = 14;
							break;
						case BlockInfo.blockType.dark:
							GameStatus.currentDictId = 15;
							break;
						case BlockInfo.blockType.friend:
							GameStatus.currentDictId = 16;
							break;
						}
						GameStatus.currentSceneState = GameStatus.sceneState.dictionaryText;
					}
					else
					{
						GameStatus.currentSceneState = GameStatus.sceneState.night;
					}
				}
				if (!handled)
				{
					GameStatus.isToHideShineCell = true;
					GameStatus.currentSceneState = GameStatus.sceneState.night;
				}
			}
			break;
		// Five skill rows, each 96 pixels tall within x 62..478, from skill 1 at y 576..672 down
		// to skill 5 at 192..288. A right-click or two or more touches on a row opens order
		// setting for that skill.
		case GameStatus.sceneState.toAttackEnemy:
			if (Input.GetMouseButtonDown(1) || Input.touchCount >= 2)
			{
				bool handled = false;
				if (!handled && Input.mousePosition.x > 62f && Input.mousePosition.x < 478f && Input.mousePosition.y > 576f && Input.mousePosition.y < 672f)
				{
					handled = true;
					this.startSetSkillOrder(1);
				}
				if (!handled && Input.mousePosition.x > 62f && Input.mousePosition.x < 478f && Input.mousePosition.y > 480f && Input.mousePosition.y < 576f)
				{
					handled = true;
					this.startSetSkillOrder(2);
				}
				if (!handled && Input.mousePosition.x > 62f && Input.mousePosition.x < 478f && Input.mousePosition.y > 384f && Input.mousePosition.y < 480f)
				{
					handled = true;
					this.startSetSkillOrder(3);
				}
				if (!handled && Input.mousePosition.x > 62f && Input.mousePosition.x < 478f && Input.mousePosition.y > 288f && Input.mousePosition.y < 384f)
				{
					handled = true;
					this.startSetSkillOrder(4);
				}
				if (!handled && Input.mousePosition.x > 62f && Input.mousePosition.x < 478f && Input.mousePosition.y > 192f && Input.mousePosition.y < 288f)
				{
					handled = true;
					this.startSetSkillOrder(5);
				}
			}
			else if (Input.GetMouseButton(0))
			{
				// Holding on a row counts skillPressDownCD down from 1 second, and each full
				// second fires tryPlayerSkillInGroup(row, 2) and restarts the count. The timer is
				// shared across rows, so sliding to another row keeps the time already held, and
				// moving off every row resets it.
				bool handled = false;
				if (!handled && Input.mousePosition.x > 62f && Input.mousePosition.x < 478f && Input.mousePosition.y > 576f && Input.mousePosition.y < 672f)
				{
					this.skillPressDownCD -= Time.deltaTime;
					if (this.skillPressDownCD <= 0f)
					{
						this.skillPressDownCD = 1f;
						GameStatus.tryPlayerSkillInGroup(1, 2);
					}
					handled = true;
				}
				if (!handled && Input.mousePosition.x > 62f && Input.mousePosition.x < 478f && Input.mousePosition.y > 480f && Input.mousePosition.y < 576f)
				{
					this.skillPressDownCD -= Time.deltaTime;
					if (this.skillPressDownCD <= 0f)
					{
						this.skillPressDownCD = 1f;
						GameStatus.tryPlayerSkillInGroup(2, 2);
					}
					handled = true;
				}
				if (!handled && Input.mousePosition.x > 62f && Input.mousePosition.x < 478f && Input.mousePosition.y > 384f && Input.mousePosition.y < 480f)
				{
					this.skillPressDownCD -= Time.deltaTime;
					if (this.skillPressDownCD <= 0f)
					{
						this.skillPressDownCD = 1f;
						GameStatus.tryPlayerSkillInGroup(3, 2);
					}
					handled = true;
				}
				if (!handled && Input.mousePosition.x > 62f && Input.mousePosition.x < 478f && Input.mousePosition.y > 288f && Input.mousePosition.y < 384f)
				{
					this.skillPressDownCD -= Time.deltaTime;
					if (this.skillPressDownCD <= 0f)
					{
						this.skillPressDownCD = 1f;
						GameStatus.tryPlayerSkillInGroup(4, 2);
					}
					handled = true;
				}
				if (!handled && Input.mousePosition.x > 62f && Input.mousePosition.x < 478f && Input.mousePosition.y > 192f && Input.mousePosition.y < 288f)
				{
					this.skillPressDownCD -= Time.deltaTime;
					if (this.skillPressDownCD <= 0f)
					{
						this.skillPressDownCD = 1f;
						GameStatus.tryPlayerSkillInGroup(5, 2);
					}
					handled = true;
				}
				if (!handled)
				{
					this.skillPressDownCD = 1f;
				}
			}
			else if (Input.GetMouseButtonUp(0))
			{
				// A release resets the hold timer and fires the row's single use. A release off
				// every row goes back to checkEnemy.
				this.skillPressDownCD = 1f;
				bool handled = false;
				if (!handled && Input.mousePosition.x > 62f && Input.mousePosition.x < 478f && Input.mousePosition.y > 576f && Input.mousePosition.y < 672f)
				{
					handled = true;
					GameStatus.tryPlayerSkillSingle(1);
				}
				if (!handled && Input.mousePosition.x > 62f && Input.mousePosition.x < 478f && Input.mousePosition.y > 480f && Input.mousePosition.y < 576f)
				{
					handled = true;
					GameStatus.tryPlayerSkillSingle(2);
				}
				if (!handled && Input.mousePosition.x > 62f && Input.mousePosition.x < 478f && Input.mousePosition.y > 384f && Input.mousePosition.y < 480f)
				{
					handled = true;
					GameStatus.tryPlayerSkillSingle(3);
				}
				if (!handled && Input.mousePosition.x > 62f && Input.mousePosition.x < 478f && Input.mousePosition.y > 288f && Input.mousePosition.y < 384f)
				{
					handled = true;
					GameStatus.tryPlayerSkillSingle(4);
				}
				if (!handled && Input.mousePosition.x > 62f && Input.mousePosition.x < 478f && Input.mousePosition.y > 192f && Input.mousePosition.y < 288f)
				{
					handled = true;
					GameStatus.tryPlayerSkillSingle(5);
				}
				if (!handled)
				{
					GameStatus.currentSceneState = GameStatus.sceneState.checkEnemy;
				}
			}
			break;
		// Pressing in the top bar left of x 310 switches to automatic ordering and raises
		// orderSettingChanged. The release of that same click is then taken by the refresh branch
		// below instead of being handled as a click.
		case GameStatus.sceneState.setSkillOrder:
			if (Input.GetMouseButtonDown(0))
			{
				if (Input.mousePosition.y > 864f && Input.mousePosition.x < 310f)
				{
					GameStatus.isManualOrder = false;
					GameStatus.orderSettingChanged = true;
				}
			}
			if (Input.GetMouseButtonUp(0))
			{
				// A release right after a long press is swallowed, like in night.
				if (GameStatus.longPushJustUsed)
				{
					GameStatus.longPushJustUsed = false;
				}
				else if (GameStatus.orderSettingChanged)
				{
					GameStatus.refreshSkillOrderList();
					GameStatus.orderSettingChanged = false;
				}
				else if (Input.mousePosition.y <= 864f)
				{
					// Same grid hit test as in night, giving row 1 at the top.
					for (int j = 1; j <= 5; j++)
					{
						if (Input.mousePosition.x >= TMConst.placingStartXPt + (j - 1) * TMConst.placingCellLength && Input.mousePosition.x <= TMConst.placingStartXPt + j * TMConst.placingCellLength)
						{
							col = j;
							break;
						}
					}
					for (int k = 1; k <= 9; k++)
					{
						if (Input.mousePosition.y >= TMConst.placingStartYPt + (k - 1) * TMConst.placingCellLength && Input.mousePosition.y <= TMConst.placingStartYPt + k * TMConst.placingCellLength)
						{
							row = 10 - k;
							break;
						}
					}
					if (row >= 1 && col >= 1 && row <= 9 && col <= 5)
					{
						GameStatus.currentRow = row;
						GameStatus.currentCol = col;
						// Only enemy cells toggle. OrderValue 0 means the block is not queued. A
						// new entry gets OrderValue = queue length + 1, so the values are 1-based
						// positions: with two queued, the third gets 3. Otherwise
						// removeFromOrderList(false) takes the block out. Any toggle switches to
						// manual ordering.
						if (GameStatus.hasBlock[row - 1, col - 1] > (int)BlockInfo.blockType.purify)
						{
							if (GameStatus.blockList[GameStatus.getBlockId(row, col) - 1].OrderValue == 0)
							{
								GameStatus.blockList[GameStatus.getBlockId(row, col) - 1].OrderValue = GameStatus.orderBlockIdList.Count + 1;
								GameStatus.orderBlockIdList.Add(GameStatus.blockUid[row - 1, col - 1]);
							}
							else
							{
								GameStatus.blockList[GameStatus.getBlockId(row, col) - 1].removeFromOrderList(false);
							}
							GameStatus.isManualOrder = true;
						}
					}
				}
				else
				{
					// Top-bar buttons: x 310..379 empties the queue and zeroes every block's
					// OrderValue, x 380..449 cancels back to night, and x >= 450 confirms.
					if (Input.mousePosition.x >= 310f && Input.mousePosition.x <= 379f)
					{
						GameStatus.orderBlockIdList.Clear();
						for (int l = 1; l <= GameStatus.blockList.Count; l++)
						{
							GameStatus.blockList[l - 1].OrderValue = 0;
						}
					}
					else if (Input.mousePosition.x >= 380f && Input.mousePosition.x <= 449f)
					{
						MonoBehaviour.print("cancel");
						GameStatus.showOrderList();
						GameStatus.currentSceneState = GameStatus.sceneState.night;
						GameStatus.isToHideShineCell = true;
					}
					else if (Input.mousePosition.x >= 450f)
					{
						// Confirming needs at least one queued target.
						if (GameStatus.orderBlockIdList.Count == 0)
						{
							GameStatus.printErrorInfoBullet(GameStatus.errorMsgType.atLeastOneObject);
						}
						else
						{
							// Builds the log text. Manual ordering gets a fixed phrase. Automatic
							// ordering adds the enemy filter only when there is more than one
							// enemy type: slider value 0 means all types, and k selects
							// enemyTypeList[k - 1], whose value minus 1 indexes blockName.
							// Attribute 0..3 then picks the criterion. For attributes 0 and 1 the
							// direction slider picks ascending or descending wording; for 2 and 3
							// it picks forward or reverse wording.
							string str = string.Empty;
							if (GameStatus.isManualOrder)
							{
								str += "以手动排序发动了攻击";
							}
							else
							{
								str += "对全体";
								if (GameStatus.enemyTypeList.Count != 1)
								{
									if (Mathf.RoundToInt(GameStatus.hSliderOrderEnemy) != 0)
									{
										str += GameStatus.blockName[(int)GameStatus.enemyTypeList[Mathf.RoundToInt(GameStatus.hSliderOrderEnemy) - 1] - 1];
									}
								}
								int orderAttribute = Mathf.RoundToInt(GameStatus.hSliderOrderAttribute);
								switch (orderAttribute)
								{
								case 0:
									str += "按血量";
									break;
								case 1:
									str += "按血量%";
									break;
								case 2:
									str += "按分裂先后";
									break;
								case 3:
									str += "按技能先后";
									break;
								}
								if (Mathf.RoundToInt(GameStatus.hSliderOrderAttribute) < 2)
								{
									if (Mathf.RoundToInt(GameStatus.hSliderOrderType) == 0)
									{
										str += "升序";
									}
									else
									{
										str += "降序";
									}
								}
								else if (Mathf.RoundToInt(GameStatus.hSliderOrderType) == 0)
								{
									str += "正序";
								}
								else
								{
									str += "逆序";
								}
								str += "排序发动了攻击";
							}
							// The step is logged into the current record's current day before the
							// attack runs; group mode 1 is used here, while the held press in
							// toAttackEnemy uses 2.
							GameRecordBank.recList[GameRecordBank.recList.Count - 1].recDayList[GameStatus.currentDay].recordStepList.Add(new GameRecordStep(GameStatus.currentThinkTime, GameRecordStep.actionType.skillInOrder, GameRecordBank.recList[GameRecordBank.recList.Count - 1].authorName + str));
							GameStatus.tryPlayerSkillInGroup(GameStatus.currentSkillToOrder, 1);
						}
					}
				}
			}
			break;
		// Any click advances from the event intro to its options.
		case GameStatus.sceneState.mysteriousEventPrepare:
			if (Input.GetMouseButtonUp(0))
			{
				GameStatus.currentSceneState = GameStatus.sceneState.mysteriousEvent;
			}
			break;
		case GameStatus.sceneState.mysteriousEvent:
			// Options use the same five rows as the skills. Whatever the click hits, including no
			// option at all, the state returns to night and the slot is saved, so a miss dismisses
			// the event without a choice.
			if (Input.GetMouseButtonUp(0))
			{
				bool handled = false;
				if (!handled && Input.mousePosition.x > 62f && Input.mousePosition.x < 478f && Input.mousePosition.y > 576f && Input.mousePosition.y < 672f)
				{
					handled = true;
					GameStatus.tryMysteriousEvent(1);
				}
				if (!handled && Input.mousePosition.x > 62f && Input.mousePosition.x < 478f && Input.mousePosition.y > 480f && Input.mousePosition.y < 576f)
				{
					handled = true;
					GameStatus.tryMysteriousEvent(2);
				}
				if (!handled && Input.mousePosition.x > 62f && Input.mousePosition.x < 478f && Input.mousePosition.y > 384f && Input.mousePosition.y < 480f)
				{
					handled = true;
					GameStatus.tryMysteriousEvent(3);
				}
				if (!handled && Input.mousePosition.x > 62f && Input.mousePosition.x < 478f && Input.mousePosition.y > 288f && Input.mousePosition.y < 384f)
				{
					handled = true;
					GameStatus.tryMysteriousEvent(4);
				}
				if (!handled && Input.mousePosition.x > 62f && Input.mousePosition.x < 478f && Input.mousePosition.y > 192f && Input.mousePosition.y < 288f)
				{
					handled = true;
					GameStatus.tryMysteriousEvent(5);
				}
				GameStatus.currentSceneState = GameStatus.sceneState.night;
				GameStatus.saveCurrentGameSlotState();
			}
			break;
		// Pad hit boxes follow choosePad's local position scaled by 100 plus screenMiddle. With
		// top edge T = y*100 + middle.y + 144, the rows are [T-96, T], [T-192, T-96] and [T-288,
		// T-192]. Columns start at L = x*100 + middle.x - 240 and step by 96 up to L + 480. For
		// example, a value of 400 for y*100 + middle.y gives T = 544 and a middle row of 352..448.
		case GameStatus.sceneState.nightChoosing:
			if (Input.GetMouseButton(0))
			{
				bool handled = false;
				// Holding a sigil button for 1 second places several at once and marks a long
				// press. For attack, the count is floor(money / 27 / TreeMultiple) clamped to
				// 1..10: money 300 with multiple 1 gives 11, clamped to 10, and money 50 gives 1.
				if (!handled && Input.mousePosition.y > this.choosePad.transform.localPosition.y * 100f + this.screenMiddle.y + 144f - 192f && Input.mousePosition.y < this.choosePad.transform.localPosition.y * 100f + this.screenMiddle.y + 144f - 96f && Input.mousePosition.x > this.choosePad.transform.localPosition.x * 100f + this.screenMiddle.x - 240f + 96f && Input.mousePosition.x < this.choosePad.transform.localPosition.x * 100f + this.screenMiddle.x - 240f + 192f)
				{
					this.choosePadPressDownCD -= Time.deltaTime;
					if (this.choosePadPressDownCD <= 0f)
					{
						this.choosePadPressDownCD = 1f;
						GameStatus.longPushJustUsed = true;
						GameStatus.tryPutSigilMultiple(BlockInfo.blockType.attack, Mathf.Min(10, Mathf.Max(1, Mathf.FloorToInt(GameStatus.playerStatus.money / 27f / GameStatus.playerStatus.TreeMultiple))));
						GameStatus.exitSigilChoose();
					}
					handled = true;
				}
				if (!handled && Input.mousePosition.y > this.choosePad.transform.localPosition.y * 100f + this.screenMiddle.y + 144f - 192f && Input.mousePosition.y < this.choosePad.transform.localPosition.y * 100f + this.screenMiddle.y + 144f - 96f && Input.mousePosition.x > this.choosePad.transform.localPosition.x * 100f + this.screenMiddle.x - 240f + 192f && Input.mousePosition.x < this.choosePad.transform.localPosition.x * 100f + this.screenMiddle.x - 240f + 288f)
				{
					this.choosePadPressDownCD -= Time.deltaTime;
					if (this.choosePadPressDownCD <= 0f)
					{
						this.choosePadPressDownCD = 1f;
						GameStatus.longPushJustUsed = true;
						GameStatus.tryPutSigilMultiple(BlockInfo.blockType.suck, Mathf.Min(10, Mathf.Max(1, Mathf.FloorToInt(GameStatus.playerStatus.money / 27f / GameStatus.playerStatus.TreeMultiple))));
						GameStatus.exitSigilChoose();
					}
					handled = true;
				}
				if (!handled && Input.mousePosition.y > this.choosePad.transform.localPosition.y * 100f + this.screenMiddle.y + 144f - 192f && Input.mousePosition.y < this.choosePad.transform.localPosition.y * 100f + this.screenMiddle.y + 144f - 96f && Input.mousePosition.x > this.choosePad.transform.localPosition.x * 100f + this.screenMiddle.x - 240f + 288f && Input.mousePosition.x < this.choosePad.transform.localPosition.x * 100f + this.screenMiddle.x - 240f + 384f)
				{
					this.choosePadPressDownCD -= Time.deltaTime;
					if (this.choosePadPressDownCD <= 0f)
					{
						this.choosePadPressDownCD = 1f;
						GameStatus.longPushJustUsed = true;
						// A slow sigil is locked until levelProgress reaches sigilOpenStage[2].
						// Its count divides by 22 and is clamped to 1..5: money 300 gives 13,
						// clamped to 5, and money 50 gives 2. The timer still restarts when
						// locked, so the error repeats each second while held.
						if (GameStatus.slotStatus.levelProgress >= GameStatus.sigilOpenStage[2])
						{
							GameStatus.tryPutSigilMultiple(BlockInfo.blockType.slow, Mathf.Min(5, Mathf.Max(1, Mathf.FloorToInt(GameStatus.playerStatus.money / 22f / GameStatus.playerStatus.TreeMultiple))));
							GameStatus.exitSigilChoose();
						}
						else
						{
							GameStatus.printErrorInfoBullet(GameStatus.errorMsgType.sigilLocked3);
						}
					}
					handled = true;
				}
				if (!handled && Input.mousePosition.y > this.choosePad.transform.localPosition.y * 100f + this.screenMiddle.y + 144f - 288f && Input.mousePosition.y < this.choosePad.transform.localPosition.y * 100f + this.screenMiddle.y + 144f - 192f && Input.mousePosition.x > this.choosePad.transform.localPosition.x * 100f + this.screenMiddle.x - 240f + 96f && Input.mousePosition.x < this.choosePad.transform.localPosition.x * 100f + this.screenMiddle.x - 240f + 192f)
				{
					this.choosePadPressDownCD -= Time.deltaTime;
					if (this.choosePadPressDownCD <= 0f)
					{
						this.choosePadPressDownCD = 1f;
						GameStatus.longPushJustUsed = true;
						if (GameStatus.slotStatus.levelProgress >= GameStatus.sigilOpenStage[3])
						{
							GameStatus.tryPutSigilMultiple(BlockInfo.blockType.gravity, Mathf.Min(5, Mathf.Max(1, Mathf.FloorToInt(GameStatus.playerStatus.money / 22f / GameStatus.playerStatus.TreeMultiple))));
							GameStatus.exitSigilChoose();
						}
						else
						{
							GameStatus.printErrorInfoBullet(GameStatus.errorMsgType.sigilLocked4);
						}
					}
					handled = true;
				}
				if (!handled && Input.mousePosition.y > this.choosePad.transform.localPosition.y * 100f + this.screenMiddle.y + 144f - 288f && Input.mousePosition.y < this.choosePad.transform.localPosition.y * 100f + this.screenMiddle.y + 144f - 192f && Input.mousePosition.x > this.choosePad.transform.localPosition.x * 100f + this.screenMiddle.x - 240f + 192f && Input.mousePosition.x < this.choosePad.transform.localPosition.x * 100f + this.screenMiddle.x - 240f + 288f)
				{
					this.choosePadPressDownCD -= Time.deltaTime;
					if (this.choosePadPressDownCD <= 0f)
					{
						this.choosePadPressDownCD = 1f;
						GameStatus.longPushJustUsed = true;
						if (GameStatus.slotStatus.levelProgress >= GameStatus.sigilOpenStage[4])
						{
							// Purify divides by 16 and caps at 3, so even money 50 gives 3.
							GameStatus.tryPutSigilMultiple(BlockInfo.blockType.purify, Mathf.Min(3, Mathf.Max(1, Mathf.FloorToInt(GameStatus.playerStatus.money / 16f / GameStatus.playerStatus.TreeMultiple))));
							GameStatus.exitSigilChoose();
						}
						else
						{
							GameStatus.printErrorInfoBullet(GameStatus.errorMsgType.sigilLocked5);
						}
					}
					handled = true;
				}
				// A hold off every button resets the timer, so a long press must stay on one
				// button.
				if (!handled)
				{
					this.choosePadPressDownCD = 1f;
				}
			}
			else if (Input.GetMouseButtonUp(0))
			{
				// Release layout. Middle row from the left: reset sigil, attack, suck, slow,
				// hints. Bottom row from the left: load layout, gravity, purify, sell, save
				// layout. A tap places the slider's rounded hSliderBlockNum count.
				bool handled = false;
				if (!handled && Input.mousePosition.y > this.choosePad.transform.localPosition.y * 100f + this.screenMiddle.y + 144f - 192f && Input.mousePosition.y < this.choosePad.transform.localPosition.y * 100f + this.screenMiddle.y + 144f - 96f && Input.mousePosition.x > this.choosePad.transform.localPosition.x * 100f + this.screenMiddle.x - 240f + 96f && Input.mousePosition.x < this.choosePad.transform.localPosition.x * 100f + this.screenMiddle.x - 240f + 192f)
				{
					GameStatus.tryPutSigilMultiple(BlockInfo.blockType.attack, Mathf.RoundToInt(GameStatus.hSliderBlockNum));
					GameStatus.exitSigilChoose();
					handled = true;
				}
				if (!handled && Input.mousePosition.y > this.choosePad.transform.localPosition.y * 100f + this.screenMiddle.y + 144f - 192f && Input.mousePosition.y < this.choosePad.transform.localPosition.y * 100f + this.screenMiddle.y + 144f - 96f && Input.mousePosition.x > this.choosePad.transform.localPosition.x * 100f + this.screenMiddle.x - 240f + 192f && Input.mousePosition.x < this.choosePad.transform.localPosition.x * 100f + this.screenMiddle.x - 240f + 288f)
				{
					GameStatus.tryPutSigilMultiple(BlockInfo.blockType.suck, Mathf.RoundToInt(GameStatus.hSliderBlockNum));
					GameStatus.exitSigilChoose();
					handled = true;
				}
				if (!handled && Input.mousePosition.y > this.choosePad.transform.localPosition.y * 100f + this.screenMiddle.y + 144f - 192f && Input.mousePosition.y < this.choosePad.transform.localPosition.y * 100f + this.screenMiddle.y + 144f - 96f && Input.mousePosition.x > this.choosePad.transform.localPosition.x * 100f + this.screenMiddle.x - 240f + 288f && Input.mousePosition.x < this.choosePad.transform.localPosition.x * 100f + this.screenMiddle.x - 240f + 384f)
				{
					if (GameStatus.slotStatus.levelProgress >= GameStatus.sigilOpenStage[2])
					{
						GameStatus.tryPutSigilMultiple(BlockInfo.blockType.slow, Mathf.RoundToInt(GameStatus.hSliderBlockNum));
						GameStatus.exitSigilChoose();
					}
					else
					{
						GameStatus.printErrorInfoBullet(GameStatus.errorMsgType.sigilLocked3);
					}
					handled = true;
				}
				if (!handled && Input.mousePosition.y > this.choosePad.transform.localPosition.y * 100f + this.screenMiddle.y + 144f - 192f && Input.mousePosition.y < this.choosePad.transform.localPosition.y * 100f + this.screenMiddle.y + 144f - 96f && Input.mousePosition.x > this.choosePad.transform.localPosition.x * 100f + this.screenMiddle.x - 240f && Input.mousePosition.x < this.choosePad.transform.localPosition.x * 100f + this.screenMiddle.x - 240f + 96f)
				{
					// checkGotRequestResource may switch to finalConclusion, so night is set only
					// when it did not; sell and the day-conclusion states use the same guard.
					GameStatus.resetSigil();
					GameStatus.isToHideShineCell = true;
					GameStatus.checkGotRequestResource();
					if (GameStatus.currentSceneState != GameStatus.sceneState.finalConclusion)
					{
						GameStatus.currentSceneState = GameStatus.sceneState.night;
					}
					handled = true;
				}
				if (!handled && Input.mousePosition.y > this.choosePad.transform.localPosition.y * 100f + this.screenMiddle.y + 144f - 288f && Input.mousePosition.y < this.choosePad.transform.localPosition.y * 100f + this.screenMiddle.y + 144f - 192f && Input.mousePosition.x > this.choosePad.transform.localPosition.x * 100f + this.screenMiddle.x - 240f + 96f && Input.mousePosition.x < this.choosePad.transform.localPosition.x * 100f + this.screenMiddle.x - 240f + 192f)
				{
					if (GameStatus.slotStatus.levelProgress >= GameStatus.sigilOpenStage[3])
					{
						GameStatus.tryPutSigilMultiple(BlockInfo.blockType.gravity, Mathf.RoundToInt(GameStatus.hSliderBlockNum));
						GameStatus.exitSigilChoose();
					}
					else
					{
						GameStatus.printErrorInfoBullet(GameStatus.errorMsgType.sigilLocked4);
					}
					handled = true;
				}
				if (!handled && Input.mousePosition.y > this.choosePad.transform.localPosition.y * 100f + this.screenMiddle.y + 144f - 288f && Input.mousePosition.y < this.choosePad.transform.localPosition.y * 100f + this.screenMiddle.y + 144f - 192f && Input.mousePosition.x > this.choosePad.transform.localPosition.x * 100f + this.screenMiddle.x - 240f + 192f && Input.mousePosition.x < this.choosePad.transform.localPosition.x * 100f + this.screenMiddle.x - 240f + 288f)
				{
					if (GameStatus.slotStatus.levelProgress >= GameStatus.sigilOpenStage[4])
					{
						GameStatus.tryPutSigilMultiple(BlockInfo.blockType.purify, Mathf.RoundToInt(GameStatus.hSliderBlockNum));
						GameStatus.exitSigilChoose();
					}
					else
					{
						GameStatus.printErrorInfoBullet(GameStatus.errorMsgType.sigilLocked5);
					}
					handled = true;
				}
				if (!handled && Input.mousePosition.y > this.choosePad.transform.localPosition.y * 100f + this.screenMiddle.y + 144f - 288f && Input.mousePosition.y < this.choosePad.transform.localPosition.y * 100f + this.screenMiddle.y + 144f - 192f && Input.mousePosition.x > this.choosePad.transform.localPosition.x * 100f + this.screenMiddle.x - 240f + 288f && Input.mousePosition.x < this.choosePad.transform.localPosition.x * 100f + this.screenMiddle.x - 240f + 384f)
				{
					// Selling works only when the cell holds a sigil (value 1..purify); on any
					// other cell the click is consumed with no effect.
					if (GameStatus.hasBlock[GameStatus.currentRow - 1, GameStatus.currentCol - 1] > 0 && GameStatus.hasBlock[GameStatus.currentRow - 1, GameStatus.currentCol - 1] <= (int)BlockInfo.blockType.purify)
					{
						GameStatus.sellSigil();
						GameStatus.checkGotRequestResource();
						GameStatus.isToHideShineCell = true;
						if (GameStatus.currentSceneState != GameStatus.sceneState.finalConclusion)
						{
							GameStatus.currentSceneState = GameStatus.sceneState.night;
						}
					}
					handled = true;
				}
				// Load layout opens the layout grid, hints keep the pad open, and save layout
				// opens the save grid.
				if (!handled && Input.mousePosition.y > this.choosePad.transform.localPosition.y * 100f + this.screenMiddle.y + 144f - 288f && Input.mousePosition.y < this.choosePad.transform.localPosition.y * 100f + this.screenMiddle.y + 144f - 192f && Input.mousePosition.x > this.choosePad.transform.localPosition.x * 100f + this.screenMiddle.x - 240f && Input.mousePosition.x < this.choosePad.transform.localPosition.x * 100f + this.screenMiddle.x - 240f + 96f)
				{
					GameStatus.isToHideShineCell = true;
					GameStatus.currentSceneState = GameStatus.sceneState.loadLayout;
					handled = true;
				}
				if (!handled && Input.mousePosition.y > this.choosePad.transform.localPosition.y * 100f + this.screenMiddle.y + 144f - 192f && Input.mousePosition.y < this.choosePad.transform.localPosition.y * 100f + this.screenMiddle.y + 144f - 96f && Input.mousePosition.x > this.choosePad.transform.localPosition.x * 100f + this.screenMiddle.x - 240f + 384f && Input.mousePosition.x < this.choosePad.transform.localPosition.x * 100f + this.screenMiddle.x - 240f + 480f)
				{
					GameStatus.isToHideShineCell = true;
					GameStatus.showHints();
					GameStatus.playSound(1);
					handled = true;
				}
				if (!handled && Input.mousePosition.y > this.choosePad.transform.localPosition.y * 100f + this.screenMiddle.y + 144f - 288f && Input.mousePosition.y < this.choosePad.transform.localPosition.y * 100f + this.screenMiddle.y + 144f - 192f && Input.mousePosition.x > this.choosePad.transform.localPosition.x * 100f + this.screenMiddle.x - 240f + 384f && Input.mousePosition.x < this.choosePad.transform.localPosition.x * 100f + this.screenMiddle.x - 240f + 480f)
				{
					GameStatus.isToHideShineCell = true;
					GameStatus.currentSceneState = GameStatus.sceneState.saveLayout;
					handled = true;
				}
				// Any other point within the pad's three row bands, whatever its x, is consumed so
				// a near miss does not close the pad; only a click outside that vertical span
				// exits.
				if (!handled && ((Input.mousePosition.y > this.choosePad.transform.localPosition.y * 100f + this.screenMiddle.y + 144f - 96f && Input.mousePosition.y < this.choosePad.transform.localPosition.y * 100f + this.screenMiddle.y + 144f) || (Input.mousePosition.y > this.choosePad.transform.localPosition.y * 100f + this.screenMiddle.y + 144f - 192f && Input.mousePosition.y < this.choosePad.transform.localPosition.y * 100f + this.screenMiddle.y + 144f - 96f) || (Input.mousePosition.y > this.choosePad.transform.localPosition.y * 100f + this.screenMiddle.y + 144f - 288f && Input.mousePosition.y < this.choosePad.transform.localPosition.y * 100f + this.screenMiddle.y + 144f - 192f)))
				{
					handled = true;
				}
				if (!handled)
				{
					GameStatus.exitSigilChoose();
				}
			}
			break;
		// A 3x3 grid of slots: rows y 625..805 (slots 1-3), 340..520 (4-6) and 55..235 (7-9);
		// columns x 60..160, 220..320 and 380..480. A gap inside a row does nothing, and a click
		// outside the rows returns to night.
		case GameStatus.sceneState.saveLayout:
			if (Input.GetMouseButtonUp(0))
			{
				if (Input.mousePosition.y >= 625f && Input.mousePosition.y <= 805f)
				{
					if (Input.mousePosition.x >= 60f && Input.mousePosition.x <= 160f)
					{
						GameStatus.myLayouts[0] = new BlockLayout(false);
						GameStatus.textBulletList.Add(new TextBullet("你成功地保存了当前布局为预设布局#1", GameStatus.getBulletTextRect(20), new Color(0f, 0f, 0f), 80f));
						GameStatus.currentSceneState = GameStatus.sceneState.night;
						GameStatus.playSound(3);
					}
					else if (Input.mousePosition.x >= 220f && Input.mousePosition.x <= 320f)
					{
						GameStatus.myLayouts[1] = new BlockLayout(false);
						GameStatus.textBulletList.Add(new TextBullet("你成功地保存了当前布局为预设布局#2", GameStatus.getBulletTextRect(20), new Color(0f, 0f, 0f), 80f));
						GameStatus.currentSceneState = GameStatus.sceneState.night;
						GameStatus.playSound(3);
					}
					else if (Input.mousePosition.x >= 380f && Input.mousePosition.x <= 480f)
					{
						GameStatus.myLayouts[2] = new BlockLayout(false);
						GameStatus.textBulletList.Add(new TextBullet("你成功地保存了当前布局为预设布局#3", GameStatus.getBulletTextRect(20), new Color(0f, 0f, 0f), 80f));
						GameStatus.currentSceneState = GameStatus.sceneState.night;
						GameStatus.playSound(3);
					}
				}
				else if (Input.mousePosition.y >= 340f && Input.mousePosition.y <= 520f)
				{
					if (Input.mousePosition.x >= 60f && Input.mousePosition.x <= 160f)
					{
						GameStatus.myLayouts[3] = new BlockLayout(false);
						GameStatus.textBulletList.Add(new TextBullet("你成功地保存了当前布局为预设布局#4", GameStatus.getBulletTextRect(20), new Color(0f, 0f, 0f), 80f));
						GameStatus.currentSceneState = GameStatus.sceneState.night;
						GameStatus.playSound(3);
					}
					else if (Input.mousePosition.x >= 220f && Input.mousePosition.x <= 320f)
					{
						GameStatus.myLayouts[4] = new BlockLayout(false);
						GameStatus.textBulletList.Add(new TextBullet("你成功地保存了当前布局为预设布局#5", GameStatus.getBulletTextRect(20), new Color(0f, 0f, 0f), 80f));
						GameStatus.currentSceneState = GameStatus.sceneState.night;
						GameStatus.playSound(3);
					}
					else if (Input.mousePosition.x >= 380f && Input.mousePosition.x <= 480f)
					{
						GameStatus.myLayouts[5] = new BlockLayout(false);
						GameStatus.textBulletList.Add(new TextBullet("你成功地保存了当前布局为预设布局#6", GameStatus.getBulletTextRect(20), new Color(0f, 0f, 0f), 80f));
						GameStatus.currentSceneState = GameStatus.sceneState.night;
						GameStatus.playSound(3);
					}
				}
				else if (Input.mousePosition.y >= 55f && Input.mousePosition.y <= 235f)
				{
					if (Input.mousePosition.x >= 60f && Input.mousePosition.x <= 160f)
					{
						GameStatus.myLayouts[6] = new BlockLayout(false);
						GameStatus.textBulletList.Add(new TextBullet("你成功地保存了当前布局为预设布局#7", GameStatus.getBulletTextRect(20), new Color(0f, 0f, 0f), 80f));
						GameStatus.currentSceneState = GameStatus.sceneState.night;
						GameStatus.playSound(3);
					}
					else if (Input.mousePosition.x >= 220f && Input.mousePosition.x <= 320f)
					{
						GameStatus.myLayouts[7] = new BlockLayout(false);
						GameStatus.textBulletList.Add(new TextBullet("你成功地保存了当前布局为预设布局#8", GameStatus.getBulletTextRect(20), new Color(0f, 0f, 0f), 80f));
						GameStatus.currentSceneState = GameStatus.sceneState.night;
						GameStatus.playSound(3);
					}
					else if (Input.mousePosition.x >= 380f && Input.mousePosition.x <= 480f)
					{
						// Slot 9 cannot be saved to and only shows an error, leaving the dialog
						// open.
						GameStatus.printErrorInfoBullet(GameStatus.errorMsgType.autoLayoutSlotCanNotSave);
					}
				}
				else
				{
					GameStatus.currentSceneState = GameStatus.sceneState.night;
				}
			}
			break;
		// Same grid as saving, but here slot 9 loads too. The success bullet appears only when
		// isCompleteLoadLayout reports the load went through.
		case GameStatus.sceneState.loadLayout:
			if (Input.GetMouseButtonUp(0))
			{
				if (Input.mousePosition.y >= 625f && Input.mousePosition.y <= 805f)
				{
					if (Input.mousePosition.x >= 60f && Input.mousePosition.x <= 160f)
					{
						GameStatus.myLayouts[0].loadLayout();
						if (GameStatus.isCompleteLoadLayout)
						{
							GameStatus.textBulletList.Add(new TextBullet("预设布局#1顺利加载", GameStatus.getBulletTextRect(20), new Color(0f, 0f, 0f), 80f));
							GameStatus.playSound(3);
						}
					}
					else if (Input.mousePosition.x >= 220f && Input.mousePosition.x <= 320f)
					{
						GameStatus.myLayouts[1].loadLayout();
						if (GameStatus.isCompleteLoadLayout)
						{
							GameStatus.textBulletList.Add(new TextBullet("预设布局#2顺利加载", GameStatus.getBulletTextRect(20), new Color(0f, 0f, 0f), 80f));
							GameStatus.playSound(3);
						}
					}
					else if (Input.mousePosition.x >= 380f && Input.mousePosition.x <= 480f)
					{
						GameStatus.myLayouts[2].loadLayout();
						if (GameStatus.isCompleteLoadLayout)
						{
							GameStatus.textBulletList.Add(new TextBullet("预设布局#3顺利加载", GameStatus.getBulletTextRect(20), new Color(0f, 0f, 0f), 80f));
							GameStatus.playSound(3);
						}
					}
				}
				else if (Input.mousePosition.y >= 340f && Input.mousePosition.y <= 520f)
				{
					if (Input.mousePosition.x >= 60f && Input.mousePosition.x <= 160f)
					{
						GameStatus.myLayouts[3].loadLayout();
						if (GameStatus.isCompleteLoadLayout)
						{
							GameStatus.textBulletList.Add(new TextBullet("预设布局#4顺利加载", GameStatus.getBulletTextRect(20), new Color(0f, 0f, 0f), 80f));
							GameStatus.playSound(3);
						}
					}
					else if (Input.mousePosition.x >= 220f && Input.mousePosition.x <= 320f)
					{
						GameStatus.myLayouts[4].loadLayout();
						if (GameStatus.isCompleteLoadLayout)
						{
							GameStatus.textBulletList.Add(new TextBullet("预设布局#5顺利加载", GameStatus.getBulletTextRect(20), new Color(0f, 0f, 0f), 80f));
							GameStatus.playSound(3);
						}
					}
					else if (Input.mousePosition.x >= 380f && Input.mousePosition.x <= 480f)
					{
						GameStatus.myLayouts[5].loadLayout();
						if (GameStatus.isCompleteLoadLayout)
						{
							GameStatus.textBulletList.Add(new TextBullet("预设布局#6顺利加载", GameStatus.getBulletTextRect(20), new Color(0f, 0f, 0f), 80f));
							GameStatus.playSound(3);
						}
					}
				}
				else if (Input.mousePosition.y >= 55f && Input.mousePosition.y <= 235f)
				{
					if (Input.mousePosition.x >= 60f && Input.mousePosition.x <= 160f)
					{
						GameStatus.myLayouts[6].loadLayout();
						if (GameStatus.isCompleteLoadLayout)
						{
							GameStatus.textBulletList.Add(new TextBullet("预设布局#7顺利加载", GameStatus.getBulletTextRect(20), new Color(0f, 0f, 0f), 80f));
							GameStatus.playSound(3);
						}
					}
					else if (Input.mousePosition.x >= 220f && Input.mousePosition.x <= 320f)
					{
						GameStatus.myLayouts[7].loadLayout();
						if (GameStatus.isCompleteLoadLayout)
						{
							GameStatus.textBulletList.Add(new TextBullet("预设布局#8顺利加载", GameStatus.getBulletTextRect(20), new Color(0f, 0f, 0f), 80f));
							GameStatus.playSound(3);
						}
					}
					else if (Input.mousePosition.x >= 380f && Input.mousePosition.x <= 480f)
					{
						GameStatus.myLayouts[8].loadLayout();
						if (GameStatus.isCompleteLoadLayout)
						{
							GameStatus.textBulletList.Add(new TextBullet("预设布局#9顺利加载", GameStatus.getBulletTextRect(20), new Color(0f, 0f, 0f), 80f));
							GameStatus.playSound(3);
						}
					}
				}
				// Any click, on a slot or not, hides the highlight and leaves the sigil menu.
				GameStatus.isToHideShineCell = true;
				GameStatus.exitSigilChoose();
			}
			break;
		// The day conclusion advances one checker per click: resources, weather bonus, enemy
		// action, events, stage ending. The first two stop if checkGotRequestResource has switched
		// to finalConclusion.
		case GameStatus.sceneState.dayConclusionGetResources:
			if (Input.GetMouseButtonUp(0))
			{
				GameStatus.checkGotRequestResource();
				if (GameStatus.currentSceneState != GameStatus.sceneState.finalConclusion)
				{
					this.checkWeatherBonus();
				}
			}
			break;
		case GameStatus.sceneState.dayConclusionWeatherBonus:
			if (Input.GetMouseButtonUp(0))
			{
				GameStatus.checkGotRequestResource();
				if (GameStatus.currentSceneState != GameStatus.sceneState.finalConclusion)
				{
					this.enemyAction();
				}
			}
			break;
		case GameStatus.sceneState.dayConclusionEnemyAction:
			if (Input.GetMouseButtonUp(0))
			{
				this.checkEvent();
			}
			break;
		case GameStatus.sceneState.dayConclusionIntrusionEvent:
			if (Input.GetMouseButtonUp(0))
			{
				this.checkStageEnding();
			}
			break;
		// Only the bottom 100 pixels respond. Zoom, camera and weather backgrounds are restored
		// and the run's record is marked as won.
		case GameStatus.sceneState.finalConclusion:
			if (Input.GetMouseButtonUp(0))
			{
				if (Input.mousePosition.y <= 100f)
				{
					base.transform.localScale = new Vector3(1f, 1f, 1f);
					this.myCamera.transform.localPosition = new Vector3(0f, 0f, -10f);
					for (int n = 0; n < 6; n++)
					{
						this.weatherBackPic[n].transform.localPosition = new Vector3(-15f, 0f);
					}
					GameStatus.jokeStr = string.Empty;
					GameRecordBank.recList[GameRecordBank.recList.Count - 1].isWin = true;
					// An endless stage resets with false and any other stage with true.
					if (MapBank.myMap.stageList[GameStatus.currentStage - 1].isEndlessMode)
					{
						this.resetStage(false);
					}
					else
					{
						this.resetStage(true);
					}
					// A replay simply ends. A live run stamps the finish time, points
					// currentRecordPlayingId at the last record (1-based) and asks whether to keep
					// it.
					if (GameStatus.isInRecordPlayingMode)
					{
						this.quitRecord();
					}
					else
					{
						GameRecordBank.recList[GameRecordBank.recList.Count - 1].date = DateTime.Now.ToString("yyyy/MM/dd HH:mm");
						GameStatus.prepareToDeleteCurrentTempRecord = false;
						GameStatus.currentRecordPlayingId = GameRecordBank.recList.Count;
						GameStatus.preLoadRecordInfo();
						GameStatus.currentSceneState = GameStatus.sceneState.saveRecordOrNot;
					}
				}
			}
			break;
		// Any click after the final stage goes to the author page.
		case GameStatus.sceneState.theEndOfGame:
			if (Input.GetMouseButtonUp(0))
			{
				GameStatus.currentSceneState = GameStatus.sceneState.authorInfo;
			}
			break;
		case GameStatus.sceneState.gameover:
			if (Input.GetMouseButtonUp(0))
			{
				// The bottom 90 pixels handle the end the same way as a win, but mark the record
				// as lost.
				if (Input.mousePosition.y <= 90f)
				{
					base.transform.localScale = new Vector3(1f, 1f, 1f);
					this.myCamera.transform.localPosition = new Vector3(0f, 0f, -10f);
					GameStatus.jokeStr = string.Empty;
					GameRecordBank.recList[GameRecordBank.recList.Count - 1].isWin = false;
					if (MapBank.myMap.stageList[GameStatus.currentStage - 1].isEndlessMode)
					{
						this.resetStage(false);
					}
					else
					{
						this.resetStage(true);
					}
					if (GameStatus.isInRecordPlayingMode)
					{
						this.quitRecord();
					}
					else
					{
						GameRecordBank.recList[GameRecordBank.recList.Count - 1].date = DateTime.Now.ToString("yyyy/MM/dd HH:mm");
						GameStatus.prepareToDeleteCurrentTempRecord = false;
						GameStatus.currentRecordPlayingId = GameRecordBank.recList.Count;
						GameStatus.preLoadRecordInfo();
						GameStatus.currentSceneState = GameStatus.sceneState.saveRecordOrNot;
					}
				}
				else if (TMConst.stdHeight - Input.mousePosition.y >= 770f && TMConst.stdHeight - Input.mousePosition.y <= 850f)
				{
					// These bands are measured from the top as stdHeight - y; 770..850 from the
					// top restarts the stage.
					base.transform.localScale = new Vector3(1f, 1f, 1f);
					this.myCamera.transform.localPosition = new Vector3(0f, 0f, -10f);
					this.restartStage();
				}
				else if (TMConst.stdHeight - Input.mousePosition.y >= 670f && TMConst.stdHeight - Input.mousePosition.y <= 750f && GameStatus.currentRestartCount >= 2)
				{
					// 670..750 from the top responds only after at least two restarts. It abandons
					// the run, dropping its record, resetting and saving, and then opens the
					// currency shop, loading the shop file first if needed.
					base.transform.localScale = new Vector3(1f, 1f, 1f);
					this.myCamera.transform.localPosition = new Vector3(0f, 0f, -10f);
					GameRecordBank.recList.RemoveAt(GameRecordBank.recList.Count - 1);
					this.resetStage(true);
					GameStatus.saveCurrentGameSlotState();
					if (!GameStatus.hasLoadShopFile)
					{
						if (this.loadOutsideRoutine != null)
						{
							base.StopCoroutine(this.loadOutsideRoutine);
						}
						this.loadOutsideRoutine = this.LoadOutside();
						base.StartCoroutine(this.loadOutsideRoutine);
					}
					else
					{
						GameStatus.currentSceneState = GameStatus.sceneState.vCoinShop;
					}
				}
			}
			break;
		// trueCount counts kept records; the finished run's record sits at the end of recList past
		// them until it is kept (trueCount raised) or dropped. The left panel's upper half (y
		// 203..277) keeps it and the lower half discards it.
		case GameStatus.sceneState.saveRecordOrNot:
			if (Input.GetMouseButtonUp(0))
			{
				if (Input.mousePosition.x > 50f && Input.mousePosition.x < 228f && Input.mousePosition.y > 106f && Input.mousePosition.y < 277f)
				{
					// A full library blocks only the keep half; discarding still works.
					if (GameRecordBank.trueCount >= GameRecordBank.maxCount && Input.mousePosition.y > 203f && Input.mousePosition.y < 277f)
					{
						GameStatus.printErrorInfoBullet(GameStatus.errorMsgType.recordListMax);
					}
					else
					{
						if (Input.mousePosition.y > 203f && Input.mousePosition.y < 277f)
						{
							if (!GameStatus.hasLoadRecordBank)
							{
								GameStatus.loadRecordBank();
							}
							GameRecordBank.trueCount++;
							GameStatus.saveRecordBank();
							// Reaching the cap exactly shows a warning bullet.
							if (GameRecordBank.trueCount == GameRecordBank.maxCount)
							{
								GameStatus.playSound(2);
								GameStatus.textBulletList.Add(new TextBullet("【录像仓库已达上限！清及时清空！】", GameStatus.getBulletTextRect(17), new Color(0f, 0f, 0f), 80f));
							}
						}
						else
						{
							GameStatus.prepareToDeleteCurrentTempRecord = true;
						}
						// The rank list is updated while the finished record is still at the end
						// of recList, and only then is a discarded record removed.
						if (MapBank.myMap.stageList[GameStatus.currentStage - 1].isEndlessMode)
						{
							GameStatus.updateRankList();
							if (GameStatus.prepareToDeleteCurrentTempRecord)
							{
								GameStatus.prepareToDeleteCurrentTempRecord = false;
								GameRecordBank.recList.RemoveAt(GameRecordBank.recList.Count - 1);
							}
							GameStatus.currentSceneState = GameStatus.sceneState.rankList;
						}
						else if (GameRecordBank.recList[GameRecordBank.recList.Count - 1].isWin)
						{
							// Progress only moves forward. Winning stage 5 with progress 5 sets it
							// to 6, while replaying stage 3 leaves it at 5.
							if (GameStatus.currentStage >= GameStatus.slotStatus.levelProgress)
							{
								GameStatus.slotStatus.levelProgress = GameStatus.currentStage + 1;
								GameStatus.checkUnlockBlock();
							}
							GameStatus.saveCurrentGameSlotState();
							// Winning stage 20 goes to the ending screen instead of the stage
							// grid.
							if (GameStatus.currentStage == 20)
							{
								if (GameStatus.prepareToDeleteCurrentTempRecord)
								{
									GameStatus.prepareToDeleteCurrentTempRecord = false;
									GameRecordBank.recList.RemoveAt(GameRecordBank.recList.Count - 1);
								}
								GameStatus.currentSceneState = GameStatus.sceneState.theEndOfGame;
							}
							else
							{
								if (GameStatus.prepareToDeleteCurrentTempRecord)
								{
									GameStatus.prepareToDeleteCurrentTempRecord = false;
									GameRecordBank.recList.RemoveAt(GameRecordBank.recList.Count - 1);
								}
								GameStatus.currentSceneState = GameStatus.sceneState.stageList;
							}
						}
						else
						{
							if (GameStatus.prepareToDeleteCurrentTempRecord)
							{
								GameStatus.prepareToDeleteCurrentTempRecord = false;
								GameRecordBank.recList.RemoveAt(GameRecordBank.recList.Count - 1);
							}
							GameStatus.saveCurrentGameSlotState();
							GameStatus.currentSceneState = GameStatus.sceneState.stageList;
						}
					}
				}
				else if (Input.mousePosition.x > 310f && Input.mousePosition.x < 470f && Input.mousePosition.y > 215f && Input.mousePosition.y < 271f)
				{
					// The right button clears all text bullets, then adds one notice.
					GameStatus.textBulletList.Clear();
					GameStatus.textBulletList.Add(new TextBullet("【弹幕已清除】（不包括这条→_→）", GameStatus.getBulletTextRect(17), new Color(0f, 0f, 0f), 80f));
				}
			}
			break;
		}
		// Checked after the switch, so Escape quits from any state, even on a frame whose click a
		// state handler already processed.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Application.Quit();
		}
	}
}
