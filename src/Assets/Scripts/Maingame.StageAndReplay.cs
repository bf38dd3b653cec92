/*
 * Runs the main game's per-frame display refresh, the settings screen's pointer input, replay
 * playback, think-time counting, stage entry and restart, and the setup of each new day's energy
 * flows. All of these read and write shared static state in GameStatus and GameRecordBank rather
 * than passing values between methods. During playback, recordPlayingLogic runs at most one due
 * step per call, and a nextDay step hands over to dayFlowInit. dayFlowInit then advances
 * currentDay and either rewinds the step counter (playback) or appends a new day to the last
 * recording (live play). quitRecord and checkTempRecordErrorAndQuit both restore unit scale and
 * the default camera position and call resetStage(true) before changing scene state.
 */
using UnityEngine;

public partial class Maingame : MonoBehaviour
{

    /// <summary>
    /// Calls the display refreshers in a fixed order: background movement and camera first, then
    /// the per-screen updates, with hugeMuskDisplayUpdate last.
    /// </summary>
    private void displayUpdate()
    {
        backgroundMoving();

        cameraChange();

        checkCellDisplay();
        titleDisplayUpdate();
        stageListDisplayUpdate();
        wikiListDisplayUpdate();
        weatherBackPicUpdate();
        settingBtnDisplayUpdate();

        hugeMuskDisplayUpdate();
    }

    private void checkTempRecordErrorAndQuit()
    {
        // The flag is cleared inside the branch, so the reset and the return to the title screen
        // happen once per time the flag is raised.
        if (GameStatus.wrongOrNoneTempRecord == true)
        {
            GameStatus.wrongOrNoneTempRecord = false;
            transform.localScale = new Vector3(1, 1, 1);
            myCamera.transform.localPosition = new Vector3(0, 0, -10);
            resetStage(true);
            GameStatus.currentSceneState = GameStatus.sceneState.title;
            GameStatus.saveCurrentGameSlotState();
        }
    }

    private void settingLogic()
    {
        // The three branches form an else-if chain, so on the frame of the press only the press
        // flag is set and no hold time is added yet.
        if (Input.GetMouseButtonDown(0) == true)
        {
            GameStatus.isResetProgressPressDown = true;
        }
        else if (Input.GetMouseButton(0) == true && GameStatus.isResetProgressPressDown == true)
        {
            // The hold area is x 50..480 and y 330..370. When the pointer leaves it, the timer
            // stops growing but keeps its value until release.
            if (Input.mousePosition.x >= 50 && Input.mousePosition.x <= 480)
            {
                if (Input.mousePosition.y >= 330 && Input.mousePosition.y <= 370)
                {
                    // Accumulates real frame time. At about 60 fps, roughly 180 frames inside the
                    // area reach the 3-second threshold.
                    GameStatus.resetProgressCD += Time.deltaTime;
                    if (GameStatus.resetProgressCD >= 3)
                    {
                        GameStatus.resetProgressCD = 0;
                        // Clearing the press flag stops further accumulation, so one continuous
                        // hold resets progress at most once and a new press is needed.
                        GameStatus.isResetProgressPressDown = false;

                        // gotoStage only allows stages up to levelProgress (plus stage 21), so
                        // after this only stage 1 and stage 21 can be entered.
                        GameStatus.slotStatus.levelProgress = 1;

                        GameStatus.playSound(2);

                        // Elsewhere in this class the integer passed to getBulletTextRect is the
                        // bullet text's length, which sizes the bullet's rectangle.
                        GameStatus.textBulletList.Add(new TextBullet("关卡进度已重置……", GameStatus.getBulletTextRect(11), new Color(0, 0, 0), 80f));
                    }
                }
            }
        }
        else if (Input.GetMouseButtonUp(0) == true)
        {
            // Any release clears the hold timer and press flag, wherever the pointer is.
            GameStatus.resetProgressCD = 0;
            GameStatus.isResetProgressPressDown = false;
            // The return button goes to title from setting and to pause from settingInNight. In
            // any other state the scene is unchanged, but refreshSetting still runs.
            if (Input.mousePosition.x >= 174 && Input.mousePosition.x <= 366
                && Input.mousePosition.y >= 12 && Input.mousePosition.y <= 108)//return button
            {
                if (GameStatus.currentSceneState == GameStatus.sceneState.setting)
                {
                    GameStatus.currentSceneState = GameStatus.sceneState.title;
                }
                else if (GameStatus.currentSceneState == GameStatus.sceneState.settingInNight)
                {
                    GameStatus.currentSceneState = GameStatus.sceneState.pause;
                }
                GameStatus.refreshSetting();
            }
            else if (Input.mousePosition.y >= 430 && Input.mousePosition.y <= 470)//显示fps
            {
                // The left box (x 350..390) turns FPS display on and the right box (x 450..490)
                // turns it off. A release between them changes nothing.
                if (Input.mousePosition.x >= 350 && Input.mousePosition.x <= 390)
                {
                    GameStatus.isDisplayFPS = true;
                }
                else if (Input.mousePosition.x >= 450 && Input.mousePosition.x <= 490)
                {
                    GameStatus.isDisplayFPS = false;
                }
            }
            else if (Input.mousePosition.y >= 630 && Input.mousePosition.y <= 670)//图标种类
            {
                // The left box selects picture type 0 and the right box type 1. Both boxes are 80
                // wide, unlike the 40-wide FPS boxes.
                if (Input.mousePosition.x >= 350 && Input.mousePosition.x <= 430)
                {
                    GameStatus.blockPicType = 0;
                }
                else if (Input.mousePosition.x >= 450 && Input.mousePosition.x <= 530)
                {
                    GameStatus.blockPicType = 1;
                }
            }
            else if (Input.mousePosition.y >= 230 && Input.mousePosition.y <= 270)//清除弹幕
            {
                if (Input.mousePosition.x >= 50 && Input.mousePosition.x <= 250)
                {
                    // Removes every queued bullet, then adds one confirmation bullet, so the list
                    // holds exactly that message afterwards.
                    GameStatus.textBulletList.Clear();
                    GameStatus.textBulletList.Add(new TextBullet("【弹幕已清除】（不包括这条→_→）", GameStatus.getBulletTextRect(17), new Color(0, 0, 0), 80f));
                }
            }
        }
    }

    /// <summary>
    /// Replays the recorded steps for the current day of the chosen recording, driven by
    /// currentThinkTime. It scans from currentRecordStepId and executes the first step whose
    /// actionTime is below the think time, then stops scanning, so one call runs one step or one
    /// reset group. It then checks for the long press that quits playback at night.
    /// </summary>
    private void recordPlayingLogic()
    {
        // currentRecordPlayingId is 1-based, hence the -1, while currentDay is used directly as
        // the index into recDayList.
        int stepCount = GameRecordBank.recList[GameStatus.currentRecordPlayingId - 1].recDayList[GameStatus.currentDay].recordStepList.Count;
        string authorName = GameRecordBank.recList[GameStatus.currentRecordPlayingId - 1].authorName;
        int resetCount = 0;

        // A day with no steps cannot advance, so playback is abandoned with an error bullet.
        if (stepCount == 0)//录像一个步骤都没有，无法播放
        {
            GameStatus.printErrorInfoBullet(GameStatus.errorMsgType.recordZeroStep);
            quitRecord();
            return;
        }

        // Step ids are 1-based, and each list access below uses a - 1.
        for (int a = GameStatus.currentRecordStepId; a <= stepCount; ++a)
        {
            if (GameRecordBank.recList[GameStatus.currentRecordPlayingId - 1].recDayList[GameStatus.currentDay].recordStepList[a - 1].actionTime < GameStatus.currentThinkTime)
            {
                string bulletText = string.Empty;
                switch (GameRecordBank.recList[GameStatus.currentRecordPlayingId - 1].recDayList[GameStatus.currentDay].recordStepList[a - 1].action)
                {
                    case GameRecordStep.actionType.put://放置
                        // The target cell is handed over through currentRow and currentCol because
                        // the calls that follow take no coordinates. y becomes the row and x the
                        // column, each rounded, e.g. centerPosition (3.0, 5.0) gives row 5, column
                        // 3.
                        GameStatus.currentRow = Mathf.RoundToInt(GameRecordBank.recList[GameStatus.currentRecordPlayingId - 1].recDayList[GameStatus.currentDay].recordStepList[a - 1].centerPosition.y);
                        GameStatus.currentCol = Mathf.RoundToInt(GameRecordBank.recList[GameStatus.currentRecordPlayingId - 1].recDayList[GameStatus.currentDay].recordStepList[a - 1].centerPosition.x);
                        // The stored lifeBlockId integer is cast to BlockInfo.blockType to choose
                        // what to place.
                        GameStatus.tryPutSigilSingle((BlockInfo.blockType)GameRecordBank.recList[GameStatus.currentRecordPlayingId - 1].recDayList[GameStatus.currentDay].recordStepList[a - 1].lifeBlockId);
                        ++GameStatus.currentRecordStepId;
                        break;
                    case GameRecordStep.actionType.sell://卖出
                        GameStatus.currentRow = Mathf.RoundToInt(GameRecordBank.recList[GameStatus.currentRecordPlayingId - 1].recDayList[GameStatus.currentDay].recordStepList[a - 1].centerPosition.y);
                        GameStatus.currentCol = Mathf.RoundToInt(GameRecordBank.recList[GameStatus.currentRecordPlayingId - 1].recDayList[GameStatus.currentDay].recordStepList[a - 1].centerPosition.x);
                        GameStatus.sellSigil();
                        ++GameStatus.currentRecordStepId;
                        GameStatus.checkGotRequestResource();
                        break;
                    case GameRecordStep.actionType.skill://使用技能
                        GameStatus.currentRow = Mathf.RoundToInt(GameRecordBank.recList[GameStatus.currentRecordPlayingId - 1].recDayList[GameStatus.currentDay].recordStepList[a - 1].centerPosition.y);
                        GameStatus.currentCol = Mathf.RoundToInt(GameRecordBank.recList[GameStatus.currentRecordPlayingId - 1].recDayList[GameStatus.currentDay].recordStepList[a - 1].centerPosition.x);

                        // Finds the 1-based position in blockList of the block whose Uid matches
                        // the uid stored at the target cell. If none matches, currentChoiceBlockId
                        // keeps its previous value.
                        for (int b = 1; b <= GameStatus.blockList.Count; ++b)
                        {
                            if (GameStatus.blockList[b - 1].Uid == GameStatus.blockUid[GameStatus.currentRow - 1, GameStatus.currentCol - 1])
                            {
                                GameStatus.currentChoiceBlockId = b;
                                break;
                            }
                        }
                        GameStatus.checkSkillLevel();

                        GameStatus.tryPlayerSkillSingle(GameRecordBank.recList[GameStatus.currentRecordPlayingId - 1].recDayList[GameStatus.currentDay].recordStepList[a - 1].skillId);
                        ++GameStatus.currentRecordStepId;
                        break;
                    case GameRecordStep.actionType.reset://重置生命格
                        // The 6 added to the author name's length is the six characters of the
                        // fixed suffix. For example, a 4-character name gives 10.
                        GameStatus.textBulletList.Add(new TextBullet(authorName + "重置了生命格", GameStatus.getBulletTextRect(6 + authorName.Length), new Color(0, 0, 0), 80f));
                        // A reset step is followed by resetCount steps that only carry the cells
                        // to sell. They are all consumed in this same call, without checking their
                        // actionTime.
                        resetCount = GameRecordBank.recList[GameStatus.currentRecordPlayingId - 1].recDayList[GameStatus.currentDay].recordStepList[a - 1].resetCount;
                        ++GameStatus.currentRecordStepId;

                        // For example, a reset at step 7 with resetCount 3 first moves the counter
                        // to 8, so b runs 8..10 and sells three cells. The counter then becomes
                        // 11.
                        for (int b = GameStatus.currentRecordStepId; b <= GameStatus.currentRecordStepId + resetCount - 1; ++b)
                        {
                            // If the recording ends before all listed cells are read, playback is
                            // abandoned instead of indexing past the list.
                            if (b > stepCount)
                            {
                                GameStatus.printErrorInfoBullet(GameStatus.errorMsgType.recordStepLost);
                                quitRecord();
                                return;
                            }

                            GameStatus.currentRow = Mathf.RoundToInt(GameRecordBank.recList[GameStatus.currentRecordPlayingId - 1].recDayList[GameStatus.currentDay].recordStepList[b - 1].centerPosition.y);
                            GameStatus.currentCol = Mathf.RoundToInt(GameRecordBank.recList[GameStatus.currentRecordPlayingId - 1].recDayList[GameStatus.currentDay].recordStepList[b - 1].centerPosition.x);

                            GameStatus.sellSigil();
                        }

                        GameStatus.currentRecordStepId += resetCount;
                        GameStatus.checkGotRequestResource();
                        break;
                    // loadBoard, storyScript and skillInOrder steps all only show the step's
                    // script text as a bullet and advance the counter.
                    case GameRecordStep.actionType.loadBoard://加载录像板子
                        bulletText = GameRecordBank.recList[GameStatus.currentRecordPlayingId - 1].recDayList[GameStatus.currentDay].recordStepList[a - 1].script;
                        GameStatus.textBulletList.Add(new TextBullet(bulletText, GameStatus.getBulletTextRect(bulletText.Length), new Color(0, 0, 0), 80f));
                        ++GameStatus.currentRecordStepId;
                        break;
                    case GameRecordStep.actionType.nextDay://进入第二天
                        bulletText = GameRecordBank.recList[GameStatus.currentRecordPlayingId - 1].recDayList[GameStatus.currentDay].recordStepList[a - 1].script;
                        GameStatus.textBulletList.Add(new TextBullet(bulletText, GameStatus.getBulletTextRect(bulletText.Length), new Color(0, 0, 0), 80f));

                        // The counter is not advanced here. dayFlowInit increments currentDay and,
                        // in playback mode, sets the step counter back to 1, so the next call
                        // reads the next day's list from its first step.
                        dayFlowInit();
                        cameraTransId = 1; CD = 1;
                        GameStatus.currentSceneState = GameStatus.sceneState.nightToDay;
                        break;
                    case GameRecordStep.actionType.getEnemy:
                        // A result of 1 from putEnemyInRecord abandons playback before the counter
                        // moves.
                        if (GameStatus.putEnemyInRecord(a) == 1)
                        {
                            quitRecord();
                            return;
                        }
                        ++GameStatus.currentRecordStepId;
                        // When no blank cells remain, the scene switches to gameover and returns
                        // early, which also skips the long-press check below.
                        if (GameStatus.getBlankCount() <= 0)
                        {
                            GameStatus.currentSceneState = GameStatus.sceneState.gameover;
                            return;
                        }
                        break;
                    // Enemy-throw steps are only consumed, with no board action.
                    case GameRecordStep.actionType.throwEnemy:
                        ++GameStatus.currentRecordStepId;
                        break;
                    case GameRecordStep.actionType.storyScript://触发剧情
                        bulletText = GameRecordBank.recList[GameStatus.currentRecordPlayingId - 1].recDayList[GameStatus.currentDay].recordStepList[a - 1].script;
                        GameStatus.textBulletList.Add(new TextBullet(bulletText, GameStatus.getBulletTextRect(bulletText.Length), new Color(0, 0, 0), 80f));
                        ++GameStatus.currentRecordStepId;
                        break;
                    case GameRecordStep.actionType.skillInOrder://设置梦境技能
                        bulletText = GameRecordBank.recList[GameStatus.currentRecordPlayingId - 1].recDayList[GameStatus.currentDay].recordStepList[a - 1].script;
                        GameStatus.textBulletList.Add(new TextBullet(bulletText, GameStatus.getBulletTextRect(bulletText.Length), new Color(0, 0, 0), 80f));
                        ++GameStatus.currentRecordStepId;
                        break;
                    case GameRecordStep.actionType.buyMysEvent://购买神秘事件
                        GameStatus.tryMysteriousEvent(GameRecordBank.recList[GameStatus.currentRecordPlayingId - 1].recDayList[GameStatus.currentDay].recordStepList[a - 1].eventId);
                        ++GameStatus.currentRecordStepId;
                        break;
                    default:
                        break;
                }

                // Stops after the first due step, so later due steps wait for the following calls.
                break;
            }
        }

        // Only at night does holding the pointer for 2 seconds end playback. Releasing it clears
        // the accumulated time.
        switch (GameStatus.currentSceneState)
        {
            case GameStatus.sceneState.night:
                if (Input.GetMouseButton(0))
                {
                    GameStatus.quitRecordProgressCD += Time.deltaTime;
                    if (GameStatus.quitRecordProgressCD >= 2.0f)
                    {
                        GameStatus.quitRecordProgressCD = 0;
                        // Set after the long press completes. The quit in quitRecord would also
                        // clear isInRecordPlayingMode.
                        GameStatus.longPushJustUsed = true;
                        GameStatus.isInRecordPlayingMode = false;
                        quitRecord();
                    }
                }
                else if (Input.GetMouseButtonUp(0))
                {
                    GameStatus.quitRecordProgressCD = 0;
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Restores unit scale and the default camera position (z -10), leaves playback mode, resets
    /// the stage and returns to the record selection screen.
    /// </summary>
    private void quitRecord()
    {
        transform.localScale = new Vector3(1, 1, 1);
        myCamera.transform.localPosition = new Vector3(0, 0, -10);
        GameStatus.isInRecordPlayingMode = false;
        resetStage(true);
        GameStatus.currentSceneState = GameStatus.sceneState.recordChoosed;
    }

    /// <summary>
    /// Think time grows only in these six night and layout states, and replay steps are compared
    /// against it. Time spent in other states, such as nightToDay, therefore does not delay or
    /// advance playback.
    /// </summary>
    private void checkThinkTime()
    {
        if (GameStatus.currentSceneState == GameStatus.sceneState.night
            || GameStatus.currentSceneState == GameStatus.sceneState.nightChoosing
            || GameStatus.currentSceneState == GameStatus.sceneState.checkEnemy
            || GameStatus.currentSceneState == GameStatus.sceneState.toAttackEnemy
            || GameStatus.currentSceneState == GameStatus.sceneState.saveLayout
            || GameStatus.currentSceneState == GameStatus.sceneState.loadLayout)
        {
            GameStatus.currentThinkTime += Time.deltaTime;
        }
    }

    /// <summary>
    /// Entry is allowed for any stage up to levelProgress, and always for stage 21. Otherwise an
    /// error bullet is shown and no state changes.
    /// </summary>
    private void gotoStage(int stageId)
    {
        if (stageId <= GameStatus.slotStatus.levelProgress || stageId == 21)
        {
            // A full record bank only triggers a warning. Entry still proceeds.
            if (GameRecordBank.trueCount == GameRecordBank.maxCount)//仓库满了则录像无效
            {
                GameStatus.playSound(2);
                GameStatus.textBulletList.Add(new TextBullet("【录像仓库已达上限！此局录像将无法保存！】", GameStatus.getBulletTextRect(21), new Color(0, 0, 0), 80f));
            }

            GameStatus.currentStage = stageId;
            GameStatus.playSound(1);
            //先调节自动播放的速度
            if (GameStatus.slotStatus.levelProgress <= 3)
            {
                if (GameStatus.moveCD > 0.5f - 0.01f)
                {
                    GameStatus.moveCD = 0.5f;
                }
            }
            else if (GameStatus.slotStatus.levelProgress <= 8)
            {
                if (GameStatus.moveCD > 0.35f - 0.01f)
                {
                    GameStatus.moveCD = 0.35f;
                }
            }
            else if (GameStatus.slotStatus.levelProgress <= 11)
            {
                if (GameStatus.moveCD > 0.25f - 0.01f)
                {
                    GameStatus.moveCD = 0.25f;
                }
            }
            else
            {
                if (GameStatus.moveCD > 0.2f - 0.01f)
                {
                    GameStatus.moveCD = 0.2f;
                }
            }

            // Each fresh entry starts on the first preparation page with zero think time and zero
            // restarts.
            GameStatus.currentStagePrePage = 1;
            GameStatus.currentSceneState = GameStatus.sceneState.stagePrepare;

            GameStatus.currentThinkTime = 0;
            GameStatus.currentRestartCount = 0;
        }
        else
        {
            GameStatus.printErrorInfoBullet(GameStatus.errorMsgType.stageLocked);
        }
    }

    /// <summary>
    /// Discards the current run's recording, which is assumed to be the last entry in recList, then
    /// returns to stage preparation. The restart counter is raised here, whereas gotoStage clears
    /// it. RemoveAt throws if recList is empty.
    /// </summary>
    private void restartStage()
    {
        //在录像仓库中删除这次录像
        GameRecordBank.recList.RemoveAt(GameRecordBank.recList.Count - 1);

        resetStage(true);
        GameStatus.currentStagePrePage = 1;
        GameStatus.currentSceneState = GameStatus.sceneState.stagePrepare;

        GameStatus.currentThinkTime = 0;
        GameStatus.currentRestartCount += 1;
    }

    private void startSetSkillOrder(int skillId)
    {
        // Only on platforms whose OS family is reported as Other is longPushJustUsed raised before
        // entering skill ordering.
        if (SystemInfo.operatingSystemFamily == OperatingSystemFamily.Other)
        {
            GameStatus.longPushJustUsed = true;
        }

        GameStatus.currentSceneState = GameStatus.sceneState.setSkillOrder;
        GameStatus.currentSkillToOrder = skillId;
        // The enemy type counts are recalculated before the order settings and list are refreshed.
        GameStatus.calcEnemyTypeCount(false);
        GameStatus.refreshSkillOrderSetting();
        GameStatus.refreshSkillOrderList();
    }

    private void preLoadRecordListPage()
    {

    }

    /// <summary>
    /// Prints the 9×5 grid one row per line as hasBlock,blockUid pairs for columns 1 to 5, followed
    /// by the block list count and currentBlockUid.
    /// </summary>
    private void checkBlockBasicStage()
    {
        for (int a = 1; a <= 9; ++a)
        {
            print(GameStatus.hasBlock[a - 1, 0] + "," + GameStatus.blockUid[a - 1, 0] + "|" + GameStatus.hasBlock[a - 1, 1] + "," + GameStatus.blockUid[a - 1, 1] + "|" + GameStatus.hasBlock[a - 1, 2] + "," + GameStatus.blockUid[a - 1, 2] + "|" + GameStatus.hasBlock[a - 1, 3] + "," + GameStatus.blockUid[a - 1, 3] + "|" + GameStatus.hasBlock[a - 1, 4] + "," + GameStatus.blockUid[a - 1, 4]);
        }
        print("coutn=" + GameStatus.blockList.Count + ",uid=" + GameStatus.currentBlockUid);
    }

    /// <summary>
    /// Starts a new day. It advances currentDay, prepares step storage (rewinding in playback,
    /// appending a day in live play), clears the previous day's flow and collection tables, and
    /// sets today's sun and water flow counts from the weather tables. It then spawns one energy
    /// ball per active flow and applies the start cell's effect to each.
    /// </summary>
    private void dayFlowInit()
    {
        GameStatus.currentDay += 1;
        if (GameStatus.isInRecordPlayingMode == true)
        {
            GameStatus.currentRecordStepId = 1;
        }
        else
        {
            GameRecordBank.recList[GameRecordBank.recList.Count - 1].recDayList.Add(new GameRecordDay());
        }
        // The 512×5 completion flags and the 5×2 per-flow markers are cleared before today's flows
        // are marked, so no state from the previous day survives.
        GameStatus.resourcesComplete[0] = 0; GameStatus.resourcesComplete[1] = 0;
        for (int i = 1; i <= 512; ++i)
        {
            for (int j = 1; j <= 5; ++j)
            {
                GameStatus.energyIsComplete[i - 1, j - 1, 0] = false;
                GameStatus.energyIsComplete[i - 1, j - 1, 1] = false;
            }
        }
        for (int i = 1; i <= 5; ++i)
        {
            GameStatus.resourcesOfTheFlow[i - 1, 0] = 0;
            GameStatus.resourcesOfTheFlow[i - 1, 1] = 0;
        }
        // currentWeather is 1-based. Each count from these tables is also the number of flows
        // marked below, and it must not exceed 5, the first dimension of resourcesOfTheFlow.
        GameStatus.flowsOfTheDay[0] = GameStatus.sunOfWeather[GameStatus.currentWeather - 1];
        GameStatus.flowsOfTheDay[1] = GameStatus.waterOfWeather[GameStatus.currentWeather - 1];
        for (int k = 1; k <= 2; ++k)
        {
            for (int i = 1; i <= GameStatus.flowsOfTheDay[k - 1]; ++i)
            {
                // Marks the first N flows of each kind as active. For example, 3 sun flows set
                // entries 0..2 of column 0 to 1.
                GameStatus.resourcesOfTheFlow[i - 1, k - 1] = 1;
            }
            for (int j = 1; j <= 9; ++j)
            {
                for (int i = 1; i <= 5; ++i)
                {
                    GameStatus.resourceCollected[j - 1, i - 1, k - 1] = 0;
                }
            }
        }
        GameStatus.playerStatus.resourceTodayNum[0] = 0; GameStatus.playerStatus.resourceTodayNum[1] = 0;
        GameStatus.playerStatus.resourceRobbedToday[0] = 0; GameStatus.playerStatus.resourceRobbedToday[1] = 0;
        for (int k = 1; k <= 2; ++k)
        {
            for (int i = 1; i <= GameStatus.flowsOfTheDay[k - 1]; ++i)
            {
                // Kind 1 balls spawn at y 4.32 on row 0, and kind 2 balls at y 4.32 - 9.6 = -5.28
                // on row 10. Each is parented to this object and takes moveCD as it stands at
                // spawn, which gotoStage may have capped.
                energyBall[0, i - 1, k - 1] = Instantiate(preList[k - 1], new Vector3(GameStatus.flowStartPositionX[i - 1], 4.32f - (k - 1) * 9.6f, 0), Quaternion.Euler(0, 0, 0), transform) as GameObject;
                energyBall[0, i - 1, k - 1].GetComponent<EnergyObject>().col = GameStatus.flowStartCol[i - 1];
                energyBall[0, i - 1, k - 1].GetComponent<EnergyObject>().row = (k - 1) * 10;
                energyBall[0, i - 1, k - 1].GetComponent<EnergyObject>().moveCD = GameStatus.moveCD;
                if (k == 2)
                {
                    energyBall[0, i - 1, k - 1].GetComponent<EnergyObject>().direction = new Vector3(0, 0.96f, 0);
                }//取相反数
                //资助材料时及时增加
                if (k == 1 && (GameStatus.hasBlock[0, GameStatus.flowStartCol[i - 1] - 1] > 0 && GameStatus.hasBlock[0, GameStatus.flowStartCol[i - 1] - 1] <= ((int)BlockInfo.blockType.purify) || GameStatus.hasBlock[0, GameStatus.flowStartCol[i - 1] - 1] == (int)BlockInfo.blockType.friend)
                     || k == 2 && (GameStatus.hasBlock[8, GameStatus.flowStartCol[i - 1] - 1] > 0 && GameStatus.hasBlock[8, GameStatus.flowStartCol[i - 1] - 1] <= ((int)BlockInfo.blockType.purify) || GameStatus.hasBlock[8, GameStatus.flowStartCol[i - 1] - 1] == (int)BlockInfo.blockType.friend))
                {
                    // The start cell is grid row index 0 for kind 1 and row index 8 for kind 2. A
                    // block type from 1 to purify, or friend, there adds the weather's
                    // energyMultiple to that cell's collected amount before the ball moves.
                    GameStatus.resourceCollected[8 * (k - 1), GameStatus.flowStartCol[i - 1] - 1, k - 1] += GameStatus.energyMultiple[k - 1, (GameStatus.currentWeather - 1)];
                }//资助类，采集对应方块图示
                else if (k == 1 && GameStatus.hasBlock[0, GameStatus.flowStartCol[i - 1] - 1] == ((int)BlockInfo.blockType.fire))
                {
                    // getBlockId takes 1-based row and column. A fire block on the top start cell
                    // subtracts energyMultiple times its RobMultiple, e.g. 2 × 3 takes 6.
                    int robMultiple = GameStatus.blockList[GameStatus.getBlockId(1, GameStatus.flowStartCol[i - 1]) - 1].RobMultiple;
                    GameStatus.resourceCollected[0, GameStatus.flowStartCol[i - 1] - 1, 0] -= GameStatus.energyMultiple[k - 1, GameStatus.currentWeather - 1] * robMultiple;
                }//掠夺类，消耗对应方块图示
                else if (k == 2 && GameStatus.hasBlock[8, GameStatus.flowStartCol[i - 1] - 1] == ((int)BlockInfo.blockType.water))
                {
                    // Kind 2 counterpart for a water block on the bottom start cell, using row 9
                    // (index 8).
                    int robMultiple = GameStatus.blockList[GameStatus.getBlockId(9, GameStatus.flowStartCol[i - 1]) - 1].RobMultiple;
                    GameStatus.resourceCollected[8, GameStatus.flowStartCol[i - 1] - 1, 1] -= GameStatus.energyMultiple[k - 1, GameStatus.currentWeather - 1] * robMultiple;
                }//取用类，收集对应方块图示

                // Unlike the collection check above, friend is not included here. Only types 1
                // through purify on the start cell trigger doubleDivide, once per flow, with the
                // flow number and kind.
                if (k == 1 && GameStatus.hasBlock[0, GameStatus.flowStartCol[i - 1] - 1] > 0 && GameStatus.hasBlock[0, GameStatus.flowStartCol[i - 1] - 1] <= ((int)BlockInfo.blockType.purify))
                {
                    doubleDivide(1, i, 1);
                }//用于处理双胞胎方块：在流程开始前检查激活一次，以产生分裂方块
                else if (k == 2 && GameStatus.hasBlock[8, GameStatus.flowStartCol[i - 1] - 1] > 0 && GameStatus.hasBlock[8, GameStatus.flowStartCol[i - 1] - 1] <= ((int)BlockInfo.blockType.purify))
                {
                    doubleDivide(1, i, 2);
                }//用于处理双胞胎方块：在流程开始前检查激活一次，以产生分裂方块
            }
        }
    }
}
