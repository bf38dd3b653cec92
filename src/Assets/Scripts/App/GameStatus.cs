/*
 * Holds the game's global state as static fields and the operations on it: a 9-row by 5-column
 * board, the block list, the scene state, the player's money and tree, settings and the record
 * bank. Board cells are addressed 1-based, as [row-1, col-1]. A block's list id is its 1-based
 * position in blockList, while its Uid stays fixed; methods that keep a block across changes store
 * Uids and resolve them through getBlockId. Placing, selling, skill and event actions append a
 * GameRecordStep to recDayList[currentDay] of the last record in GameRecordBank.recList, except
 * during replay. Saving and loading go through PlayerPrefs keys that must match between the save
 * and load methods.
 */
using UnityEngine;
using System.Collections.Generic;

// 游戏的全局状态：场景、棋盘、玩家、存档、录像
public static class GameStatus {

	/// <summary>
	/// The UI branches on currentSceneState. It starts at localDataWarning and moves to night when
	/// a saved game is restored.
	/// </summary>
	public enum sceneState {
		areYouSureToQuit, areYouSureToQuitGame, authorInfo, bankList, checkEnemy, day, dayConclusionEnemyAction,
		dayConclusionGetResources, dayConclusionIntrusionEvent, dayConclusionWeatherBonus, dayToNight,
		dictionaryList, dictionaryText, enemyList, expandRecMaxCount, finalConclusion, gameover, holyBookList,
		holyBookReading, libraryList, loadLayout, localDataWarning, mysteriousEvent, mysteriousEventPrepare,
		night, nightChoosing, nightToDay, pause, playModeList, rankList, recordChoosed, recordList,
		recordPrepare, restartGame, saveLayout, saveRecordOrNot, setSkillOrder, setting, settingInNight,
		shantui, stageList, stagePrepare, theEndOfGame, title, toAttackEnemy, vCoinShop, versionInfo
	};

	public enum errorMsgType {
		atLeastOneObject, autoLayoutSlotCanNotSave, functionLocked, notEnoughCoin, recordListMax, recordMaxCountMax,
		recordStepLost, recordZeroStep, sigilLocked3, sigilLocked4, sigilLocked5, stageLocked,
		notEnoughMoney, noSpaceForSigil, noSkill, hasBeenAttacked, canNotPurify
	};

	// 棋盘
	public static int[,] hasBlock = new int[9,5];
	/// <summary>
	/// Uid of the block covering each cell. getBlockId(row, col) turns it into a blockList index.
	/// </summary>
	public static int[,] blockUid = new int[9,5];
	/// <summary>
	/// The third index is block type minus one (13 types). refreshSetting sets both the remove and
	/// the add flag for a block's center cell.
	/// </summary>
	public static bool[,,] isToAddCell = new bool[9,5,13];
	public static bool[,,] isToRemoveCell = new bool[9,5,13];
	public static bool[,,] isToAddAttackMark = new bool[9,5,3];
	public static bool[,,] isToRemoveAttackMark = new bool[9,5,3];
	public static List<BlockInfo> blockList = new List<BlockInfo>();
	public static int currentBlockUid = 0;
	public static int currentChoiceBlockId = 0;
	public static int currentRow = 1;
	public static int currentCol = 1;
	public static bool isToHideShineCell = true;
	public static int isToShowShineCellPositionId = 0;
	public static float[] cellOffsetX = new float[]{0f, 0.48f, 0.48f, -0.48f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f};
	public static float[] cellOffsetY = new float[]{-0.48f, 0f, 0.48f, -0.48f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f};
	public static float[] markOffsetX = new float[]{-0.3f, 0f, 0.3f};
	public static float[] markOffsetY = new float[]{0.3f, 0.3f, 0.3f};
	public static int blockPicType = 0;

	// 白天的能量流
	public static int[,,] resourceCollected = new int[9,5,2];
	public static bool[,,] energyIsComplete = new bool[512,5,2];
	public static int[,] resourcesOfTheFlow = new int[5,2];
	public static int[,] previousStepResourcesOfTheFlow = new int[5,2];
	public static int[] resourcesComplete = new int[2];
	public static int[] flowsOfTheDay = new int[2];
	public static int[,] energyMultiple = new int[,]{{2, 1, 1, 1, 1, 1}, {1, 1, 1, 1, 2, 1}};
	public static int[] sunOfWeather = new int[]{5, 5, 3, 1, 0, 1};
	public static int[] waterOfWeather = new int[]{0, 1, 3, 5, 5, 1};
	/// <summary>
	/// The five flows enter at these columns. Their x positions follow (col-3)*0.96: column 3 is at
	/// 0, column 1 at -1.92 and column 5 at 1.92.
	/// </summary>
	public static int[] flowStartCol = new int[]{3, 2, 4, 1, 5};
	public static float[] flowStartPositionX = new float[]{0f, -0.96f, 0.96f, -1.92f, 1.92f};

	// 场景与流程
	public static sceneState currentSceneState = sceneState.localDataWarning;
	public static sceneState previousSceneState = sceneState.title;
	public static int currentStage = 1;
	public static int currentStagePrePage = 1;
	public static int currentDay = 0;
	public static int currentWeather = 3;
	public static int currentWeatherCircleId = 1;
	public static int currentRestartCount = 0;
	public static int eventLines = 0;
	/// <summary>
	/// 99 means the last run did not reach the top ten. updateRankList sets it to 1 to 10
	/// otherwise.
	/// </summary>
	public static int currentRank = 99;
	public static float currentThinkTime = 0f;
	public static float moveCD = 0.5f;
	public static bool isNight = false;
	public static bool isInInvade = false;
	public static bool isToGameover = false;
	public static bool yesterdayLayoutSaved = false;
	public static string eventStr = string.Empty;
	public static string jokeStr = string.Empty;
	public static string shantuiStr = string.Empty;

	// 数据表
	public static string[] blockName = new string[]{"1号生命格", "2号生命格", "3号生命格", "4号生命格", "5号生命格",
		"风病怪", "土病怪", "石病怪", "火病怪", "水病怪", "圣病怪", "暗病怪", "益生怪"};
	public static int[] lifeBlockPrice = new int[]{27, 27, 22, 22, 16};
	/// <summary>
	/// Entry i-1 is the stage number at which life block i unlocks, compared with
	/// slotStatus.levelProgress. Stage 1 unlocks blocks 1 and 2 together.
	/// </summary>
	public static int[] sigilOpenStage = new int[]{1, 1, 5, 9, 13};
	/// <summary>
	/// Indexed by stage-1. Row 20 (stage 21) is endless mode, matching MapBank stageList[20], and
	/// row 21 is replay.
	/// </summary>
	public static string[,] stageName = new string[,]{
		{"1-1", "初识光与水"}, {"1-2", "第一只病怪"}, {"1-3", "限时收集"}, {"1-4", "土病怪首领"},
		{"2-1", "坚守三天"}, {"2-2", "石病怪来袭"}, {"2-3", "高级风病怪"}, {"2-4", "石病怪首领"},
		{"3-1", "火病怪来袭"}, {"3-2", "水病怪来袭"}, {"3-3", "五天丰收"}, {"3-4", "火病怪首领"},
		{"4-1", "富足的清扫"}, {"4-2", "资源冲刺"}, {"4-3", "风中收集"}, {"4-4", "圣病怪之群"},
		{"5-1", "土地丰收"}, {"5-2", "混乱入侵"}, {"5-3", "暗病怪之夜"}, {"5-4", "最终决战"},
		{"无尽", "无尽模式"}, {"回放", "录像回放"}, {"", ""}};
	/// <summary>
	/// Indexed by currentStage-1 in showHints, so it runs parallel to stageName.
	/// </summary>
	public static string[] preStageTips = new string[]{
		"1号生命格竖放，阳光从上往下流过它时会收集资源。",
		"用杀菌技能消灭风病怪，它每天都会分裂。",
		"天气按晴、多云、雨轮换，趁晴天多铺生命格。",
		"BOSS有更高的生命值，集中攻击它。",
		"撑过三天就算胜利，别让病怪占满棋盘。",
		"石病怪会挡住能量流，尽早清除它们。",
		"高级风病怪血量很高，先积攒资源再出手。",
		"限期内消灭石病怪BOSS，其余的可以暂时不管。",
		"火病怪会掠夺阳光资源，优先消灭顶行的火病怪。",
		"水病怪会掠夺水资源，优先消灭底行的水病怪。",
		"五天内攒够资源，多利用双倍能量的天气。",
		"火病怪BOSS等级很高，先养大树再攻击。",
		"开局资源充足，用5号生命格的友化技能对付残血病怪。",
		"五天内攒够1888资源，合理铺设生命格。",
		"风病怪分裂很快，边收集边清理。",
		"圣病怪会给全体回血，先消灭它们。",
		"土病怪很多，八天内攒够8000资源。",
		"第7天会出现大量益生怪，它们会变异成病怪。",
		"暗病怪会石化全场，尽快消灭它们。",
		"最终BOSS是满级益生怪，想办法在16天内打败它。",
		"无尽模式：尽量存活更多天数。",
		"录像回放中。",
		""};
	public static string[] playerSkillName = new string[]{"杀菌", "吸能", "减速", "绝境杀", "友化"};
	/// <summary>
	/// Nine layout slots. Slot 9 (index 8) is filled automatically by resetSigil and is refused for
	/// manual saves.
	/// </summary>
	public static BlockLayout[] myLayouts = new BlockLayout[9];

	// 玩家
	public static PlayerStatus playerStatus = new PlayerStatus();
	public static SlotStatus slotStatus = new SlotStatus();
	public static bool isCompleteLoadLayout = false;
	public static bool isLoadingOccupied = false;
	public static bool wrongOrNoneTempRecord = false;

	// 技能
	public static int currentSkillToOrder = 1;
	public static int orderAttackStepId = 1;
	public static int currentEnemyInfoPage = 1;
	/// <summary>
	/// Six enemies per page: 7 entries give 2 pages, and an empty list gives 0.
	/// </summary>
	public static int EnemyInfoPageCount {
		get { return Mathf.CeilToInt(enemyInfoList.Count / 6f); }
	}
	public static bool isManualOrder = false;
	public static bool orderSettingChanged = false;
	public static bool darkSkillCasted = false;
	public static List<int> orderBlockIdList = new List<int>();
	public static List<BlockInfo.blockType> enemyTypeList = new List<BlockInfo.blockType>();
	public static List<int> enemyInfoList = new List<int>();
	public static float hSliderBlockNum = 1f;
	public static float hSliderScale = 1f;
	public static float hSliderOrderAttribute = 0f;
	public static float hSliderOrderEnemy = 0f;
	public static float hSliderOrderType = 0f;

	// 界面
	public static List<TextBullet> textBulletList = new List<TextBullet>();
	public static List<WeatherEffectBullet> weatherBulletList = new List<WeatherEffectBullet>();
	public static int currentTextBulletUid = 0;
	public static int textBulletSize = 24;
	public static int currentDictId = 1;
	public static int cheatCode = 0;
	public static int cheatCode2 = 0;
	public static bool isDisplayFPS = false;
	public static bool isInHugeLoad = false;
	public static bool longPushJustUsed = false;
	public static bool isPushDownInNight = false;
	public static bool isResetProgressPressDown = false;
	public static bool isClearRecordPressDown = false;
	public static bool isFastDictListWay = false;
	public static bool isFastDictWay = false;
	public static float soundVolume = 1f;
	public static float nightPushDownCD = 0f;
	public static float resetProgressCD = 0f;
	public static float clearRecordCD = 0f;
	public static float quitRecordProgressCD = 0f;
	/// <summary>
	/// One flag per sound id 1 to 3, set by playSound(id) at index id-1.
	/// </summary>
	public static bool[] isSoundStart = new bool[3];

	// 商店与笔记
	public static bool hasLoadShopFile = false;
	public static int currentVCoinShopPage = 1;
	public static int currentHolyAdvertisementId = 1;
	public static int currentHolyAdvertisementStep = 1;
	public static float currentHolyBookCD = 0f;

	// 录像
	public static int recordFormVersion = 1;
	public static int currentBundleVersion = 14;
	public static int currentRecordPlayingId = 1;
	public static int currentRecordStepId = 1;
	public static int currentRecordListPage = 1;
	public static int preRecDays = 0;
	public static int preRecSizeKB = 0;
	public static int preRecBalanceVersion = 0;
	public static bool isInRecordPlayingMode = false;
	public static bool hasLoadRecordBank = false;
	public static bool prepareToDeleteCurrentTempRecord = false;
	/// <summary>
	/// One brief line for each of the six rows on a record list page.
	/// </summary>
	public static string[] preLoadBriefInListStr = new string[6];
	public static string preRecName = string.Empty;
	public static string preRecAuthorName = string.Empty;
	public static string preRecRuleStr = string.Empty;
	public static string preRecTimeStr = string.Empty;
	public static string preRecDate = string.Empty;

	#region 存档与设置
	/// <summary>
	/// Reads settings first, then progress, ranks, record counts, shop and book state. Any
	/// exception aborts the rest and shows the shantui scene with the message.
	/// </summary>
	public static void loadCurrentGameSlotState() {
		try {
			slotStatus.playerName = PlayerPrefs.GetString("playerName", slotStatus.playerName);
			moveCD = PlayerPrefs.GetFloat("moveCD", 0.5f);
			blockPicType = PlayerPrefs.GetInt("blockPicType", 0);
			soundVolume = PlayerPrefs.GetFloat("soundVolume", 1f);
			isDisplayFPS = PlayerPrefs.GetInt("isDisplayFPS", 0) == 1;
			slotStatus.levelProgress = PlayerPrefs.GetInt("levelProgress", 1);
			if(PlayerPrefs.HasKey("rankList")) {
				slotStatus.rankListLoadFromXml(PlayerPrefs.GetString("rankList", string.Empty));
			}
			// Default capacity is 20. costOfRecMaxCountExpand relies on that base.
			GameRecordBank.maxCount = PlayerPrefs.GetInt("recordMaxCount", 20);
			GameRecordBank.trueCount = PlayerPrefs.GetInt("recordCount", 0);	// 仓库满没满，开局和存录像前就要知道
			if(PlayerPrefs.HasKey("shopBoughtState")) {
				ShopBank.loadShopState(PlayerPrefs.GetString("shopBoughtState", string.Empty));
			}
			if(PlayerPrefs.HasKey("holyBookWatchState")) {
				GameBookBank.loadWatchStateListFromXml(PlayerPrefs.GetString("holyBookWatchState", string.Empty));
			}
			if(PlayerPrefs.GetInt("isInGame", 0) == 1) {
				// An empty record is appended for loadGameInProgress to fill as the last entry. It
				// is removed again when the temp record is missing or too short.
				GameRecordBank.recList.Add(new GameRecord(string.Empty, string.Empty, string.Empty, 0));
				loadGameInProgress();
				if(wrongOrNoneTempRecord) {
					GameRecordBank.recList.RemoveAt(GameRecordBank.recList.Count-1);
				}
			} else {
				currentSceneState = sceneState.localDataWarning;
			}
		} catch(System.Exception e) {
			shantuiStr = "存档无法读取（" + e.Message + "）";
			currentSceneState = sceneState.shantui;
		}
	}

	/// <summary>
	/// Settings and rank list are always written. The in-progress game is written only at night,
	/// outside replay and with a record present, so at any other moment isInGame becomes 0 and the
	/// next launch does not resume.
	/// </summary>
	public static void saveCurrentGameSlotState() {
		saveSetting();
		PlayerPrefs.SetInt("levelProgress", slotStatus.levelProgress);
		PlayerPrefs.SetString("rankList", slotStatus.RankListXmlString);
		if(currentSceneState == sceneState.night && !isInRecordPlayingMode && GameRecordBank.recList.Count > 0) {
			PlayerPrefs.SetInt("isInGame", 1);
			PlayerPrefs.SetInt("currentStage", currentStage);
			PlayerPrefs.SetInt("currentDay", currentDay);
			PlayerPrefs.SetInt("currentWeather", currentWeather);
			PlayerPrefs.SetInt("currentWeatherCircleId", currentWeatherCircleId);
			PlayerPrefs.SetFloat("currentThinkTime", currentThinkTime);
			PlayerPrefs.SetInt("currentRestartCount", currentRestartCount);
			PlayerPrefs.SetInt("money", playerStatus.money);
			PlayerPrefs.SetInt("treeExp", playerStatus.TreeExp);
			// Each block's XML is concatenated inside one blockList element, and
			// loadGameInProgress reads it back by its block tags.
			string blocks = "<blockList>";
			for(int i = 1; i <= blockList.Count; i++) {
				blocks += blockList[i-1].BlockInfoXmlString;
			}
			PlayerPrefs.SetString("blockList", blocks + "</blockList>");
			PlayerPrefs.SetInt("currentBlockUid", currentBlockUid);
			for(int i = 1; i <= 9; i++) {
				PlayerPrefs.SetString("layout" + i, myLayouts[i-1].XmlString);
			}
			// The endless stage's XML is stored with the game and reloaded before the board is
			// rebuilt.
			PlayerPrefs.SetString("endlessStage", MapBank.myMap.stageList[20].StageInfoXML);
			PlayerPrefs.SetString("tempRecord", GameRecordBank.recList[GameRecordBank.recList.Count-1].RecordXmlString);
		} else {
			PlayerPrefs.SetInt("isInGame", 0);
		}
	}

	// 读取进行中的对局（当晚开始时的状态），录像放在recList的最后一个
	private static void loadGameInProgress() {
		// Restores the state saved at the start of the night. The stored tempRecord is loaded into
		// the last entry of recList.
		currentStage = PlayerPrefs.GetInt("currentStage", 1);
		MapBank.myMap.stageList[20].loadFromXml(PlayerPrefs.GetString("endlessStage", MapBank.myMap.stageList[20].StageInfoXML));
		currentDay = PlayerPrefs.GetInt("currentDay", 0);
		currentWeather = PlayerPrefs.GetInt("currentWeather", 3);
		currentWeatherCircleId = PlayerPrefs.GetInt("currentWeatherCircleId", 1);
		currentThinkTime = PlayerPrefs.GetFloat("currentThinkTime", 0f);
		currentRestartCount = PlayerPrefs.GetInt("currentRestartCount", 0);
		playerStatus = new PlayerStatus();
		playerStatus.money = PlayerPrefs.GetInt("money", 0);
		playerStatus.loadTreeExp(PlayerPrefs.GetInt("treeExp", 0));
		System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
		xmlDoc.LoadXml(PlayerPrefs.GetString("blockList", "<blockList></blockList>"));
		// The counter is reset before the blocks are rebuilt. It then takes the larger of its
		// value after rebuilding and the saved counter.
		currentBlockUid = 0;
		foreach(System.Xml.XmlNode node in xmlDoc.GetElementsByTagName("block")) {
			blockList.Add(new BlockInfo(node.OuterXml));
		}
		// Layouts with no saved key stay as fresh BlockLayout(true) instances.
		currentBlockUid = Mathf.Max(currentBlockUid, PlayerPrefs.GetInt("currentBlockUid", 0));
		for(int i = 1; i <= 9; i++) {
			myLayouts[i-1] = new BlockLayout(true);
			if(PlayerPrefs.HasKey("layout" + i)) {
				myLayouts[i-1].loadFromXml(PlayerPrefs.GetString("layout" + i, string.Empty));
			}
		}
		// A record that fails to parse is flagged rather than thrown, so the caller can drop the
		// placeholder entry.
		try {
			GameRecordBank.recList[GameRecordBank.recList.Count-1].loadFromXml(PlayerPrefs.GetString("tempRecord", string.Empty));
			// Tonight's steps go to recDayList[currentDay], so the record needs at least
			// currentDay+1 days. On day 3, a count of 3 or less is flagged.
			if(GameRecordBank.recList[GameRecordBank.recList.Count-1].recDayList.Count <= currentDay) {
				wrongOrNoneTempRecord = true;
			}
		} catch {
			wrongOrNoneTempRecord = true;
		}
		yesterdayLayoutSaved = false;
		calcEnemyTypeCount(false);
		refreshSkillOrderSetting();
		refreshSkillOrderList();
		isNight = true;
		currentSceneState = sceneState.night;
	}

	// 从当天晚上开始：恢复当晚开始时保存的棋盘、资源和录像
	public static void loadInstantData() {
		// Uses the same restore as a resumed game, so a restart returns the board, money and
		// record to how they were when the night began.
		loadGameInProgress();
	}

	private static void saveSetting() {
		PlayerPrefs.SetString("playerName", slotStatus.playerName);
		PlayerPrefs.SetFloat("moveCD", moveCD);
		PlayerPrefs.SetInt("blockPicType", blockPicType);
		PlayerPrefs.SetFloat("soundVolume", soundVolume);
		PlayerPrefs.SetInt("isDisplayFPS", isDisplayFPS ? 1 : 0);
		PlayerPrefs.SetInt("levelProgress", slotStatus.levelProgress);
	}

	/// <summary>
	/// Besides saving settings, flags every block's center cell for removal and re-adding under its
	/// type. Row and column come from rounding CenterPosition y and x.
	/// </summary>
	public static void refreshSetting() {
		saveSetting();
		for(int i = 1; i <= blockList.Count; i++) {
			int row = Mathf.RoundToInt(blockList[i-1].CenterPosition.y);
			int col = Mathf.RoundToInt(blockList[i-1].CenterPosition.x);
			isToRemoveCell[row-1, col-1, (int)blockList[i-1].Type-1] = true;
			isToAddCell[row-1, col-1, (int)blockList[i-1].Type-1] = true;
		}
	}

	/// <summary>
	/// More days rank higher, and equal days rank by fewer whole seconds. From the first slot the
	/// run beats, lower entries shift down one and the tenth falls off. For example, beating slot 3
	/// moves old 3 to 4 and 9 to 10.
	/// </summary>
	public static void updateRankList() {
		int days = currentDay;
		int time = Mathf.FloorToInt(currentThinkTime);
		currentRank = 99;
		for(int i = 1; i <= 10; i++) {
			if(days > slotStatus.bestDays[i-1] || (days == slotStatus.bestDays[i-1] && time < slotStatus.bestTime[i-1])) {
				for(int j = 10; j > i; j--) {
					slotStatus.bestDays[j-1] = slotStatus.bestDays[j-2];
					slotStatus.bestTime[j-1] = slotStatus.bestTime[j-2];
				}
				slotStatus.bestDays[i-1] = days;
				slotStatus.bestTime[i-1] = time;
				currentRank = i;
				break;
			}
		}
		saveCurrentGameSlotState();
	}
	#endregion

	#region 界面工具
	public static void playSound(int id) {
		isSoundStart[id-1] = true;
	}

	public static Rect getBulletTextRect(int len) {
		// Starts at x = stdWidth with a random y in [100, 860-size) and a width of one size per
		// character. With the default size, 10 characters are 240 wide.
		return new Rect(TMConst.stdWidth, Random.Range(100, 860 - textBulletSize), len * textBulletSize, textBulletSize);
	}

	public static void printErrorInfoBullet(errorMsgType t) {
		string str = string.Empty;
		switch(t) {
		case errorMsgType.atLeastOneObject: str = "请至少选择一个攻击目标"; break;
		case errorMsgType.autoLayoutSlotCanNotSave: str = "9号布局是自动保存位，不能手动保存"; break;
		case errorMsgType.functionLocked: str = "该功能尚未开放"; break;
		case errorMsgType.notEnoughCoin: str = "代币不足"; break;
		case errorMsgType.recordListMax: str = "录像仓库已满，无法保存"; break;
		case errorMsgType.recordMaxCountMax: str = "录像仓库容量已达上限"; break;
		case errorMsgType.recordStepLost: str = "录像步骤缺失，无法继续播放"; break;
		case errorMsgType.recordZeroStep: str = "该录像没有任何步骤，无法播放"; break;
		// Names the stage that unlocks the block. sigilOpenStage[2] is 5, so stageName[4,0] gives
		// "2-1".
		case errorMsgType.sigilLocked3: str = "3号生命格在" + stageName[sigilOpenStage[2]-1, 0] + "解锁"; break;
		case errorMsgType.sigilLocked4: str = "4号生命格在" + stageName[sigilOpenStage[3]-1, 0] + "解锁"; break;
		case errorMsgType.sigilLocked5: str = "5号生命格在" + stageName[sigilOpenStage[4]-1, 0] + "解锁"; break;
		case errorMsgType.stageLocked: str = "该关卡尚未解锁"; break;
		case errorMsgType.notEnoughMoney: str = "资源不足"; break;
		case errorMsgType.noSpaceForSigil: str = "这里放不下该生命格"; break;
		case errorMsgType.noSkill: str = "没有对应的生命格，无法施展该技能"; break;
		case errorMsgType.hasBeenAttacked: str = "该病怪今晚已经被攻击过了"; break;
		case errorMsgType.canNotPurify: str = "该目标无法被友化"; break;
		}
		printErrorInfoBullet(str);
	}

	public static void printErrorInfoBullet(string str) {
		playSound(2);
		textBulletList.Add(new TextBullet(str, getBulletTextRect(str.Length), new Color(0f, 0f, 0f), 80f));
	}

	/// <summary>
	/// Produces minutes'seconds''. For example, 125.678 gives 2'5'', and with hundredths 2'5''67.
	/// Seconds are not zero-padded.
	/// </summary>
	public static string turnFloatToTime(float seconds, bool withHundredths) {
		int time = Mathf.FloorToInt(seconds);
		string str = (time / 60) + "'" + (time % 60) + "''";
		if(withHundredths) {
			str += Mathf.FloorToInt((seconds - time) * 100).ToString("00");
		}
		return str;
	}
	#endregion

	#region 放置生命格
	// 各生命格相对其中心格的占位（行，列）
	private static int[][] sigilShape(BlockInfo.blockType type) {
		// Offsets are (row, col) from the center cell. The attack block covers the center and
		// row+1, and purify covers the center and all four neighbours.
		switch(type) {
		case BlockInfo.blockType.attack: return new int[][]{new int[]{0, 0}, new int[]{1, 0}};
		case BlockInfo.blockType.suck: return new int[][]{new int[]{0, 0}, new int[]{0, 1}};
		case BlockInfo.blockType.slow: return new int[][]{new int[]{0, 0}, new int[]{-1, 0}, new int[]{0, 1}};
		case BlockInfo.blockType.gravity: return new int[][]{new int[]{0, 0}, new int[]{0, -1}, new int[]{1, 0}};
		case BlockInfo.blockType.purify: return new int[][]{new int[]{0, 0}, new int[]{0, -1}, new int[]{-1, 0}, new int[]{0, 1}, new int[]{1, 0}};
		default: return new int[][]{new int[]{0, 0}};
		}
	}

	/// <summary>
	/// Every covered cell must lie within rows 1 to 9 and columns 1 to 5 and be empty. One bad cell
	/// rejects the whole block.
	/// </summary>
	private static bool sigilFits(BlockInfo.blockType type, int row, int col) {
		foreach(int[] cell in sigilShape(type)) {
			int r = row + cell[0];
			int c = col + cell[1];
			if(r < 1 || r > 9 || c < 1 || c > 5 || hasBlock[r-1, c-1] != 0) {
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Base price times TreeMultiple, rounded with Mathf.RoundToInt (halves go to even). For
	/// example, 27 with a multiple of 1.5 gives 40.5, which rounds to 40.
	/// </summary>
	private static int sigilPrice(BlockInfo.blockType type) {
		return Mathf.RoundToInt(lifeBlockPrice[(int)type-1] * playerStatus.TreeMultiple);
	}

	/// <summary>
	/// Steps are kept only while playing live, so a replay does not rewrite the record it is
	/// reading.
	/// </summary>
	private static void addStep(GameRecordStep step) {
		if(!isInRecordPlayingMode) {
			GameRecordBank.recList[GameRecordBank.recList.Count-1].recDayList[currentDay].recordStepList.Add(step);
		}
	}

	/// <summary>
	/// Checks space first, then money. While loading a layout, a blocked cell sets
	/// isLoadingOccupied and a shortage clears isCompleteLoadLayout, so the caller can tell the two
	/// apart.
	/// </summary>
	public static bool tryPutSigil(BlockInfo.blockType type, int row, int col, bool showErrors, bool isLoadingLayout) {
		if(!sigilFits(type, row, col)) {
			if(isLoadingLayout) {
				isLoadingOccupied = true;
			}
			if(showErrors) {
				printErrorInfoBullet(errorMsgType.noSpaceForSigil);
			}
			return false;
		}
		if(playerStatus.money < sigilPrice(type)) {
			if(isLoadingLayout) {
				isCompleteLoadLayout = false;
			}
			if(showErrors) {
				printErrorInfoBullet(errorMsgType.notEnoughMoney);
			}
			return false;
		}
		// The target cell is stored in currentRow and currentCol just before the BlockInfo is
		// constructed and the step recorded. The step stores the position as (col, row).
		currentRow = row;
		currentCol = col;
		blockList.Add(new BlockInfo(type, 1));
		playerStatus.money -= sigilPrice(type);
		addStep(new GameRecordStep(currentThinkTime, GameRecordStep.actionType.put, new Vector2(col, row), (int)type));
		playSound(3);
		return true;
	}

	public static void tryPutSigilSingle(BlockInfo.blockType type) {
		tryPutSigil(type, currentRow, currentCol, true, false);
	}

	/// <summary>
	/// Scans cells in row-major order from the current cell to cell 45. From row 2, column 3 the
	/// scan starts at pos 8, which maps back as (7/5)+1=2 and 7%5+1=3. It stops after n placements
	/// or when money runs short, and gives one error only if nothing was placed.
	/// </summary>
	public static void tryPutSigilMultiple(BlockInfo.blockType type, int n) {
		int placed = 0;
		for(int pos = (currentRow - 1) * 5 + currentCol; pos <= 45 && placed < n && playerStatus.money >= sigilPrice(type); pos++) {
			if(sigilFits(type, (pos - 1) / 5 + 1, (pos - 1) % 5 + 1) && tryPutSigil(type, (pos - 1) / 5 + 1, (pos - 1) % 5 + 1, false, false)) {
				placed++;
			}
		}
		if(placed == 0) {
			printErrorInfoBullet(playerStatus.money < sigilPrice(type) ? errorMsgType.notEnoughMoney : errorMsgType.noSpaceForSigil);
		}
	}

	/// <summary>
	/// Uses the cheapest unlocked block price and clamps money/price to 1 to 10. For example, money
	/// 100 with a cheapest price of 16 gives 6.
	/// </summary>
	public static int maxSigilCanPut() {
		int price = 0;
		for(int i = 1; i <= 5; i++) {
			if(sigilOpenStage[i-1] <= slotStatus.levelProgress && (price == 0 || sigilPrice((BlockInfo.blockType)i) < price)) {
				price = sigilPrice((BlockInfo.blockType)i);
			}
		}
		return Mathf.Min(10, Mathf.Max(1, playerStatus.money / Mathf.Max(1, price)));
	}

	/// <summary>
	/// Only life blocks can be sold. The refund is the price at the current TreeMultiple, not the
	/// amount paid.
	/// </summary>
	public static void sellSigil() {
		int id = getBlockId(currentRow, currentCol);
		if(id == 0 || blockList[id-1].Type > BlockInfo.blockType.purify) {
			return;
		}
		BlockInfo block = blockList[id-1];
		playerStatus.money += sigilPrice(block.Type);
		addStep(new GameRecordStep(currentThinkTime, GameRecordStep.actionType.sell, block.CenterPosition));
		block.removeThis(id);
		playSound(1);
	}

	public static void resetSigil() {
		// Center positions are collected before selling, so the loop does not walk blockList while
		// blocks are removed from it.
		List<Vector2> lifeBlocks = new List<Vector2>();
		for(int i = 1; i <= blockList.Count; i++) {
			if(blockList[i-1].Type <= BlockInfo.blockType.purify) {
				lifeBlocks.Add(blockList[i-1].CenterPosition);
			}
		}
		if(lifeBlocks.Count == 0) {
			return;
		}
		// The first reset since the last restore copies the board into slot 9 (live play only).
		if(!yesterdayLayoutSaved && !isInRecordPlayingMode) {
			myLayouts[8] = new BlockLayout(false);
			yesterdayLayoutSaved = true;
		}
		// One reset step records the count, and each sellSigil call below also records its own
		// sell step.
		addStep(new GameRecordStep(currentThinkTime, GameRecordStep.actionType.reset, lifeBlocks.Count));
		foreach(Vector2 p in lifeBlocks) {
			currentRow = Mathf.RoundToInt(p.y);
			currentCol = Mathf.RoundToInt(p.x);
			sellSigil();
		}
	}

	public static void exitSigilChoose() {
		if(currentSceneState != sceneState.finalConclusion) {
			currentSceneState = sceneState.night;
		}
		isToHideShineCell = true;
	}

	public static void showHints() {
		string str = preStageTips[currentStage-1];
		textBulletList.Add(new TextBullet(str, getBulletTextRect(str.Length), new Color(0f, 0f, 0f), 80f));
	}
	#endregion

	#region 棋盘查询
	/// <summary>
	/// Returns 0 for an empty cell. Otherwise it returns the 1-based list index of the block
	/// holding that cell's uid.
	/// </summary>
	public static int getBlockId(int row, int col) {
		if(hasBlock[row-1, col-1] == 0) {
			return 0;
		}
		return getBlockId(blockUid[row-1, col-1]);
	}

	/// <summary>
	/// A linear scan that returns 0 when no block has the uid, for example after the block was
	/// removed.
	/// </summary>
	public static int getBlockId(int uid) {
		for(int i = 1; i <= blockList.Count; i++) {
			if(blockList[i-1].Uid == uid) {
				return i;
			}
		}
		return 0;
	}

	public static int getBlankCount() {
		int count = 0;
		for(int i = 0; i < 9; i++) {
			for(int j = 0; j < 5; j++) {
				if(hasBlock[i, j] == 0) {
					count++;
				}
			}
		}
		return count;
	}

	/// <summary>
	/// byArea counts covered cells, so one purify block counts 5. Otherwise each life block counts
	/// once.
	/// </summary>
	public static int getLifeBlockCount(bool byArea) {
		int count = 0;
		if(byArea) {
			for(int i = 0; i < 9; i++) {
				for(int j = 0; j < 5; j++) {
					if(hasBlock[i, j] > 0 && hasBlock[i, j] <= (int)BlockInfo.blockType.purify) {
						count++;
					}
				}
			}
		} else {
			for(int i = 1; i <= blockList.Count; i++) {
				if(blockList[i-1].Type <= BlockInfo.blockType.purify) {
					count++;
				}
			}
		}
		return count;
	}

	public static int getEnemyBlockCount(bool includeFriend) {
		int count = 0;
		for(int i = 1; i <= blockList.Count; i++) {
			if(blockList[i-1].Type > BlockInfo.blockType.purify && (includeFriend || blockList[i-1].Type != BlockInfo.blockType.friend)) {
				count++;
			}
		}
		return count;
	}
	#endregion

	#region 病怪与关卡结束
	/// <summary>
	/// Picks uniformly among empty cells. A full board sets isToGameover with a message naming the
	/// enemy instead of placing it.
	/// </summary>
	public static void randomPutEnemy(BlockInfo.blockType type, int level, float hpPct, bool isBoss) {
		List<int> blanks = new List<int>();
		for(int i = 1; i <= 45; i++) {
			if(hasBlock[(i - 1) / 5, (i - 1) % 5] == 0) {
				blanks.Add(i);
			}
		}
		if(blanks.Count == 0) {
			isToGameover = true;
			jokeStr = "培养皿被" + blockName[(int)type-1] + "挤满了，再也放不下新的病怪……";
			return;
		}
		int pos = blanks[Random.Range(0, blanks.Count)];
		currentRow = (pos - 1) / 5 + 1;
		currentCol = (pos - 1) % 5 + 1;
		blockList.Add(new BlockInfo(type, level, hpPct, isBoss));
		addStep(new GameRecordStep(currentThinkTime, GameRecordStep.actionType.getEnemy, new Vector2(currentCol, currentRow), (int)type, level, hpPct, isBoss));
	}

	public static void checkGotRequestResource() {
		// A resourcesRequest of 0 means the stage has no resource goal.
		if(MapBank.myMap.stageList[currentStage-1].resourcesRequest > 0 && playerStatus.money >= MapBank.myMap.stageList[currentStage-1].resourcesRequest) {
			currentSceneState = sceneState.finalConclusion;
		}
	}

	public static void checkHasClearAllEnemy() {
		if(getEnemyBlockCount(false) == 0) {
			currentSceneState = sceneState.finalConclusion;
		}
	}

	public static void checkHasClearAllBoss() {
		for(int i = 1; i <= blockList.Count; i++) {
			if(blockList[i-1].IsBoss) {
				return;
			}
		}
		currentSceneState = sceneState.finalConclusion;
	}

	/// <summary>
	/// Announces each block whose unlock stage equals the current progress. At progress 1 that is
	/// blocks 1 and 2.
	/// </summary>
	public static void checkUnlockBlock() {
		for(int i = 1; i <= 5; i++) {
			if(sigilOpenStage[i-1] == slotStatus.levelProgress) {
				string str = "解锁了新的生命格：" + blockName[i-1];
				textBulletList.Add(new TextBullet(str, getBulletTextRect(str.Length), new Color(0f, 0f, 0f), 80f));
			}
		}
	}

	// 回放：把第a步（0为当前步）记录的病怪放回原位
	public static int putEnemyInRecord(int a) {
		// Steps are 1-based. a=0 means the current replay step.
		GameRecordStep step = GameRecordBank.recList[currentRecordPlayingId-1].recDayList[currentDay].recordStepList[(a == 0 ? currentRecordStepId : a) - 1];
		int row = Mathf.RoundToInt(step.centerPosition.y);
		int col = Mathf.RoundToInt(step.centerPosition.x);
		// Returns 1 and shows an error if the step is not an enemy arrival or its cell is already
		// taken. Returns 0 after placing the enemy.
		if(step.action != GameRecordStep.actionType.getEnemy || hasBlock[row-1, col-1] != 0) {
			printErrorInfoBullet(errorMsgType.recordStepLost);
			return 1;
		}
		currentRow = row;
		currentCol = col;
		blockList.Add(new BlockInfo((BlockInfo.blockType)step.enemyId, step.enemyLevel, step.hpPct, step.isBoss));
		return 0;
	}
	#endregion

	#region 技能
	/// <summary>
	/// Skill k's level is the number of blocks of type k, capped at 10, 10, 5, 5 and 3.
	/// </summary>
	public static void checkSkillLevel() {
		int[] maxLevel = new int[]{10, 10, 5, 5, 3};
		for(int k = 1; k <= 5; k++) {
			int count = 0;
			for(int i = 1; i <= blockList.Count; i++) {
				if((int)blockList[i-1].Type == k) {
					count++;
				}
			}
			playerStatus.skillLevel[k-1] = Mathf.Min(maxLevel[k-1], count);
		}
	}

	/// <summary>
	/// Skill 2 costs nothing. For skill 1 at level 3 and multiple 1: 10*1.5^2=22.5, which rounds to
	/// 22. For skill 3 at level 2: 2*2^2=8. Skills 4 and 5 read the block at currentChoiceBlockId,
	/// so that must be set first.
	/// </summary>
	public static int getPlayerSkillCost(int k, int lv) {
		switch(k) {
		case 1: return Mathf.RoundToInt(10 * Mathf.Pow(1.5f, lv - 1) * playerStatus.TreeMultiple);
		case 3: return Mathf.RoundToInt(2 * Mathf.Pow(2, lv) * playerStatus.TreeMultiple);
		case 4: return Mathf.RoundToInt(blockList[currentChoiceBlockId-1].Hpmax * (36 + lv - Mathf.Min(15, getBlankCount())) / 100f);
		case 5: return blockList[currentChoiceBlockId-1].HP;
		default: return 0;
		}
	}

	public static string getPlayerSkillDesc(int k, int lv) {
		switch(k) {
		case 1: return "造成" + Mathf.RoundToInt(20 * lv * playerStatus.TreeMultiple) + "点伤害";
		case 2: return "吸收" + Mathf.RoundToInt(4 * lv * playerStatus.TreeMultiple) + "点资源";
		case 3: return "使病怪的分裂和技能速度降低" + new int[]{40, 60, 80, 90, 95}[lv-1] + "%";
		case 4: return "造成最大生命值" + (36 + lv - Mathf.Clamp(getBlankCount(), 1, 15)) + "%的伤害";
		default: return "把生命值低于" + (10 + lv * 10) + "%的病怪变成益生怪";
		}
	}

	// 对blockList第id个病怪施放技能k：付费、记录、结算
	private static void castPlayerSkill(int k, int id) {
		// currentChoiceBlockId is set before the cost is taken, because the costs of skills 4 and
		// 5 depend on the target block.
		int lv = playerStatus.skillLevel[k-1];
		currentChoiceBlockId = id;
		BlockInfo block = blockList[id-1];
		currentRow = Mathf.RoundToInt(block.CenterPosition.y);
		currentCol = Mathf.RoundToInt(block.CenterPosition.x);
		// The cost is paid before the effect. Skill 2 then adds 4*lv*TreeMultiple back as absorbed
		// resources.
		playerStatus.money -= getPlayerSkillCost(k, lv);
		addStep(new GameRecordStep(currentThinkTime, GameRecordStep.actionType.skill, block.CenterPosition, k));
		switch(k) {
		case 1: block.getAttackDamge(lv); break;
		case 2:
			block.getSucked(lv);
			playerStatus.money += Mathf.RoundToInt(4 * lv * playerStatus.TreeMultiple);
			break;
		case 3: block.getSlowed(lv); break;
		case 4: block.getGravity(lv, getBlankCount()); break;
		case 5: block.getPurify(lv); break;
		}
	}

	// 技能k能否对blockList第id个病怪施放，不能时返回原因
	private static errorMsgType? skillRefusal(int k, int id) {
		// Checks run in order: no skill, already attacked, cannot purify (skill 5 only), then
		// money. The first failing check is returned, and null means the cast may go ahead.
		int lv = playerStatus.skillLevel[k-1];
		currentChoiceBlockId = id;
		if(lv <= 0) {
			return errorMsgType.noSkill;
		}
		if(blockList[id-1].HasBeenAttacked) {
			return errorMsgType.hasBeenAttacked;
		}
		if(k == 5 && (blockList[id-1].Type == BlockInfo.blockType.friend || !blockList[id-1].canBePurify(lv))) {
			return errorMsgType.canNotPurify;
		}
		if(playerStatus.money < getPlayerSkillCost(k, lv)) {
			return errorMsgType.notEnoughMoney;
		}
		return null;
	}

	public static void tryPlayerSkillSingle(int k) {
		errorMsgType? refusal = skillRefusal(k, currentChoiceBlockId);
		if(refusal != null) {
			printErrorInfoBullet(refusal.Value);
			return;
		}
		castPlayerSkill(k, currentChoiceBlockId);
		playSound(1);
		isToHideShineCell = true;
		currentSceneState = sceneState.night;
		checkGotRequestResource();
	}

	/// <summary>
	/// Mode 1 follows the sorted order list, and any other mode targets every enemy except friends.
	/// Both lists hold Uids.
	/// </summary>
	public static void tryPlayerSkillInGroup(int k, int mode) {
		List<int> targets = new List<int>();
		if(mode == 1) {
			targets.AddRange(orderBlockIdList);
		} else {
			for(int i = 1; i <= blockList.Count; i++) {
				if(blockList[i-1].Type > BlockInfo.blockType.purify && blockList[i-1].Type != BlockInfo.blockType.friend) {
					targets.Add(blockList[i-1].Uid);
				}
			}
		}
		int count = 0;
		errorMsgType? refusal = null;
		// orderAttackStepId is the shared step counter, so after the loop it is one past the last
		// target tried.
		for(orderAttackStepId = 1; orderAttackStepId <= targets.Count; orderAttackStepId++) {
			// Each Uid is resolved again, because earlier casts can remove blocks. Missing ones
			// are skipped.
			int id = getBlockId(targets[orderAttackStepId-1]);
			if(id == 0) {
				continue;
			}
			refusal = skillRefusal(k, id);
			// Lack of money or skill stops the whole group. Other refusals only skip that target.
			if(refusal == errorMsgType.notEnoughMoney || refusal == errorMsgType.noSkill) {
				break;
			}
			if(refusal == null) {
				castPlayerSkill(k, id);
				count++;
			}
		}
		if(count > 0) {
			playSound(1);
		}
		// 钱或技能不够时说明原因；一只也没打到时（都已攻击过、无法友化）也说明
		if(refusal != null && (count == 0 || refusal == errorMsgType.notEnoughMoney || refusal == errorMsgType.noSkill)) {
			printErrorInfoBullet(refusal.Value);
		}
		// 长按群攻后抬起手指，不再算作点击棋盘
		if(mode == 2) {
			longPushJustUsed = true;
		}
		isToHideShineCell = true;
		currentSceneState = sceneState.night;
		checkGotRequestResource();
	}

	/// <summary>
	/// Lists each enemy type present once, in type order 6 to 12, or up to 13 (the friend type)
	/// when includeFriend is set.
	/// </summary>
	public static void calcEnemyTypeCount(bool includeFriend) {
		enemyTypeList.Clear();
		for(int t = 6; t <= (includeFriend ? 13 : 12); t++) {
			for(int i = 1; i <= blockList.Count; i++) {
				if((int)blockList[i-1].Type == t) {
					enemyTypeList.Add((BlockInfo.blockType)t);
					break;
				}
			}
		}
	}

	public static void refreshSkillOrderSetting() {
		hSliderOrderType = Mathf.Clamp(hSliderOrderType, 0f, 1f);
		hSliderOrderAttribute = Mathf.Clamp(hSliderOrderAttribute, 0f, 3f);
		// The type filter falls back to "all" when fewer than two types remain or the slider
		// points past the list.
		if(enemyTypeList.Count < 2 || hSliderOrderEnemy > enemyTypeList.Count) {
			hSliderOrderEnemy = 0f;
		}
	}

	/// <summary>
	/// A manual order is left as it is. Otherwise the enemies matching the filter are ranked, and
	/// every block's OrderValue is reset to 0 first.
	/// </summary>
	public static void refreshSkillOrderList() {
		if(isManualOrder) {
			return;
		}
		// Enemy slider 0 means all types. A value n selects enemyTypeList[n-1].
		int enemyType = Mathf.RoundToInt(hSliderOrderEnemy);
		int attribute = Mathf.RoundToInt(hSliderOrderAttribute);
		List<BlockInfo> order = new List<BlockInfo>();
		for(int i = 1; i <= blockList.Count; i++) {
			blockList[i-1].OrderValue = 0;
			if(blockList[i-1].Type > BlockInfo.blockType.purify && blockList[i-1].Type != BlockInfo.blockType.friend
			   && (enemyType == 0 || enemyTypeList.Count < 2 || blockList[i-1].Type == enemyTypeList[enemyType-1])) {
				order.Add(blockList[i-1]);
			}
		}
		// 血量、血量%为升序；分裂、技能为越接近发动越靠前
		System.Comparison<BlockInfo> compare;
		if(attribute == 0) {
			compare = (a, b) => a.HP.CompareTo(b.HP);
		} else if(attribute == 1) {
			compare = (a, b) => a.HpPct.CompareTo(b.HpPct);
		} else if(attribute == 2) {
			compare = (a, b) => (b.DivideSpd + b.CurrentDivideBar).CompareTo(a.DivideSpd + a.CurrentDivideBar);
		} else {
			compare = (a, b) => (b.SkillSpd + b.CurrentSkillBar).CompareTo(a.SkillSpd + a.CurrentSkillBar);
		}
		List<BlockInfo> sorted = new List<BlockInfo>();
		foreach(BlockInfo block in order) {
			int at = 0;
			// Insertion sort: a new block goes after existing items that compare equal, so ties
			// keep list order.
			while(at < sorted.Count && compare(sorted[at], block) <= 0) {
				at++;
			}
			sorted.Insert(at, block);
		}
		// A type slider of 1 reverses the sort. Ranked blocks then get OrderValue 1, 2 and so on,
		// and their Uids fill orderBlockIdList.
		if(Mathf.RoundToInt(hSliderOrderType) == 1) {
			sorted.Reverse();
		}
		orderBlockIdList.Clear();
		for(int i = 1; i <= sorted.Count; i++) {
			sorted[i-1].OrderValue = i;
			orderBlockIdList.Add(sorted[i-1].Uid);
		}
	}

	public static void showOrderList() {
		string str = "attack order:";
		for(int i = 1; i <= orderBlockIdList.Count; i++) {
			str += " " + orderBlockIdList[i-1];
		}
		Debug.Log(str);
	}

	public static void startEnemyInfoList() {
		enemyInfoList.Clear();
		for(int i = 1; i <= blockList.Count; i++) {
			if(blockList[i-1].Type > BlockInfo.blockType.purify && blockList[i-1].Type != BlockInfo.blockType.friend) {
				enemyInfoList.Add(i);
			}
		}
		currentEnemyInfoPage = 1;
		currentSceneState = sceneState.enemyList;
	}
	#endregion

	#region 无尽模式的神秘事件
	/// <summary>
	/// The cost scales with TreeMultiple. Event 1 also scales with the experience table entry for
	/// the current day.
	/// </summary>
	public static int getMysteriousEventCost(int e) {
		switch(e) {
		case 1: return Mathf.RoundToInt(BlockInfo.expByLevelTable[currentDay] * 2 * 10 * playerStatus.TreeMultiple);
		case 2: return Mathf.RoundToInt(100 * playerStatus.TreeMultiple);
		case 5: return Mathf.RoundToInt(30 * playerStatus.TreeMultiple);
		default: return Mathf.RoundToInt(50 * playerStatus.TreeMultiple);
		}
	}

	public static void tryMysteriousEvent(int e) {
		// Refused when the tree is at level 100 or more (event 1), when the day is 244 or later
		// (event 2), when the weather is already 6 outside replay (event 4), or when money is
		// short.
		if((e == 1 && playerStatus.TreeLevel >= 100) || (e == 2 && currentDay >= 244) || (e == 4 && currentWeather == 6 && !isInRecordPlayingMode)
		   || playerStatus.money < getMysteriousEventCost(e)) {
			return;
		}
		playerStatus.money -= getMysteriousEventCost(e);
		addStep(new GameRecordStep(currentThinkTime, GameRecordStep.actionType.buyMysEvent, e));
		// Weather choices for events 3, 4 and 5, indexed by e-3. Event 4 always yields weather 6.
		int[][] weathers = new int[][]{new int[]{1, 5}, new int[]{6}, new int[]{2, 4, 3}};
		switch(e) {
		case 1:
			playerStatus.addTreeExp(BlockInfo.expByLevelTable[currentDay] * 2);
			break;
		case 2:
			// Skipping nine days adds nine empty record days live. In replay those days already
			// exist.
			for(int i = 1; i <= 9; i++) {
				if(!isInRecordPlayingMode) {
					GameRecordBank.recList[GameRecordBank.recList.Count-1].recDayList.Add(new GameRecordDay());
				}
			}
			if(isInRecordPlayingMode) {
				currentRecordStepId = 0;	// 回放：从九天后那天的第1步读起（调用处会再加1）
			}
			currentDay += 9;
			break;
		default:
			if(isInRecordPlayingMode) {
				currentWeather = GameRecordBank.recList[currentRecordPlayingId-1].recDayList[currentDay].weather;
			} else {
				// A live pick is random and written into the record day. A replay reads the stored
				// weather instead, so the outcome repeats.
				currentWeather = weathers[e-3][Random.Range(0, weathers[e-3].Length)];
				GameRecordBank.recList[GameRecordBank.recList.Count-1].recDayList[currentDay].weather = currentWeather;
			}
			if(e == 4 && !isInRecordPlayingMode) {	// 回放时当晚的雪天已经冻住了病怪
				for(int i = blockList.Count; i >= 1; i--) {
					if(blockList[i-1].Type > BlockInfo.blockType.purify) {
						blockList[i-1].getSnowed();
					}
				}
			}
			break;
		}
		playSound(1);
	}
	#endregion

	#region 录像、代币、商店、笔记
	public static void loadRecordBank() {
		// Records held before loading, such as the in-progress one, are kept and appended after
		// the stored bank. Stored records therefore fill ids 1 to trueCount.
		List<GameRecord> unsaved = new List<GameRecord>(GameRecordBank.recList);
		GameRecordBank.recList.Clear();
		GameRecordBank.trueCount = PlayerPrefs.GetInt("recordCount", 0);
		try {
			GameRecordBank.loadFromXml(PlayerPrefs.GetString("recordBank", "<recordBank></recordBank>"));
		} catch(System.Exception e) {
			GameRecordBank.recList.Clear();
			GameRecordBank.trueCount = 0;
			printErrorInfoBullet("录像仓库读取失败：" + e.Message);
		}
		// After a read failure the list holds only these kept records, and trueCount is 0.
		GameRecordBank.recList.AddRange(unsaved);
		hasLoadRecordBank = true;
	}

	public static void saveRecordBank() {
		PlayerPrefs.SetString("recordBank", GameRecordBank.RecordBankXmlString);
		PlayerPrefs.SetInt("recordCount", GameRecordBank.trueCount);
	}

	public static void saveRecordListMaxCount() {
		PlayerPrefs.SetInt("recordMaxCount", GameRecordBank.maxCount);
	}

	public static void preLoadBriefInList() {
		if(currentRecordListPage < 1) {
			currentRecordListPage = 1;	// 仓库为空时翻页得到第0页
		}
		for(int i = 1; i <= 6; i++) {
			// Page p shows ids (p-1)*6+1 to p*6, so page 2 shows 7 to 12. Ids beyond trueCount
			// stay blank.
			int id = (currentRecordListPage - 1) * 6 + i;
			if(id <= GameRecordBank.trueCount) {
				GameRecord record = GameRecordBank.recList[id-1];
				preLoadBriefInListStr[i-1] = record.recordName + "（" + record.authorName + "）\n" + record.rule.ruleString
					+ "  " + record.TrueDays + "天  " + record.date;
			} else {
				preLoadBriefInListStr[i-1] = string.Empty;
			}
		}
	}

	public static void preLoadRecordInfo() {
		GameRecord record = GameRecordBank.recList[currentRecordPlayingId-1];
		preRecName = record.recordName;
		preRecAuthorName = record.authorName;
		preRecRuleStr = record.rule.ruleString;
		preRecDays = record.TrueDays;
		try {
			preRecTimeStr = record.RecordTimeStr;
		} catch {
			preRecTimeStr = "0''";
		}
		preRecSizeKB = record.SizeKB;
		preRecBalanceVersion = record.balanceVersion;
		preRecDate = record.date;
	}

	public static int getCoinNum() {
		return PlayerPrefs.GetInt("coinNum", 0);
	}

	public static void addCoinNum(int n) {
		PlayerPrefs.SetInt("coinNum", getCoinNum() + n);
	}

	/// <summary>
	/// Capacity 20 costs 10 and capacity 30 costs 110.
	/// </summary>
	public static int costOfRecMaxCountExpand() {
		return (GameRecordBank.maxCount - 19) * 10;
	}

	public static void saveShopBoughtState() {
		PlayerPrefs.SetString("shopBoughtState", ShopBank.shopBoughtStateXmlString);
	}

	public static void saveHolyBookWatchState() {
		PlayerPrefs.SetString("holyBookWatchState", GameBookBank.WatchStateListXmlString);
	}
	#endregion
}
