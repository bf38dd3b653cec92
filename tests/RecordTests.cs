/*
 * Exercises the record bank, replays, capacity upgrades, the notes, the coin shop and the
 * middle-click clear by running the player on scripts. Prefs files are either written directly,
 * one tab-separated line per entry with key and value in base64 and records copied from
 * shop_records.xml, or produced by playing a stage and then reused in a later run. Reading a prefs
 * file back with Pref lets a test compare a replay with the run that made it.
 */
using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

// The record bank, replays, more room, the notes, the coin shop and the middle clicks, through the player.
public class RecordTests
{
	const string Title = "click 270 480\n";
	/// <summary>
	/// List and Shop share their first click and differ in the second, which picks the bank list or
	/// the shop.
	/// </summary>
	const string List = "click 270 290\nclick 270 390\n";
	const string Shop = "click 270 290\nclick 270 100\nwait 0.5\n";
	/// <summary>
	/// Play starts a replay from a record's details page and BackToList leaves that page.
	/// </summary>
	const string Play = "click 100 260\n";
	const string BackToList = "click 100 140\n";

	// 1-1 played to its win: one 1号 cell a night in the top row, then a sell lifts the money over 100.
	const string Win11 = "click 270 480\nclick 270 390\nclick 270 390\nclick 60 770\nclick 270 480\nwait 1\n"
		+ "click 270 816\nclick 174 624\nwait 0.5\nclick 280 920\nwait 22\nclick 270 480\nwait 3\n"
		+ "click 174 816\nclick 174 624\nwait 0.5\nclick 280 920\nwait 22\nclick 270 480\nwait 3\n"
		+ "click 366 816\nclick 174 624\nwait 0.5\nclick 280 920\nwait 22\nclick 270 480\nwait 3\n"
		+ "click 78 816\nclick 174 624\nwait 0.5\nclick 280 920\nwait 22\nclick 270 480\nwait 3\n"
		+ "click 462 816\nclick 174 624\nwait 0.5\nclick 280 920\nwait 22\nclick 270 480\nwait 3\n"
		+ "click 280 920\nwait 22\nclick 270 480\nwait 3\nclick 270 816\nclick 366 528\nwait 1\n";

	/// <summary>
	/// Every run through this wrapper also fails the test if the player printed "[error]"; runs
	/// needing another seed call PlayerRun.Run directly and skip this check.
	/// </summary>
	static string Run(string script, string prefs = null)
	{
		string output = PlayerRun.Run(script, prefs);
		Assert.DoesNotContain("[error]", output);
		return output;
	}

	// The i-th record of the coin shop's data file.
	static string ShopRecord(int i)
	{
		// The lazy pattern with Singleline takes each record even across line breaks; i counts
		// from 1, so ShopRecord(1) is match 0.
		string file = File.ReadAllText(Path.Combine(PlayerRun.Root, "src", "Assets", "StreamingAssets", "shop_records.xml"));
		return Regex.Matches(file, "<record>.*?</record>", RegexOptions.Singleline)[i - 1].Value;
	}

	// A prefs file of its own: type, key, value, ...
	static string Prefs(params string[] entries)
	{
		string path = PlayerRun.NewPrefs();
		StringBuilder sb = new StringBuilder();
		// Entries come in threes (type, key, value); each becomes one line in the same form that
		// Pref reads.
		for (int i = 0; i < entries.Length; i += 3)
			sb.Append(entries[i]).Append('\t').Append(B64(entries[i + 1])).Append('\t').Append(B64(entries[i + 2])).Append('\n');
		File.WriteAllText(path, sb.ToString());
		return path;
	}

	static string B64(string s)
	{
		return Convert.ToBase64String(Encoding.UTF8.GetBytes(s));
	}

	static string[] Records(params string[] recs)
	{
		// The bank is the records joined inside one recordBank element, with recordCount set to
		// their number, e.g. "2" for two records.
		return new[] { "s", "recordBank", "<recordBank>" + string.Join("", recs) + "</recordBank>", "i", "recordCount", recs.Length.ToString() };
	}

	static string[] Join(string[] a, string[] b)
	{
		// Lets bank entries and game-in-progress entries share one prefs file.
		string[] all = new string[a.Length + b.Length];
		a.CopyTo(all, 0);
		b.CopyTo(all, a.Length);
		return all;
	}

	static string Pref(string path, string key)
	{
		foreach (string line in File.ReadAllLines(path))
		{
			string[] part = line.Split('\t');
			// Keys are compared in their base64 form; the first line with the key wins, and a
			// missing key gives null.
			if (part[1] == B64(key))
				return Encoding.UTF8.GetString(Convert.FromBase64String(part[2]));
		}
		return null;
	}

	// 1-1's record cut to its first night, with no step yet.
	static string FirstNight11()
	{
		string first = ShopRecord(1);
		// Keeps everything before recDayCount and replaces the days with one day of weather 3,
		// start money 50 and no steps.
		return first.Substring(0, first.IndexOf("<recDayCount>")) + "<recDayCount>1</recDayCount><day><weather>3</weather><startMoney>50</startMoney><stepCount>0</stepCount></day></record>";
	}

	// 1-1 in progress on its first night, with 120 money: a cell bought and sold wins it.
	static string[] GameInProgress11()
	{
		// With isInGame set, the launch resumes this game instead of showing the title, so scripts
		// using it start with a wait rather than Title.
		return new[] { "i", "isInGame", "1", "i", "currentStage", "1", "i", "currentDay", "0", "i", "money", "120", "s", "tempRecord", FirstNight11() };
	}

	[Fact]
	public void PlayedStageIsSavedListedAndReplayedToItsWin()
	{
		string prefs = PlayerRun.NewPrefs();
		// The clicks at (270,50) and (140,240) leave the win page and accept saving the record,
		// which puts it in the bank for the next run.
		string output = Run(Win11 + "screen\nclick 270 50\nwait 0.5\nclick 140 240\nwait 0.5\n", prefs);
		Assert.Contains("成功积累100资源", output);
		// Each wait of 30 s followed by a centre click moves the replay through one of the six
		// days that Win11 played.
		output = Run(Title + List + "screen\nclick 270 790\nscreen\n" + Play + "wait 3\nscreen\n"
			+ "wait 30\nclick 270 480\nwait 30\nclick 270 480\nwait 30\nclick 270 480\nwait 30\nclick 270 480\nwait 30\nclick 270 480\nwait 30\nclick 270 480\nwait 6\nscreen\n"
			+ "click 270 50\nwait 0.5\nscreen\n", prefs);
		string[] screens = output.Split("--- screen");
		// The doubled backslash is a literal backslash and n: the list label shows those two
		// characters rather than a line break.
		Assert.Contains("初识光与水流程（小树魂）\\n资源数量达到100  6天", screens[1]);
		Assert.Contains("（仓库空间：1/20）", screens[1]);
		foreach (string part in new[] { "初识光与水流程", "小树魂", "主线关卡1-1", "资源数量达到100", "label (180,395) 6", "KB", "Ver.14", "创建时间" })
			Assert.Contains(part, screens[2]);
		Assert.Contains("【录像模式】", screens[3]);
		Assert.Contains("小树魂开始了下一天", screens[3]);
		Assert.Contains("成功积累100资源", screens[4]);
		Assert.Contains(">> 点击退出录像播放", screens[4]);
		Assert.Contains("【录像详细信息】", screens[5]);
		Assert.DoesNotContain("录像模式", screens[5]);
	}

	[Fact]
	public void DetailsKeepTheEditedCommentAndALongHoldDeletes()
	{
		string prefs = Prefs(Records(ShopRecord(2), ShopRecord(3)));
		// The comment holds <, & and >, which must survive the bank's XML when saved and read back
		// in the next run.
		Run(Title + List + "click 270 670\nclick 300 680\ntype 好录像<&>\n" + BackToList, prefs);
		// Holding (100,80) for 3.5 s deletes the open record, taking the bank from 2 to 1, and the
		// next launch confirms the deletion was kept.
		string output = Run(Title + List + "click 270 670\nscreen\nhold 100 80 3.5\nscreen\n", prefs);
		string[] screens = output.Split("--- screen");
		Assert.Contains("textfield (185,242) 好录像<&>", screens[1]);
		Assert.Contains("限时收集流程", screens[1]);
		Assert.Contains("当前录像已删除", screens[2]);
		Assert.Contains("（仓库空间：1/20）", screens[2]);
		Assert.DoesNotContain("限时收集流程", screens[2]);
		Assert.Contains("（仓库空间：1/20）", PlayerRun.LastScreen(Run(Title + List + "screen\n", prefs)));
	}

	[Fact]
	public void ReplayQuitsOnALongPressAndRefusesBrokenRecords()
	{
		string longNight = ShopRecord(9);
		string lost = ShopRecord(2);
		// day1 is where the second day starts, so only steps from that day on get their position
		// moved from (2,2) to (3,5), and the replay stops there with the missing-step message.
		int day1 = lost.IndexOf("<day>", lost.IndexOf("<day>") + 1);
		lost = lost.Substring(0, day1) + lost.Substring(day1).Replace("<p><x>2</x><y>2</y></p><eId>", "<p><x>3</x><y>5</y></p><eId>");
		string prefs = Prefs(Records(longNight, FirstNight11(), lost));
		// Rows are clicked at y 790, 670 and 550 for the first, second and third record; a 2.5 s
		// hold during the first replay quits back to its details.
		string output = Run(Title + List + "click 270 790\n" + Play + "wait 0.5\nhold 270 480 2.5\nwait 0.2\nscreen\n" + BackToList
			+ "click 270 670\n" + Play + "wait 0.5\nscreen\n" + BackToList
			+ "click 270 550\n" + Play + "wait 30\nclick 270 480\nwait 2\nclick 270 480\nwait 2\nscreen\n", prefs);
		string[] screens = output.Split("--- screen");
		Assert.Contains("【录像详细信息】", screens[1]);
		Assert.Contains("火病怪来袭流程", screens[1]);
		Assert.DoesNotContain("录像模式", screens[1]);
		Assert.Contains("该录像没有任何步骤，无法播放", screens[2]);
		Assert.Contains("【录像详细信息】", screens[2]);
		Assert.Contains("录像步骤缺失，无法继续播放", screens[3]);
		Assert.Contains("第一只病怪流程", screens[3]);
	}

	[Fact]
	public void MoreRoomCostsRisingCoinsAndTheAdvertOpensTheNotes()
	{
		string prefs = Prefs("i", "coinNum", "25");
		// With 25 coins: the first upgrade costs 10, raising room from 20 to 21 and leaving 15
		// coins, while the next costs 20, so the second try is refused and the coins stay 15.
		string output = Run(Title + List + "click 450 20\nscreen\nclick 150 520\nscreen\nclick 150 520\nscreen\nclick 150 420\nscreen\n", prefs);
		string[] screens = output.Split("--- screen");
		Assert.Contains("label (300,120) 20", screens[1]);
		Assert.Contains("label (300,220) 10", screens[1]);
		Assert.Contains("录像仓库成功升级", screens[2]);
		Assert.Contains("label (300,120) 21", screens[2]);
		Assert.Contains("label (300,220) 20", screens[2]);
		Assert.Contains("label (300,270) 15", screens[2]);
		Assert.Contains("代币不足", screens[3]);
		Assert.Contains("label (300,270) 15", screens[3]);
		Assert.Contains("救生常识笔记", screens[4]);
		Assert.Contains("（仓库空间：0/21）", PlayerRun.LastScreen(Run(Title + List + "screen\n", prefs)));
		// At 64 slots nothing is bought and all 9999 coins remain.
		output = Run(Title + List + "click 450 20\nclick 150 520\nscreen\n", Prefs("i", "coinNum", "9999", "i", "recordMaxCount", "64"));
		Assert.Contains("（仓库等级已达上限）", output);
		Assert.Contains("录像仓库容量已达上限", output);
		Assert.Contains("label (300,270) 9999", output);
	}

	[Fact]
	public void NotesPageByPageGiveTheirCoinsOnceADayAndAreKept()
	{
		string prefs = PlayerRun.NewPrefs();
		// Pages are turned with centre clicks after waits of about 5 s; the run reads one note
		// through, then opens it again the same day.
		string output = Run(Title + Shop + "click 400 830\nscreen\nclick 270 382\nwait 1\nscreen\nclick 270 480\nwait 4.5\nclick 270 480\nscreen\n"
			+ "wait 5.2\nclick 270 480\nwait 5.2\nclick 270 480\nscreen\nclick 270 382\nwait 5.2\nclick 270 480\nwait 5.2\nclick 270 480\nwait 5.2\nclick 270 480\nwait 20\nscreen\n", prefs);
		string[] screens = output.Split("--- screen");
		Assert.Contains("当前代币数量 = 0", screens[1]);
		Assert.Contains("被野生动物咬伤抓伤处理", screens[1]);
		Assert.Contains("【误区与真相】", screens[2]);
		Assert.Contains("您至少还需要看", screens[2]);
		Assert.Contains("【什么样的动物有危险】", screens[3]);
		Assert.Contains("您至少还需要看", screens[3]);
		Assert.Contains("当前代币数量 = 20", screens[4]);
		Assert.Contains("获得了代币奖励 = 20", screens[4]);
		Assert.Contains("texture (10,560) hasAttackedMuskTex", screens[4]);
		Assert.Contains("当前代币数量 = 20", screens[5]);
		Assert.DoesNotContain("获得了代币奖励", screens[5]);
		// A new launch keeps the 20 coins and the tick at (10,560) for the note read, with no tick
		// at (10,320).
		string again = PlayerRun.LastScreen(Run(Title + Shop + "click 400 830\nscreen\n", prefs));
		Assert.Contains("当前代币数量 = 20", again);
		Assert.Contains("texture (10,560) hasAttackedMuskTex", again);
		Assert.DoesNotContain("texture (10,320)", again);
	}

	[Fact]
	public void ShopSellsPagesOfSevenKeepsWhatIsBoughtAndReplaysIt()
	{
		string prefs = Prefs("i", "coinNum", "4", "i", "levelProgress", "2");
		// With 4 coins: the row at 536 is refused as locked, 1-1 at 696 is bought leaving 2 coins,
		// and 1-2 at 616 is then refused for lack of coins.
		string output = Run(Title + Shop + "screen\nclick 480 536\nclick 480 696\nclick 480 616\nscreen\nclick 470 110\nscreen\nclick 470 110\nclick 470 110\nclick 30 110\nscreen\n", prefs);
		string[] screens = output.Split("--- screen");
		Assert.Contains("主线关卡1-1攻略录像", screens[1]);
		Assert.Contains("主线关卡2-3攻略录像", screens[1]);
		Assert.DoesNotContain("2-4攻略", screens[1]);
		Assert.Contains("（当前页数：1/3）", screens[1]);
		Assert.Contains("该关卡尚未解锁", screens[2]);
		Assert.Contains("已成功购买物品", screens[2]);
		Assert.Contains("当前代币数量 = 2", screens[2]);
		Assert.Contains("label (440,250) >>观看", screens[2]);
		Assert.Contains("代币不足", screens[2]);
		Assert.Contains("label (460,330) >> 买", screens[2]);
		Assert.Contains("主线关卡2-4攻略录像", screens[3]);
		Assert.Contains("主线关卡3-4攻略录像", screens[3]);
		Assert.Contains("（当前页数：3/3）", screens[4]);
		Assert.Contains("主线关卡5-4攻略录像", screens[4]);
		Assert.Contains("label (380,650) 64", screens[4]);
		// The second run opens the bought 1-1 from its 观看 row and replays it, showing that the
		// purchase was kept.
		output = Run(Title + Shop + "click 300 696\nscreen\n" + Play + "wait 30\nscreen\n", prefs);
		screens = output.Split("--- screen");
		Assert.Contains("初识光与水流程", screens[1]);
		Assert.Contains("主线关卡1-1", screens[1]);
		Assert.Contains("第1天总获取资源", screens[2]);
		Assert.Contains("【录像模式】", screens[2]);
	}

	// 1-2's walkthrough bought and played: the invader, its split, two 1号 cells and the attacks, to the win page.
	[Fact]
	public void BoughtWalkthroughReplaysToItsWin()
	{
		// Three coins are enough here for 1-2, so its price is above 2 and at most 3.
		string prefs = Prefs("i", "coinNum", "3", "i", "levelProgress", "2");
		string output = Run(Title + Shop + "click 480 616\nclick 300 616\n" + Play + "wait 1\nscreen\n"
			+ "wait 12\nclick 270 480\nwait 2\nclick 270 480\nwait 1\nscreen\nwait 10\nclick 270 480\nwait 2\nclick 270 480\nwait 2\nscreen\n", prefs);
		string[] screens = output.Split("--- screen");
		Assert.Contains("sprite blockList[5](Clone) (0,-0.48)", screens[1]);
		Assert.Contains("【录像模式】", screens[1]);
		Assert.Contains("小树魂对风病怪释放了【杀菌】技能，风病怪受到了20点伤害", screens[2]);
		Assert.Contains("sprite blockList[5](Clone) (-0.96,2.4)", screens[2]);
		// Split by the sprite name counts occurrences, so exactly two 1号 cells must be on the
		// board.
		Assert.Equal(2, screens[2].Split("sprite blockList[0](Clone)").Length - 1);
		Assert.Contains("成功过关！", screens[3]);
		Assert.Contains("【清光怪物】目标达成", screens[3]);
		Assert.Contains("风病怪被杀死了", screens[3]);
		Assert.Contains(">> 点击退出录像播放", screens[3]);
		Assert.DoesNotContain("录像步骤缺失", output);
	}

	[Fact]
	public void FortyNineMiddleClicksOnTheTitleEmptyTheBank()
	{
		string prefs = Prefs(Records(ShopRecord(1), ShopRecord(2)));
		StringBuilder script = new StringBuilder(Title);
		// Screens after clicks 9 and 10 show the countdown appearing on the tenth with 39 to go,
		// 10 + 39 = 49, so after 48 the bank is still full.
		for (int i = 1; i <= 49; i++)
		{
			script.Append("mclick 270 700\n");
			if (i == 9 || i == 10 || i == 48)
				script.Append("screen\n");
		}
		script.Append(List + "screen\n");
		string[] screens = Run(script.ToString(), prefs).Split("--- screen");
		Assert.DoesNotContain("39次", screens[1]);
		Assert.Contains("再三击39次将启动仓库清空指令", screens[2]);
		Assert.DoesNotContain("录像仓库被清空", screens[3]);
		Assert.Contains("使用了GM指令：录像仓库被清空", screens[4]);
		Assert.Contains("（仓库空间：0/20）", screens[4]);
		Assert.Contains("（仓库空间：0/20）", PlayerRun.LastScreen(Run(Title + List + "screen\n", prefs)));
	}

	// Rules

	[Fact]
	public void RecordOfAResumedGameIsSavedAfterTheBank()
	{
		string prefs = Prefs(Join(Records(ShopRecord(2)), GameInProgress11()));
		// The resumed game is won on its first night by buying and selling a cell, then the record
		// is saved and the list opened.
		string output = Run("wait 1\nclick 270 816\nclick 174 624\nwait 0.5\nclick 270 816\nclick 366 528\nwait 0.5\nscreen\nclick 270 50\nwait 0.5\nclick 140 240\nwait 0.5\n"
			+ "click 270 50\nclick 30 250\n" + List + "screen\n", prefs);
		string[] screens = output.Split("--- screen");
		Assert.Contains("成功过关", screens[1]);
		Assert.Contains("label (120,120) 第一只病怪流程", screens[2]);
		// The new record sits in the second row after the one already there, with 0 days since the
		// win came on the first night.
		Assert.Contains("label (120,240) 初识光与水流程（小树魂）\\n资源数量达到100  0天", screens[2]);
		Assert.Contains("（仓库空间：2/20）", screens[2]);
	}

	[Fact]
	public void FullBankRefusesToSaveAndWarnsAtTheStart()
	{
		// Twenty copies fill the default room of 20, so saving the won game is refused and
		// starting the next stage shows the full-bank warning.
		string[] recs = new string[20];
		for (int i = 1; i <= 20; i++)
			recs[i - 1] = ShopRecord(2);
		string prefs = Prefs(Join(Records(recs), GameInProgress11()));
		string output = Run("wait 1\nclick 270 816\nclick 174 624\nwait 0.5\nclick 270 816\nclick 366 528\nwait 0.5\nclick 270 50\nwait 0.5\nclick 140 240\nwait 0.5\nscreen\n"
			+ "click 140 150\nwait 0.5\nclick 60 770\nscreen\n", prefs);
		string[] screens = output.Split("--- screen");
		Assert.Contains("[仓库已用空间：20/20]", screens[1]);
		Assert.Contains("录像仓库已满，无法保存", screens[1]);
		Assert.Contains("录像仓库已达上限！此局录像将无法保存！", screens[2]);
		Assert.Contains("（仓库空间：20/20）", PlayerRun.LastScreen(Run(Title + List + "screen\n", prefs)));
	}

	// 2-1 (seed 3): two cells, a kept layout, a reset, the layout loaded, a sell, a group attack; an ordered
	// attack the next night; the board fills on day 2. The replay does the same steps and ends on the same loss.
	[Fact]
	public void ReplayRepeatsResetsLayoutsSellsAttacksToAFullBoardLoss()
	{
		StringBuilder script = new StringBuilder(Title);
		// These fifteen right clicks match the cheat-code count used on the title, so 2-1 can be
		// picked.
		for (int i = 1; i <= 15; i++)
			script.Append("rclick 270 700\n");
		script.Append("click 270 390\nclick 270 390\nclick 60 643\nwait 0.3\nclick 270 480\nwait 0.3\nclick 78 720\nwait 0.1\n"
			+ "click 174 528\nwait 0.2\nclick 174 720\nwait 0.1\nclick 270 528\nwait 0.2\nclick 78 720\nclick 462 432\n"
			+ "wait 0.2\nclick 110 700\nwait 0.2\nclick 78 720\nclick 78 528\nwait 0.2\nclick 78 720\nclick 78 432\n"
			+ "wait 0.2\nclick 110 700\nwait 0.2\nclick 174 720\nclick 366 432\nwait 0.2\nclick 78 816\nclick 270 180\n"
			+ "hold 270 624 1.2\nwait 0.2\nscreen\nclick 20 930\nwait 0.2\nclick 280 920\nwait 4\n"
			+ "click 270 480\nwait 1.5\nclick 270 480\nwait 1.5\nclick 78 816\n"
			+ "click 270 180\nrclick 270 624\nwait 0.2\nclick 480 900\nwait 0.2\nclick 280 920\nwait 1\nclick 270 480\n"
			+ "wait 1.5\nclick 270 480\nwait 1.5\nclick 270 480\nwait 1.5\n"
			+ "screen\nclick 270 50\nwait 0.5\nclick 140 240\nwait 0.5\n");
		string prefs = PlayerRun.NewPrefs();
		// Seed 3 is passed straight to PlayerRun.Run because the local Run has no seed.
		string[] played = PlayerRun.Run(script.ToString(), prefs, 3).Split("--- screen");
		// The trailing newline makes the money exactly 3.
		Assert.Contains("label (400,20) 3\n", played[1]);
		Assert.Contains("培养皿被风病怪挤满了", played[2]);
		// the saved record alone in a prefs file of its own, without the rest of the saved data
		string bank = PlayerRun.NewPrefs();
		// Matching the key with tabs on both sides keeps only the lines whose key column is
		// recordBank or recordCount.
		File.WriteAllLines(bank, Array.FindAll(File.ReadAllLines(prefs), l => l.Contains("\t" + B64("recordBank") + "\t") || l.Contains("\t" + B64("recordCount") + "\t")));
		string output = Run(Title + List + "click 270 790\n" + Play + "wait 4.6\nscreen\n"
			+ "wait 10\nclick 270 480\nwait 2\nclick 270 480\nwait 2\nclick 270 480\nwait 10\nclick 270 480\nwait 2\nclick 270 480\nwait 2\nclick 270 480\nwait 2\nscreen\n", bank);
		string[] screens = output.Split("--- screen");
		Assert.Contains("小树魂重置了生命格", screens[1]);
		Assert.Contains("小树魂加载了布局", screens[1]);
		Assert.Contains("小树魂对风病怪释放了【杀菌】技能", screens[1]);
		Assert.Contains("label (400,20) 3\n", screens[1]);
		Assert.Contains("培养皿被风病怪挤满了", screens[2]);
		Assert.Contains(">> 点击退出录像播放", screens[2]);
		Assert.DoesNotContain("录像步骤缺失", output);
	}

	// Endless mode: the deal of the fourth night (nine days on, or snow) is bought; the game-in-progress record of
	// the fifth night replays to the same money.
	[Fact]
	public void ReplayRepeatsTheDealsOfTheEndlessMode()
	{
		string[] prefs = new string[2];
		string[] recs = new string[2];
		for (int n = 0; n < 2; n++)
		{
			// Row 528 picks the nine-day deal and row 336 the snow deal; the first run also buys
			// two cells before its first day.
			int y = n == 0 ? 528 : 336;
			StringBuilder script = new StringBuilder("click 270 480\nclick 270 390\nclick 270 290\nclick 270 480\nwait 1\n");
			if (n == 0)
				script.Append("click 270 816\nclick 174 624\nclick 174 816\nclick 174 624\n");
			for (int d = 1; d <= 5; d++)
			{
				// Each day is started and then clicked eight times at the deal's row, which pages
				// through dusk and buys the deal on the dream night.
				script.Append("click 20 930\nclick 280 920\nwait 25\n");
				for (int k = 1; k <= 8; k++)
					script.Append("click 270 ").Append(y).Append("\nwait 1\n");
			}
			prefs[n] = PlayerRun.NewPrefs();
			Run(script.ToString(), prefs[n]);
			// The run ends mid-game, so its record is read from tempRecord rather than the bank.
			recs[n] = Pref(prefs[n], "tempRecord");
		}
		Assert.Contains("<a>10</a><event>2</event>", recs[0]);
		// Fifteen days are recorded after five played because the nine-day deal moved time
		// forward.
		Assert.Contains("<recDayCount>15</recDayCount>", recs[0]);
		Assert.Contains("<a>10</a><event>4</event>", recs[1]);
		string days = "";
		for (int d = 1; d <= 5; d++)
			days += "wait 25\nclick 270 480\nwait 1\nclick 270 480\nwait 1\nclick 270 480\nwait 1\nclick 270 480\nwait 1\nclick 270 480\nwait 1\nclick 270 480\nwait 1\n";
		// Both records replay with the same clicks, and each must end on the money that its own
		// run saved under money.
		string output = Run(Title + List + "click 270 790\n" + Play + days + "wait 10\nscreen\nhold 270 480 2.5\n" + BackToList
			+ "click 270 670\n" + Play + days + "wait 10\nscreen\n", Prefs(Records(recs)));
		string[] screens = output.Split("--- screen");
		Assert.Contains("label (400,20) " + Pref(prefs[0], "money") + "\n", screens[1]);
		Assert.Contains("【录像模式】", screens[1]);
		Assert.Contains("label (400,20) " + Pref(prefs[1], "money") + "\n", screens[2]);
		Assert.Contains("【录像模式】", screens[2]);
	}

	[Fact]
	public void BankListPagesBySixAndWrapsAround()
	{
		string[] recs = new string[8];
		for (int i = 1; i <= 8; i++)
			recs[i - 1] = ShopRecord(i);
		// Eight records make two pages of six: page 2 holds rows for 7 and 8 only, next wraps from
		// 2 to 1 and previous from 1 to 2.
		string output = Run(Title + List + "screen\nclick 470 110\nscreen\nclick 470 110\nscreen\nclick 30 110\nscreen\nclick 270 670\nscreen\n", Prefs(Records(recs)));
		string[] screens = output.Split("--- screen");
		Assert.Contains("（当前页数：1/2）", screens[1]);
		Assert.Contains("label (12,720) 6", screens[1]);
		Assert.Contains("（当前页数：2/2）", screens[2]);
		Assert.Contains("label (12,240) 8", screens[2]);
		Assert.DoesNotContain("label (12,360)", screens[2]);
		Assert.Contains("（当前页数：1/2）", screens[3]);
		Assert.Contains("（当前页数：2/2）", screens[4]);
		// On page 2, the row at 670 is the eighth record.
		Assert.Contains("石病怪首领流程", screens[5]);
		// An empty bank shows page 1/0, and paging both ways leaves it there.
		string empty = Run(Title + List + "click 30 110\nclick 470 110\nscreen\n");
		Assert.Contains("（当前页数：1/0）", PlayerRun.LastScreen(empty));
	}
}
