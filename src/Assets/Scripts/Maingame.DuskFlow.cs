/*
 * Runs the dusk phase of a game day as a chain of methods. Each step either calls the next one or
 * stops by setting a conclusion scene state so its report in GameStatus.eventStr can be shown. The
 * order is weather effects, enemy skill and division bars, map invasions, then either the
 * stage-end check or, on day 0, the next day's weather. All state is shared through the static
 * GameStatus, MapBank and GameRecordBank. In record playback, enemy placements and weather are
 * read from the recorded day; in live play they are rolled or taken from the map and appended to
 * the newest record. The rest of the file holds per-frame visual helpers: the day/night camera
 * transition, syncing cell and mark objects with GameStatus flag grids, and the menu background
 * scroll.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Linq;

/// <summary>
/// 游戏的总体控制器
/// </summary>
public partial class Maingame : MonoBehaviour
{
    /// <summary>
    /// 执行天气的影响（在黄昏流程中）
    /// </summary>
    private void checkWeatherBonus()
    {
        // Weather values 1 and 5 share the same logic and differ only in their report text
        // (scorching sun and rainstorm). Value 6 is the snow branch. Any other value skips the
        // weather report and goes straight to enemyAction.
        if (GameStatus.currentWeather == 1)
        {
            //提前执行暴晒的杀死指令，此时物块的当前生命值无法决定其最终是否被杀死，所以才放在这里
            for (int i = GameStatus.blockList.Count; i >= 1; i--)
            {
                // The loop runs from the last index down, so if a damage call removes the current
                // block, lower indexes still point at blocks not yet visited. Only blocks whose
                // type is ordered after purify in the enum are damaged; the report text calls
                // these enemies.
                if (GameStatus.blockList[i - 1].Type > BlockInfo.blockType.purify)
                {
                    GameStatus.blockList[i - 1].getWeatherDamage();//调用对应格子的受天气影响掉血令
                }
            }

            // eventStr is replaced here rather than appended to, so this report starts fresh for
            // the weather conclusion scene.
            GameStatus.eventStr = "暴晒天气影响：\n";
            GameStatus.eventStr += "    双倍光能源（5*2）。\n";
            GameStatus.eventStr += "    全体敌人遭受20%的最大生命值伤害。\n";
            GameStatus.eventStr += "    我方平均每单位面积生命格损失" + 4 * GameStatus.playerStatus.TreeMultiple + "点资源\n";
            // The loss is the life-block count times 4 times TreeMultiple, rounded to an int. For
            // example, 7 blocks with TreeMultiple 1.1 gives 7 × 4.4 = 30.8, which rounds to 31.
            // The message repeats the same expression, so it matches the amount actually
            // subtracted.
            GameStatus.eventStr += "共损失" + GameStatus.getLifeBlockCount(true) + " X " + 4 * GameStatus.playerStatus.TreeMultiple + " = " + Mathf.RoundToInt(GameStatus.getLifeBlockCount(true) * 4 * GameStatus.playerStatus.TreeMultiple) + "资源。\n";
            // Nothing here keeps money from going below zero.
            GameStatus.playerStatus.money -= Mathf.RoundToInt(GameStatus.getLifeBlockCount(true) * 4 * GameStatus.playerStatus.TreeMultiple);
            GameStatus.eventStr += "您还剩下资源：" + GameStatus.playerStatus.money + "\n";

            // This branch does not call enemyAction; the flow stops at the weather conclusion
            // scene.
            GameStatus.currentSceneState = GameStatus.sceneState.dayConclusionWeatherBonus;//转移到环境影响结算场景

        }
        else if (GameStatus.currentWeather == 5)
        {
            //提前执行暴雨的杀死指令，此时物块的当前生命值无法决定其最终是否被杀死，所以才放在这里
            for (int i = GameStatus.blockList.Count; i >= 1; i--)
            {
                // Same reverse-order damage pass as the sun branch, with the same purify type
                // cut-off.
                if (GameStatus.blockList[i - 1].Type > BlockInfo.blockType.purify)
                {
                    GameStatus.blockList[i - 1].getWeatherDamage();//调用对应格子的受天气影响掉血令
                }
            }

            GameStatus.eventStr = "暴雨天气影响：\n";
            GameStatus.eventStr += "    双倍水能源（5*2）。\n";
            GameStatus.eventStr += "    全体敌人遭受20%的最大生命值伤害。\n";
            GameStatus.eventStr += "    我方平均每单位面积生命格损失" + 4 * GameStatus.playerStatus.TreeMultiple + "点资源\n";
            GameStatus.eventStr += "共损失" + GameStatus.getLifeBlockCount(true) + " X " + 4 * GameStatus.playerStatus.TreeMultiple + " = " + Mathf.RoundToInt(GameStatus.getLifeBlockCount(true) * 4 * GameStatus.playerStatus.TreeMultiple) + "资源。\n";
            // Same rounded formula as the sun branch, also subtracted from money.
            GameStatus.playerStatus.money -= Mathf.RoundToInt(GameStatus.getLifeBlockCount(true) * 4 * GameStatus.playerStatus.TreeMultiple);
            GameStatus.eventStr += "您还剩下资源：" + GameStatus.playerStatus.money + "\n";
            GameStatus.currentSceneState = GameStatus.sceneState.dayConclusionWeatherBonus;//转移到环境影响结算场景
        }
        else if (GameStatus.currentWeather == 6)
        {
            // Snow deals no damage here. Its speed halving is applied through getSnowed in
            // generateNextDayWeather when value 6 is chosen.
            GameStatus.eventStr = "雪天影响：\n";
            GameStatus.eventStr += "    全体敌人分裂速度和技能速度减半。\n";
            GameStatus.eventStr += "    我方平均每单位面积生命格奖励" + 4 * GameStatus.playerStatus.TreeMultiple + "点资源。\n";
            GameStatus.eventStr += "共获得" + GameStatus.getLifeBlockCount(true) + " X " + 4 * GameStatus.playerStatus.TreeMultiple + " = " + Mathf.RoundToInt(GameStatus.getLifeBlockCount(true) * 4 * GameStatus.playerStatus.TreeMultiple) + "资源。\n";
            // Snow is the only weather branch that adds resources instead of removing them.
            GameStatus.playerStatus.money += Mathf.RoundToInt(GameStatus.getLifeBlockCount(true) * 4 * GameStatus.playerStatus.TreeMultiple);
            GameStatus.eventStr += "您还剩下资源：" + GameStatus.playerStatus.money + "\n";
            GameStatus.currentSceneState = GameStatus.sceneState.dayConclusionWeatherBonus;//转移到环境影响结算场景
        }
        else
        {
            // With no special weather there is no report to show, so the enemy phase runs in the
            // same call.
            enemyAction();//执行敌方的动作（在黄昏流程中）
        }
    }

    /// <summary>
    /// 执行敌方的动作（在黄昏流程中）
    /// </summary>
    private void enemyAction()
    {
        // Set when playback finds the recorded steps do not match a division. After the division
        // loop it triggers the error message and quitRecord.
        bool isRecordStepLost = false;//录像步骤是否缺失
        GameStatus.eventStr = string.Empty;
        GameStatus.eventLines = 0;
        // Both arrays have one slot per block type. They make sure only one report line per type
        // is written per dusk, even when many blocks of that type act.
        bool[] hasDivided = new bool[13];//13种物块类型是否已经分裂了
        bool[] hasCasted = new bool[13];//13种物块类型是否已经施放了技能
        for (int i = 1; i <= 13; i++)
        {
            hasDivided[i - 1] = false;
            hasCasted[i - 1] = false;
        }

        //累加分裂条和技能条，并执行反伤技的技能结算阶段
        for (int i = GameStatus.blockList.Count; i >= 1; i--)
        {
            // Both bars grow by their speed each dusk. For example, a divide bar at 90 with
            // DivideSpd 30 reaches 120 and triggers a division below.
            GameStatus.blockList[i - 1].CurrentDivideBar += GameStatus.blockList[i - 1].DivideSpd;
            GameStatus.blockList[i - 1].CurrentSkillBar += GameStatus.blockList[i - 1].SkillSpd;
            //太阳焰
            if (GameStatus.blockList[i - 1].Type == BlockInfo.blockType.fire && !hasCasted[8])
            {
                // The fire skill is reported and applied once per dusk as soon as any fire block
                // exists. It does not wait for the skill bar to reach 100.
                GameStatus.eventLines += 2;
                hasCasted[8] = true;
                GameStatus.eventStr += GameStatus.blockList[i - 1].Name + GameStatus.blockList[i - 1].SkillActionStr
                    + (-1 * GameStatus.playerStatus.resourceRobbedToday[0]) + "\n";
                // Adds the day's robbed amount in slot 0 back to money, while the message shows
                // that amount negated.
                GameStatus.playerStatus.money += GameStatus.playerStatus.resourceRobbedToday[0];
            }
            //唯心水
            if (GameStatus.blockList[i - 1].Type == BlockInfo.blockType.water && !hasCasted[9])
            {
                // Works like the fire case but uses robbed slot 1 and flag slot 9.
                GameStatus.eventLines += 2;
                hasCasted[9] = true;
                GameStatus.eventStr += GameStatus.blockList[i - 1].Name + GameStatus.blockList[i - 1].SkillActionStr
                + (-1 * GameStatus.playerStatus.resourceRobbedToday[1]) + "\n";
                GameStatus.playerStatus.money += GameStatus.playerStatus.resourceRobbedToday[1];
            }
        }

        // The remaining-money line is added only when at least one refund line was written in the
        // loop above.
        if (GameStatus.eventLines > 0)
        {
            GameStatus.eventLines += 1;
            GameStatus.eventStr += "您还剩下资源：" + GameStatus.playerStatus.money + "\n";
        }

        //执行其他技能
        for (int i = GameStatus.blockList.Count; i >= 1; i--)
        {
            // Subtracting 100 keeps any overflow. A bar at 120 casts and keeps 20. Because this is
            // an if and not a loop, a block casts at most once per dusk even if its bar is 200 or
            // more.
            if (GameStatus.blockList[i - 1].CurrentSkillBar >= 100)
            {
                GameStatus.blockList[i - 1].CurrentSkillBar -= 100;
                // The switch only decides whether a report line is written. A break inside a case
                // skips the message but still reaches castSkill.
                switch (GameStatus.blockList[i - 1].Type)
                {
                    case BlockInfo.blockType.earth:
                        if (hasCasted[6])
                        {
                            break;
                        }
                        else
                        {
                            hasCasted[6] = true;
                            GameStatus.eventLines += 2;
                            GameStatus.eventStr += GameStatus.blockList[i - 1].Name + GameStatus.blockList[i - 1].SkillActionStr + "\n";
                        }
                        break;
                    case BlockInfo.blockType.holy:
                        if (hasCasted[10])
                        {
                            break;
                        }
                        else
                        {
                            hasCasted[10] = true;
                            GameStatus.eventLines += 2;
                            GameStatus.eventStr += GameStatus.blockList[i - 1].Name + GameStatus.blockList[i - 1].SkillActionStr + "\n";
                        }
                        break;
                    case BlockInfo.blockType.dark:
                        if (hasCasted[11])
                        {
                            break;
                        }
                        else
                        {
                            hasCasted[11] = true;
                            GameStatus.eventLines += 2;
                            GameStatus.eventStr += GameStatus.blockList[i - 1].Name + GameStatus.blockList[i - 1].SkillActionStr + "\n";
                        }
                        break;
                    case BlockInfo.blockType.friend:
                        if (hasCasted[12])
                        {
                            break;
                        }
                        else
                        {
                            hasCasted[12] = true;
                            // Friend skill messages count as one display line; the other skill
                            // types count as two.
                            GameStatus.eventLines += 1;
                            GameStatus.eventStr += GameStatus.blockList[i - 1].Name + GameStatus.blockList[i - 1].SkillActionStr + "\n";
                        }
                        break;
                    default: break;

                }
                // castSkill runs for every block whose bar reached 100, whatever its type and
                // whether a line was reported.
                GameStatus.blockList[i - 1].castSkill();
            }
        }

        //执行分裂的判定步骤
        for (int i = GameStatus.blockList.Count; i >= 1; i--)
        {
            // Any block whose divide bar reaches 100 spawns one new block carrying its type,
            // level, HP percentage and boss flag. The overflow above 100 is kept for the next
            // dusk.
            if (GameStatus.blockList[i - 1].CurrentDivideBar >= 100)
            {
                GameStatus.blockList[i - 1].CurrentDivideBar -= 100;
                //在此处统合所有的敌方生成方式
                //放入新的敌方物块类型，等级，血量百分比和Boss状态
                if (GameStatus.isInRecordPlayingMode)
                {
                    //注意：记录是基于所有的时间节点的，所在这个阶段所有的记录都不会被跳过
                    if (GameStatus.currentRecordStepId > GameRecordBank.recList[GameStatus.currentRecordPlayingId - 1].recDayList[GameStatus.currentDay].recordStepList.Count && GameStatus.getBlankCount() == 0)
                    {
                        // When the day's recorded steps are exhausted and no blank cell is left,
                        // playback places the enemy live and ends the game, matching the full-grid
                        // state in which recording stopped.
                        GameStatus.randomPutEnemy(GameStatus.blockList[i - 1].Type, GameStatus.blockList[i - 1].Level,
                        GameStatus.blockList[i - 1].HpPct, GameStatus.blockList[i - 1].IsBoss);//与录制时一样：培养皿满了，分裂不出新病怪
                        GameStatus.isToGameover = false;
                        GameStatus.currentSceneState = GameStatus.sceneState.gameover;
                        return;
                    }
                    // Recorded steps ran out while divisions still need placements, so the
                    // playback no longer matches this game.
                    if (GameStatus.currentRecordStepId > GameRecordBank.recList[GameStatus.currentRecordPlayingId - 1].recDayList[GameStatus.currentDay].recordStepList.Count)
                    {
                        isRecordStepLost = true;
                        print("11111");
                        // This break leaves the whole division loop. The error is handled once,
                        // after the loop.
                        break;
                    }
                    // Steps are numbered from 1, so currentRecordStepId - 1 is the list index. The
                    // next recorded step must be an enemy placement for a division to replay.
                    if (GameRecordBank.recList[GameStatus.currentRecordPlayingId - 1].recDayList[GameStatus.currentDay].recordStepList[GameStatus.currentRecordStepId - 1].action
                        != GameRecordStep.actionType.getEnemy)
                    {
                        isRecordStepLost = true;
                        print("day = " + GameStatus.currentDay + ",step=" + GameStatus.currentRecordStepId + ",action=" + GameRecordBank.recList[GameStatus.currentRecordPlayingId - 1].recDayList[GameStatus.currentDay].recordStepList[GameStatus.currentRecordStepId - 1].action);
                        break;
                    }
                    // A return value of 1 from putEnemyInRecord ends playback at once.
                    if (GameStatus.putEnemyInRecord(0) == 1)
                    {
                        quitRecord();
                        return;
                    }
                    // The step counter advances only after a successful replayed placement, so the
                    // next division reads the next step.
                    GameStatus.currentRecordStepId += 1;
                }
                else
                {
                    // In live play the new block goes to a random free cell with the parent's
                    // stats.
                    GameStatus.randomPutEnemy(GameStatus.blockList[i - 1].Type, GameStatus.blockList[i - 1].Level,
                    GameStatus.blockList[i - 1].HpPct, GameStatus.blockList[i - 1].IsBoss);
                }

                // isToGameover is set by the placement calls. It is cleared before switching
                // scenes so the next check does not see a stale value.
                if (GameStatus.isToGameover)
                {
                    GameStatus.isToGameover = false;
                    GameStatus.currentSceneState = GameStatus.sceneState.gameover;//转移到游戏结束场景
                    return;
                }

                // The division report is per type. Later blocks of a type that already divided
                // still spawn but add no line.
                if (hasDivided[(int)GameStatus.blockList[i - 1].Type - 1])
                {
                    continue;
                }

                GameStatus.eventStr += GameStatus.blockList[i - 1].Name + "分裂了……\n";
                GameStatus.eventLines += 1;

                hasDivided[(int)GameStatus.blockList[i - 1].Type - 1] = true;
            }
        }

        // The flag is checked only after the loop ends, so any placements made before the mismatch
        // stay on the board.
        if (isRecordStepLost)
        {
            GameStatus.printErrorInfoBullet(GameStatus.errorMsgType.recordStepLost);
            quitRecord();
            return;
        }

        //回复所有可恢复的状态
        for (int i = 1; i <= GameStatus.blockList.Count; i++)
        {
            // Debuff recovery runs after skills and divisions so that effects active during this
            // dusk still applied to them.
            GameStatus.blockList[i - 1].recoverFromDebuff();
        }

        // An empty eventStr means no skill, refund or division happened, so the invasion check
        // runs in the same call instead of showing an empty report.
        if (GameStatus.eventStr == string.Empty)
        {
            //优先判定随机事件入侵
            checkEvent();//检验入侵事件
        }
        else
        {
            //转移到黄昏结算敌人行动的场景
            GameStatus.currentSceneState = GameStatus.sceneState.dayConclusionEnemyAction;
        }
    }

    /// <summary>
    /// 检查入侵事件（在黄昏流程中）
    /// </summary>
    private void checkEvent()
    {
        // The invasion report starts empty. Whether it is still empty at the end decides which
        // scene comes next.
        GameStatus.eventStr = string.Empty;
        GameStatus.eventLines = 0;

        // isInInvade stays set while this method places invaders.
        GameStatus.isInInvade = true;
        if (GameStatus.isInRecordPlayingMode)
        {
            // Playback takes every consecutive enemy-placement step left in the day's record as an
            // invasion.
            while (GameStatus.currentRecordStepId <= GameRecordBank.recList[GameStatus.currentRecordPlayingId - 1].recDayList[GameStatus.currentDay].recordStepList.Count)
            {
                if (GameRecordBank.recList[GameStatus.currentRecordPlayingId - 1].recDayList[GameStatus.currentDay].recordStepList[GameStatus.currentRecordStepId - 1].action ==
                    GameRecordStep.actionType.getEnemy)
                {
                    // As in the division loop, a result of 1 from putEnemyInRecord ends playback.
                    if (GameStatus.putEnemyInRecord(0) == 1)
                    {
                        quitRecord();
                        return;
                    }
                    GameStatus.eventLines += 1;
                    // The recorded enemyId counts from 1, so subtracting 1 gives the index into
                    // blockName.
                    GameStatus.eventStr += "入侵了1只" + GameStatus.blockName[GameRecordBank.recList[GameStatus.currentRecordPlayingId - 1].recDayList[GameStatus.currentDay].
                        recordStepList[GameStatus.currentRecordStepId - 1].enemyId - 1] + "……\n";

                    if (GameStatus.isToGameover)
                    {
                        GameStatus.isToGameover = false;
                        GameStatus.currentSceneState = GameStatus.sceneState.gameover;//转移到游戏结束场景
                        return;
                    }
                }
                else
                {
                    // The loop stops at the first step that is not a placement, without advancing
                    // the counter, so that step stays next in line.
                    break;
                }
                GameStatus.currentRecordStepId += 1;
            }
        }
        else
        {
            // Map events are numbered from 1, and the current stage is looked up as currentStage -
            // 1.
            for (int i = 1; i <= MapBank.myMap.stageList[GameStatus.currentStage - 1].eventCount; i++)
            {
                // Only the first event whose dayId matches the current day is used, because of the
                // break after its blocks are placed.
                if (MapBank.myMap.stageList[GameStatus.currentStage - 1].eventList[i - 1].dayId == GameStatus.currentDay)
                {
                    for (int j = 1; j <= MapBank.myMap.stageList[GameStatus.currentStage - 1].eventList[i - 1].blockCount; j++)
                    {
                        // Blocks flagged for random placement use full HP (1f) and the event's
                        // type, level and boss flag.
                        if (MapBank.myMap.stageList[GameStatus.currentStage - 1].eventList[i - 1].isRandomPosition[j - 1])
                        {
                            //随机位置入侵
                            GameStatus.randomPutEnemy(MapBank.myMap.stageList[GameStatus.currentStage - 1].eventList[i - 1].blockType[j - 1],
                                MapBank.myMap.stageList[GameStatus.currentStage - 1].eventList[i - 1].blockLevel[j - 1],
                                1f,
                                MapBank.myMap.stageList[GameStatus.currentStage - 1].eventList[i - 1].isBoss[j - 1]);

                            if (GameStatus.isToGameover)
                            {
                                GameStatus.isToGameover = false;
                                GameStatus.currentSceneState = GameStatus.sceneState.gameover;//转移到游戏结束场景
                                return;
                            }
                        }
                        else
                        {
                            //指定位置入侵
                            GameStatus.currentCol = Mathf.RoundToInt(MapBank.myMap.stageList[GameStatus.currentStage - 1].eventList[i - 1].blockPosition[j - 1].x);
                            // Fixed positions store the column in x and the row in y, both counted
                            // from 1. They are rounded to ints because the position is a Vector2.
                            GameStatus.currentRow = Mathf.RoundToInt(MapBank.myMap.stageList[GameStatus.currentStage - 1].eventList[i - 1].blockPosition[j - 1].y);

                            // An occupied target cell does not block the invader; it falls back to
                            // a random free cell.
                            if (GameStatus.hasBlock[GameStatus.currentRow - 1, GameStatus.currentCol - 1] > 0)
                            {
                                //如果此处已经存在物块，则改为随机位置入侵
                                GameStatus.randomPutEnemy(MapBank.myMap.stageList[GameStatus.currentStage - 1].eventList[i - 1].blockType[j - 1],
                                    MapBank.myMap.stageList[GameStatus.currentStage - 1].eventList[i - 1].blockLevel[j - 1],
                                 1f,
                                    MapBank.myMap.stageList[GameStatus.currentStage - 1].eventList[i - 1].isBoss[j - 1]);

                                if (GameStatus.isToGameover)
                                {
                                    GameStatus.isToGameover = false;
                                    GameStatus.currentSceneState = GameStatus.sceneState.gameover;//转移到游戏结束场景
                                    return;
                                }
                            }
                            else
                            {
                                // Placing at a fixed cell sets the display flag for
                                // checkCellDisplay to create the sprite, and adds the block's data
                                // to blockList.
                                GameStatus.isToAddCell[
                                  GameStatus.currentRow - 1,
                                  GameStatus.currentCol - 1,
                                  (int)MapBank.myMap.stageList[GameStatus.currentStage - 1].eventList[i - 1].blockType[j - 1] - 1]
                                  = true;

                                // Invaders always start at full HP.
                                GameStatus.blockList.Add(
                                    new BlockInfo(MapBank.myMap.stageList[GameStatus.currentStage - 1].eventList[i - 1].blockType[j - 1],
                                    MapBank.myMap.stageList[GameStatus.currentStage - 1].eventList[i - 1].blockLevel[j - 1],
                                    1f,
                                    MapBank.myMap.stageList[GameStatus.currentStage - 1].eventList[i - 1].isBoss[j - 1]));
                                //生成一个物块信息

                                if (GameStatus.isInRecordPlayingMode)
                                {
                                }
                                else
                                {
                                    // Live placements at fixed cells are appended to the newest
                                    // record under the current day as enemy-placement steps, with
                                    // the think time and position, so playback can replay them.
                                    GameRecordBank.recList[GameRecordBank.recList.Count - 1].recDayList[GameStatus.currentDay].recordStepList.Add(new GameRecordStep(
                                        GameStatus.currentThinkTime,
                                        GameRecordStep.actionType.getEnemy,
                                        new Vector2(GameStatus.currentCol, GameStatus.currentRow),
                                        (int)MapBank.myMap.stageList[GameStatus.currentStage - 1].eventList[i - 1].blockType[j - 1],
                                        MapBank.myMap.stageList[GameStatus.currentStage - 1].eventList[i - 1].blockLevel[j - 1],
                                        1f,
                                        MapBank.myMap.stageList[GameStatus.currentStage - 1].eventList[i - 1].isBoss[j - 1]));//记录敌方生成步骤
                                }

                                // Filling the last blank cell ends the game straight away, without
                                // reporting the rest of the event.
                                if (GameStatus.getBlankCount() <= 0)
                                {
                                    GameStatus.currentSceneState = GameStatus.sceneState.gameover;//转移到游戏结束场景
                                    return;
                                }
                            }
                        }
                        // Every invader placed through this loop adds one line naming its type.
                        // The type enum counts from 1 into blockName.
                        GameStatus.eventLines += 1;
                        GameStatus.eventStr += "入侵了1只" + GameStatus.blockName[(int)MapBank.myMap.stageList[GameStatus.currentStage - 1].eventList[i - 1].blockType[j - 1] - 1] + "……\n";
                    }
                    // Stops after the first matching event, so two events on the same day do not
                    // both fire.
                    break;
                }
            }
        }
        // The invasion phase is over, so placements after this point are not treated as invasions.
        GameStatus.isInInvade = false;

        // A full grid ends the game even when the invasion loop placed nothing, for example after
        // divisions filled it.
        if (GameStatus.getBlankCount() <= 0)
        {
            GameStatus.currentSceneState = GameStatus.sceneState.gameover;//转移到游戏结束场景
            return;
        }

        if (GameStatus.eventStr != string.Empty)
        {
            //转移到黄昏结算入侵事件的场景

            if (GameStatus.currentDay == 0)
            {
                // On day 0 the invasion report is not shown; the flow moves straight to choosing
                // the next day's weather.
                generateNextDayWeather();
                return;
            }
            else
            {
                // On later days the invasion report is shown first.
                GameStatus.currentSceneState = GameStatus.sceneState.dayConclusionIntrusionEvent;
                return;
            }
        }
        else if (GameStatus.currentDay == 0)
        {
            generateNextDayWeather();
        }
        else
        {
            // With no invasion on a day after day 0, the stage-end check runs at once.
            checkStageEnding();
        }
    }

    /// <summary>
    /// 当行动和事件的阶段全部结束之后，检查关卡结束条件（在黄昏流程中）
    /// </summary>
    private void checkStageEnding()
    {
        // Stage goals are tested in a fixed order: boss stage, clear-all stage, resource target,
        // then plain survival for a number of days. Only the first one that applies is checked.
        if (MapBank.myMap.stageList[GameStatus.currentStage - 1].isForBoss)
        {
            // The helper may set finalConclusion itself. Its result is read from the scene state
            // just below.
            GameStatus.checkHasClearAllBoss();

            if (GameStatus.currentSceneState == GameStatus.sceneState.finalConclusion)//转移到通关场景
            {
                //Boss阶段判定已经结束
            }
            else if (MapBank.myMap.stageList[GameStatus.currentStage - 1].isDaysDeadline)
            {
                // With a deadline, reaching the stage's day limit without meeting the goal ends
                // the game. For example, with days = 10, day 10 is game over and day 9 moves on to
                // night.
                if (GameStatus.currentDay >= MapBank.myMap.stageList[GameStatus.currentStage - 1].days)
                {
                    GameStatus.currentSceneState = GameStatus.sceneState.gameover;//转移到游戏结束场景
                }
                else
                {
                    // Sets the camera to transition 2 with a one-second countdown, which
                    // cameraChange plays as the move into night.
                    cameraTransId = 2;
                    GameStatus.currentSceneState = GameStatus.sceneState.dayToNight;//转移到夜晚场景
                    CD = 1f;
                }
            }
            else
            {
                // Without a deadline, reaching day 255 counts as a stage clear.
                if (GameStatus.currentDay >= 255)
                {
                    GameStatus.currentSceneState = GameStatus.sceneState.finalConclusion;//转移到通关场景
                }
                else
                {
                    cameraTransId = 2;
                    GameStatus.currentSceneState = GameStatus.sceneState.dayToNight;//转移到夜晚场景
                    CD = 1f;
                }
            }
        }
        else if (MapBank.myMap.stageList[GameStatus.currentStage - 1].isForClear)
        {
            // Same flow as the boss stage, but the goal check is clearing all enemies.
            GameStatus.checkHasClearAllEnemy();

            if (GameStatus.currentSceneState == GameStatus.sceneState.finalConclusion)//转移到通关场景
            {
                //清除全部敌人阶段判定已经结束
            }
            else if (MapBank.myMap.stageList[GameStatus.currentStage - 1].isDaysDeadline)
            {
                if (GameStatus.currentDay >= MapBank.myMap.stageList[GameStatus.currentStage - 1].days)
                {
                    GameStatus.currentSceneState = GameStatus.sceneState.gameover;//转移到游戏结束场景
                }
                else
                {
                    cameraTransId = 2;
                    GameStatus.currentSceneState = GameStatus.sceneState.dayToNight;//转移到夜晚场景
                    CD = 1f;
                }
            }
            else
            {
                if (GameStatus.currentDay >= 255)
                {
                    GameStatus.currentSceneState = GameStatus.sceneState.finalConclusion;//转移到通关场景
                }
                else
                {
                    cameraTransId = 2;
                    GameStatus.currentSceneState = GameStatus.sceneState.dayToNight;//转移到夜晚场景
                    CD = 1f;
                }
            }
        }
        else if (MapBank.myMap.stageList[GameStatus.currentStage - 1].resourcesRequest > 0)
        {
            // Same flow again, with the goal being the requested amount of resources.
            GameStatus.checkGotRequestResource();

            if (GameStatus.currentSceneState == GameStatus.sceneState.finalConclusion)//转移到通关场景
            {
                //资源数量需求阶段判定已经结束
            }
            else if (MapBank.myMap.stageList[GameStatus.currentStage - 1].isDaysDeadline)
            {
                if (GameStatus.currentDay >= MapBank.myMap.stageList[GameStatus.currentStage - 1].days)
                {
                    GameStatus.currentSceneState = GameStatus.sceneState.gameover;//转移到游戏结束场景
                }
                else
                {
                    cameraTransId = 2;
                    GameStatus.currentSceneState = GameStatus.sceneState.dayToNight;//转移到夜晚场景
                    CD = 1f;
                }
            }
            else
            {
                if (GameStatus.currentDay >= 255)
                {
                    GameStatus.currentSceneState = GameStatus.sceneState.finalConclusion;//转移到通关场景
                }
                else
                {
                    cameraTransId = 2;
                    GameStatus.currentSceneState = GameStatus.sceneState.dayToNight;//转移到夜晚场景
                    CD = 1f;
                }
            }
        }
        else
        {
            // A stage with no other goal is cleared by surviving until its day count.
            if (GameStatus.currentDay >= MapBank.myMap.stageList[GameStatus.currentStage - 1].days)
            {
                GameStatus.currentSceneState = GameStatus.sceneState.finalConclusion;//转移到通关场景
            }
            else
            {
                cameraTransId = 2;
                GameStatus.currentSceneState = GameStatus.sceneState.dayToNight;//转移到夜晚场景
                CD = 1f;
            }
        }
    }

    /// <summary>
    /// 生成次日天气
    /// </summary>
    private void generateNextDayWeather()
    {
        // Playback reuses the weather recorded for this day, so the game can replay
        // deterministically.
        if (GameStatus.isInRecordPlayingMode)
        {
            GameStatus.currentWeather = GameRecordBank.recList[GameStatus.currentRecordPlayingId - 1].recDayList[GameStatus.currentDay].weather;
        }
        else
        {
            if (MapBank.myMap.stageList[GameStatus.currentStage - 1].isWeatherInCircle)
            {
                // In cycle mode the 1-based cycle id selects the weather, then advances and wraps.
                // With a pool length of 3, id 3 uses pool[2] and resets the id to 1.
                GameStatus.currentWeather = MapBank.myMap.stageList[GameStatus.currentStage - 1].weatherPool[GameStatus.currentWeatherCircleId - 1];
                if (GameStatus.currentWeatherCircleId >= MapBank.myMap.stageList[GameStatus.currentStage - 1].weatherPoolLength)
                {
                    GameStatus.currentWeatherCircleId = 1;
                }
                else
                {
                    GameStatus.currentWeatherCircleId += 1;
                }
            }
            else
            {
                // Random.Range with int arguments excludes the upper bound, so n runs from 1 to
                // the pool length. Any entry can be picked, including the same one twice in a row.
                int n = UnityEngine.Random.Range(0, MapBank.myMap.stageList[GameStatus.currentStage - 1].weatherPoolLength) + 1;
                GameStatus.currentWeather = MapBank.myMap.stageList[GameStatus.currentStage - 1].weatherPool[n - 1];
            }
        }

        // Snow's speed reduction is applied as soon as the weather is chosen, and only to blocks
        // ordered after purify.
        if (GameStatus.currentWeather == 6)
        {
            for (int i = GameStatus.blockList.Count; i >= 1; i--)
            {
                if (GameStatus.blockList[i - 1].Type > BlockInfo.blockType.purify)
                {
                    GameStatus.blockList[i - 1].getSnowed();//调用对应格子的受雪天气影响中降低两个速度的代码
                }
            }
        }

        // Clears the flag so a fresh layout snapshot can be saved for the new day.
        GameStatus.yesterdayLayoutSaved = false;

        if (GameStatus.isInRecordPlayingMode == false)
        {
            // In live play, enemy counts and skill-order settings are rebuilt from the current
            // board before night starts.
            GameStatus.calcEnemyTypeCount(false);
            GameStatus.refreshSkillOrderSetting();//在黄昏一开始的这里，再次检验技能顺序合法性，并且如果需要就初始化
            GameStatus.refreshSkillOrderList();//重新刷新技能顺序列表
        }
        else
        {
            //回放模式的时候，跳过这一步
        }

        // Night is the default next scene. Endless mode may override it below.
        GameStatus.currentSceneState = GameStatus.sceneState.night;//转移到黑夜场景

        if (GameStatus.isInRecordPlayingMode)
        {
            //如果是录像状态的话，则跳过此步骤，严禁保存当前游戏
        }
        else
        {
            //记录次日的天气状态
            GameRecordBank.recList[GameRecordBank.recList.Count - 1].recDayList[GameStatus.currentDay].weather = GameStatus.currentWeather;

            // The slot is saved only after the chosen weather has been written into the record, so
            // the saved game and the record agree.
            GameStatus.saveCurrentGameSlotState();//保存当前游戏全局状态

            if (MapBank.myMap.stageList[GameStatus.currentStage - 1].isEndlessMode)
            {
                // In endless mode, every 15th day starting from day 3 (days 3, 18, 33 and so on)
                // goes to the mysterious-event preparation scene instead of night.
                if ((GameStatus.currentDay + 1) % 15 == 4)
                {
                    GameStatus.currentSceneState = GameStatus.sceneState.mysteriousEventPrepare;

                }
            }

        }

    }

    /// <summary>
    /// 重置关卡
    /// </summary>
    /// <param name="isResetCurrentDayZero">是否重置当前天数为0，如果为出击时则为true，其余时候都是false</param>
    private void resetStage(bool isResetCurrentDayZero = true)
    {
        // Pass false to keep the current day count. The default true resets the day count to 0.
        if (isResetCurrentDayZero)
        {
            GameStatus.currentDay = 0;
        }

        // Block unique ids start counting from zero again for the new stage.
        GameStatus.currentBlockUid = 0;//重置物块唯一ID计数器，从0开始重新计数
        GameStatus.hSliderBlockNum = 1f;//重置游戏过程中的5个格子数目滑动条

        // Covers the whole 9-row by 5-column grid, with 13 block types and 3 mark kinds per cell.
        for (int row = 0; row < 9; row++)
        {
            for (int col = 0; col < 5; col++)
            {
                for (int type = 0; type < 13; type++)
                {
                    GameStatus.isToAddCell[row, col, type] = false;
                    // Setting every remove flag makes the next checkCellDisplay pass destroy all
                    // existing cell and mark objects, while the cleared add flags prevent anything
                    // from being recreated.
                    GameStatus.isToRemoveCell[row, col, type] = true;
                }
                for (int mark = 0; mark < 3; mark++)
                {
                    GameStatus.isToAddAttackMark[row, col, mark] = false;
                    GameStatus.isToRemoveAttackMark[row, col, mark] = true;
                }
                // Both occupancy and block uid grids are zeroed, so every cell counts as blank
                // again.
                GameStatus.hasBlock[row, col] = 0;
                GameStatus.blockUid[row, col] = 0;
            }
        }

        GameStatus.blockList.Clear();
        GameStatus.isManualOrder = false;
        // Replacing the whole PlayerStatus resets money and every other player value to its
        // constructor defaults.
        GameStatus.playerStatus = new PlayerStatus();

        transform.localScale = new Vector3(1f, 1f, 1f);
        myCamera.transform.localPosition = new Vector3(0, 0, -10);

        // Moving the six weather backgrounds to x = -15 takes them off screen rather than
        // disabling them.
        for (int i = 0; i < 6; i++)
        {
            //隐藏天气贴图
            weatherBackPic[i].transform.localPosition = new Vector3(-15, 0);
        }
    }

    /// <summary>
    /// 相机的动效显示
    /// </summary>
    private void cameraChange()
    {
        // Transition 1 runs as CD falls toward 0. Scale shrinks toward 0.55, the day sprite fades
        // in, the night sprite fades out, and the camera rises toward cameraFixY. Each call
        // advances by one frame's Time.deltaTime.
        if (cameraTransId == 1)
        {
            CD -= Time.deltaTime;
            // For example, at CD = 0.5 the scale is 0.55 + 0.225 = 0.775.
            transform.localScale = new Vector3(0.55f + 0.45f * CD, 0.55f + 0.45f * CD, 1f);
            day.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f - CD);
            night.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, CD);
            myCamera.transform.localPosition = new Vector3(0f, TMConst.cameraFixY - CD * TMConst.cameraFixY, -10f);
            if (CD <= 0)
            {
                cameraTransId = 0; //0表示无效果
            }
        }
        else if (cameraTransId == 2)
        {
            // Transition 2 is the reverse of 1, started by checkStageEnding with CD = 1. Night
            // fades in, day fades out, and the camera returns to y = 0.
            CD -= Time.deltaTime;
            // Scale grows from 0.55 at CD = 1 to 1 at CD = 0. At CD = 0.5 it is also 0.775.
            transform.localScale = new Vector3(1f - 0.45f * CD, 1f - 0.45f * CD, 1f);
            night.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f - CD);
            day.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, CD);
            myCamera.transform.localPosition = new Vector3(0f, TMConst.cameraFixY * CD, -10f);
            if (CD <= 0)
            {
                cameraTransId = 0; //0表示无效果
            }
        }
    }

    /// <summary>
    /// 显影块高亮标记出现或隐藏
    /// </summary>
    private void checkCellDisplay()
    {
        int rowId = 0;
        int colId = 0;

        // A hide request takes priority over a show request in the same call. The show id is left
        // untouched until a later call.
        if (GameStatus.isToHideShineCell)
        {
            shineCell.transform.localPosition = new Vector3(-100f, 0f, 0f);//把高亮显示块放到画面外面
            GameStatus.isToHideShineCell = false;
        }
        else
        {
            if (GameStatus.isToShowShineCellPositionId > 0)
            {
                // The position id counts cells from 1 across rows of 5. For example, id 7 gives
                // row ceil(1.4) = 2 and column 6 % 5 + 1 = 2, placed at (-0.96, 2.4). An id of 0
                // means nothing is pending.
                rowId = Mathf.CeilToInt(GameStatus.isToShowShineCellPositionId * 0.2f);
                colId = (GameStatus.isToShowShineCellPositionId - 1) % 5 + 1;
                shineCell.transform.localPosition = new Vector3(-1.92f + (colId - 1) * 0.96f, 4.32f - rowId * 0.96f, 0f);
                GameStatus.isToShowShineCellPositionId = 0;
            }
        }


        // Applies the pending remove and add flags for every cell, then clears them, so each
        // request is handled once.
        for (int row = 0; row < 9; row++)
        {
            for (int col = 0; col < 5; col++)
            {
                for (int type = 0; type < 13; type++)
                {
                    // Removal runs before the add check, so a cell flagged for both in the same
                    // pass is destroyed and then rebuilt.
                    if (GameStatus.isToRemoveCell[row, col, type])//如果要删除该位置的方格，就进行删除
                    {
                        //显示或移除方块状态
                        Destroy(cells[row, col, type]);
                        cells[row, col, type] = null;//清空该对象的引用
                        GameStatus.isToRemoveCell[row, col, type] = false;
                    }
                    if (GameStatus.isToAddCell[row, col, type])
                    {
                        // The prefab index picks one of several sets of 13 block prefabs through
                        // blockPicType. The position centers the five columns on column index 2.
                        // Row 0, column 0 lands at (-1.92, 3.36) plus the type's offset, the same
                        // point the highlight uses for position id 1.
                        if (cells[row, col, type] == null)
                        {
                            //显示方块
                            cells[row, col, type] = Instantiate(blockList[type + GameStatus.blockPicType * 13],
                            new Vector3((col - 2) * 0.96f + GameStatus.cellOffsetX[type], -(row - 4.5f) * 0.96f - 0.96f + GameStatus.cellOffsetY[type], 0f),
                            Quaternion.Euler(0, 0, 0), transform);
                            // The Instantiate position is in world space. Setting localPosition
                            // afterwards places the cell correctly relative to the parent, whose
                            // scale cameraChange alters.
                            cells[row, col, type].transform.localPosition =
                                new Vector3((col - 2) * 0.96f + GameStatus.cellOffsetX[type], -(row - 4.5f) * 0.96f - 0.96f + GameStatus.cellOffsetY[type], 0f);
                            GameStatus.isToAddCell[row, col, type] = false;//今日不应再出现了
                        }
                        else
                        {
                            // If an object already exists at that slot, it is kept, a diagnostic
                            // with the step id is printed, and the add request is dropped.
                            print("存在会引发BUG的代码，坐标是（" + row + "," + col + "," + type + "),step=" + GameStatus.currentRecordStepId);
                            GameStatus.isToAddCell[row, col, type] = false;//今日不应再出现了
                        }
                    }
                }
                for (int mark = 0; mark < 3; mark++)
                {
                    // Marks use the same remove-then-add order and grid coordinates as cells, with
                    // their own per-kind offsets.
                    if (GameStatus.isToRemoveAttackMark[row, col, mark])
                    {
                        //显示或移除攻击标志
                        Destroy(marks[row, col, mark]);
                        GameStatus.isToRemoveAttackMark[row, col, mark] = false;
                    }
                    if (GameStatus.isToAddAttackMark[row, col, mark])
                    {
                        // Unlike cells, a mark is created without checking whether one already
                        // exists at that slot.
                        marks[row, col, mark] = Instantiate(markList[mark],
                            new Vector3((col - 2) * 0.96f + GameStatus.markOffsetX[mark], -(row - 4.5f) * 0.96f - 0.96f + GameStatus.markOffsetY[mark], 0f),
                            Quaternion.Euler(0, 0, 0), transform);
                        marks[row, col, mark].transform.localPosition =
                            new Vector3((col - 2) * 0.96f + GameStatus.markOffsetX[mark], -(row - 4.5f) * 0.96f - 0.96f + GameStatus.markOffsetY[mark], 0f);
                        GameStatus.isToAddAttackMark[row, col, mark] = false;//今日不应再出现了
                    }
                }
            }

        }

    }

    /// <summary>
    /// 背景图片移动实现
    /// </summary>
    private void backgroundMoving()
    {
        // The background scrolls only in menu-style scenes. Every other scene hides it.
        if (GameStatus.currentSceneState == GameStatus.sceneState.title ||
            GameStatus.currentSceneState == GameStatus.sceneState.dictionaryList ||
            GameStatus.currentSceneState == GameStatus.sceneState.dictionaryText ||
            GameStatus.currentSceneState == GameStatus.sceneState.stageList ||
            GameStatus.currentSceneState == GameStatus.sceneState.rankList ||
            GameStatus.currentSceneState == GameStatus.sceneState.authorInfo ||
            GameStatus.currentSceneState == GameStatus.sceneState.pause ||
            GameStatus.currentSceneState == GameStatus.sceneState.enemyList ||
            GameStatus.currentSceneState == GameStatus.sceneState.theEndOfGame ||
            GameStatus.currentSceneState == GameStatus.sceneState.stagePrepare ||
            GameStatus.currentSceneState == GameStatus.sceneState.areYouSureToQuit ||
            GameStatus.currentSceneState == GameStatus.sceneState.restartGame ||
            GameStatus.currentSceneState == GameStatus.sceneState.libraryList ||
            GameStatus.currentSceneState == GameStatus.sceneState.playModeList ||
            GameStatus.currentSceneState == GameStatus.sceneState.versionInfo ||
            GameStatus.currentSceneState == GameStatus.sceneState.areYouSureToQuitGame ||
            GameStatus.currentSceneState == GameStatus.sceneState.setting ||
            GameStatus.currentSceneState == GameStatus.sceneState.settingInNight ||
            GameStatus.currentSceneState == GameStatus.sceneState.localDataWarning ||
            GameStatus.currentSceneState == GameStatus.sceneState.saveRecordOrNot ||
            GameStatus.currentSceneState == GameStatus.sceneState.recordList ||
            GameStatus.currentSceneState == GameStatus.sceneState.recordChoosed ||
            GameStatus.currentSceneState == GameStatus.sceneState.bankList ||
            GameStatus.currentSceneState == GameStatus.sceneState.expandRecMaxCount ||
            GameStatus.currentSceneState == GameStatus.sceneState.vCoinShop ||
            GameStatus.currentSceneState == GameStatus.sceneState.holyBookList ||
            GameStatus.currentSceneState == GameStatus.sceneState.holyBookReading)
        {
            // f is the fractional part of Time.time, so the scroll repeats every second. At
            // Time.time 12.25, f = 0.25 and the layer sits at (-0.27, -0.23).
            float f = Time.time - Mathf.FloorToInt(Time.time);
            backLayer.transform.localPosition = new Vector3(-1.08f * f, -0.92f * f, 0f);
            backLayer.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
        }
        else
        {
            // Outside the listed scenes the background is hidden by setting its alpha to 0; it is
            // not moved or disabled.
            backLayer.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
        }
    }
}
