/*
 * Plays the game as a black box. Each test builds one text script of clicks, right-clicks, holds,
 * waits, typing and "screen" commands, runs it through PlayerRun, and checks substrings of the
 * printed screens. Small builders turn stage numbers, board cells and choose-pad buttons into
 * pixel clicks, so the tests share one set of coordinates. LoseRestartOrLeave passes a value from
 * PlayerRun.NewPrefs to a second run to check what the first run left behind.
 */
using System.Text;
using Xunit;

// Playing a main stage through the player (clicks in, screen text out).
public class StageTests
{
	// title -> 开始游戏 -> 主线关卡
	const string ToStageList = "click 270 480\nclick 270 390\nclick 270 390\n";
	// the dusk pages after a day (extra clicks fall in the turn to night and do nothing)
	const string Day = "click 280 920\nwait 12\nclick 270 480\nwait 0.1\nclick 270 480\nwait 0.1\nclick 270 480\nwait 0.1\nclick 270 480\nwait 2\n";
	/// <summary>
	/// In these tests the click after pausing decides what happens: 270 390 resumes, 270 120 opens
	/// the encyclopedia, 270 200 then 270 540 goes back to the prepare page, and 270 290 then 270
	/// 520 goes to the title.
	/// </summary>
	const string Pause = "click 60 920\n";

	// right-click the title 15 times: every stage open (progress 20), then the stage list
	static string Cheat(int clicks = 15)
	{
		// Starts with the same title tap as ToStageList and ends with its two menu clicks, so only
		// the right-clicks at 270 700 differ.
		StringBuilder s = new StringBuilder("click 270 480\n");
		// The loop runs i from 1 to clicks, so a count of zero or less adds no right-click and the
		// script equals ToStageList.
		for (int i = 1; i <= clicks; i++)
			s.Append("rclick 270 700\n");
		return s.Append("click 270 390\nclick 270 390\n").ToString();
	}

	// a stage's cell in the stage list
	static string StageCell(int n)
	{
		// The list has four cells per row: (n-1) % 4 picks x and (n-1) / 4 picks y, so n = 7 gives
		// click 325 640, the tests' 2-3. The y table has five entries, so n above 20 or below 1
		// throws IndexOutOfRangeException.
		return "click " + new[] { 60, 190, 325, 450 }[(n - 1) % 4] + " " + new[] { 770, 640, 510, 390, 260 }[(n - 1) / 4] + "\n";
	}

	// open stage n from the stage list: its prepare page, then day 0's night
	static string Start(int n)
	{
		// 270 100 is the prepare page's start click (PauseMenu clicks it again after going back
		// there), and the wait of 1 comes before any board click.
		return StageCell(n) + "click 270 100\nwait 1\n";
	}

	/// <summary>
	/// Columns step 96 in x from 78, and rows step 96 down in y from 912, so Cell(1, 3) is click
	/// 270 816 and Cell(9, 1) is click 78 48.
	/// </summary>
	static string Cell(int row, int col)
	{
		return "click " + (78 + 96 * (col - 1)) + " " + (912 - 96 * row) + "\n";
	}

	// a button of the choose pad opened on a cell of that row (pad row 1: 重置 1号 2号 3号 提示; row 2: 载入 4号 5号 出售 保存)
	static string Button(int row, int padRow, int padCol)
	{
		// For rows 1 to 6 the pad's first row sits 192 below the cell's y; from row 7 on it sits
		// 192 above. Row 1 gives 624, and row 7 (cell y 240) gives 432.
		int y = row <= 6 ? 720 - 96 * row : 1104 - 96 * row;
		// Pad columns share the board's x grid, and pad row 2 is 96 lower in y, so Button(5, 2,
		// 5), the save button on row 5, is click 462 144.
		return "click " + (78 + 96 * (padCol - 1)) + " " + (y - 96 * (padRow - 1)) + "\n";
	}

	// tap a cell, then a button of its choose pad
	static string Pad(int row, int col, int padRow, int padCol)
	{
		// After the tap, further Button calls reuse the open pad, as PlaceCellsAtNight does after
		// refused buttons.
		return Cell(row, col) + Button(row, padRow, padCol);
	}

	/// <summary>
	/// 1号 to 3号 map to pad row 1, columns 2 to 4; 4号 and 5号 map to pad row 2, columns 2 and 3.
	/// Other types land on other buttons, for example 0 on 重置 and 6 on 出售.
	/// </summary>
	static string Put(int type, int row, int col)
	{
		return Pad(row, col, type <= 3 ? 1 : 2, type <= 3 ? type + 1 : type - 2);
	}

	/// <summary>
	/// Runs without a prefs argument, unlike the calls in LoseRestartOrLeave.
	/// </summary>
	static string Run(string script)
	{
		return PlayerRun.Run(script);
	}

	// the n-th screen printed by the run (1-based)
	static string Screen(string output, int n)
	{
		// Index 0 holds what was printed before the first marker, so n counts from 1. An n beyond
		// the number of "screen" commands throws.
		return output.Split("--- screen")[n];
	}

	static int Count(string text, string part)
	{
		// Counts substring occurrences, not whole labels, so "+9" also matches inside "+90". This
		// is why the checks pass long parts such as "sprite blockList[0](Clone)".
		return text.Split(part).Length - 1;
	}

	// 1-1 won: two 1号 cells, four days, then a sale crosses 100
	static readonly string WinOneOne = Put(1, 1, 3) + Day + Put(1, 1, 2) + Day + Day + Day + Pad(1, 3, 2, 4) + "wait 1\n";

	[Fact]
	public void StartAStage()
	{
		// Clicks the locked 1-2 cell, opens and starts 1-1, goes back to the title through the
		// pause menu, then unlocks everything with Cheat and starts 1-2.
		string output = Run(ToStageList + StageCell(2) + "screen\n" + StageCell(1) + "screen\nclick 270 100\nwait 1\nscreen\n"
			+ Pause + "click 270 290\nclick 270 520\n" + Cheat() + Start(2) + "screen\n");
		Assert.Contains("该关卡尚未解锁", Screen(output, 1));
		string prepare = Screen(output, 2);
		Assert.Contains("label (218,180) 1-1", prepare);
		Assert.Contains("初识光与水", prepare);
		Assert.Contains("关卡目标：\\n资源数量达到100", prepare);
		Assert.Contains("提示：\\n1号生命格竖放", prepare);
		string night = Screen(output, 3);
		Assert.Contains("明日", night);
		Assert.Contains("texture (180,15) weatherList[2]", night);
		Assert.Contains("label (400,20) 50", night);
		// The blockList[5] sprite appears only on 1-2 here; SaveAndLoadLayouts ties it to 1-2's
		// 风病怪.
		Assert.DoesNotContain("blockList[5]", night);
		string oneTwo = Screen(output, 4);
		Assert.Contains("label (400,20) 65", oneTwo);
		Assert.Contains("sprite blockList[5](Clone) (0,-0.48)", oneTwo);
	}

	[Fact]
	public void PlaceCellsAtNight()
	{
		// Opens the pad on row 1, column 3, then taps the locked 3号, 4号 and 5号 and the hint. After
		// that it lays 1号 (50 - 27 = 23), tries 2号 with 23 left, sells, lays 1号 on row 9, lays 2号
		// on row 5, and resets.
		string output = Run(ToStageList + Start(1) + Cell(1, 3) + "screen\n"
			+ Button(1, 1, 4) + Button(1, 2, 2) + Button(1, 2, 3) + Button(1, 1, 5) + "screen\n"
			+ Button(1, 1, 2) + "screen\n" + Put(2, 5, 1) + "screen\n"
			+ Pad(1, 3, 2, 4) + "screen\n" + Put(1, 9, 1) + "screen\n"
			+ Put(2, 5, 1) + "screen\n" + Pad(5, 1, 1, 1) + "screen\n");
		string pad = Screen(output, 1);
		// 1号 and 2号 each show 消耗27, and the three locked numbers each show lockTex.
		Assert.Equal(2, Count(pad, "消耗27"));
		Assert.Equal(3, Count(pad, "lockTex"));
		Assert.Contains("点击方块进行铺设", pad);
		string refused = Screen(output, 2);
		Assert.Contains("3号生命格在2-1解锁", refused);
		Assert.Contains("4号生命格在3-1解锁", refused);
		Assert.Contains("5号生命格在4-1解锁", refused);
		Assert.Contains("1号生命格竖放，阳光从上往下流过它时会收集资源。", refused);
		Assert.Contains("label (400,20) 23", Screen(output, 3));
		Assert.Contains("sprite blockList[0](Clone) (0,2.88)", Screen(output, 3));
		// 23 is below 2号's price of 27, so the cell is refused.
		Assert.Contains("资源不足", Screen(output, 4));
		// Selling through 出售 refunds the full 27.
		Assert.Contains("label (400,20) 50", Screen(output, 5));
		Assert.DoesNotContain("blockList[0](Clone)", Screen(output, 5));
		Assert.Contains("这里放不下该生命格", Screen(output, 6));
		// The refused 1号 on row 9 costs nothing.
		Assert.Contains("label (400,20) 50", Screen(output, 6));
		Assert.Contains("sprite blockList[1](Clone) (-1.44,-0.48)", Screen(output, 7));
		Assert.Contains("label (400,20) 23", Screen(output, 7));
		// 重置 clears the 2号 and returns its 27.
		Assert.Contains("label (400,20) 50", Screen(output, 8));
		Assert.DoesNotContain("blockList[1](Clone)", Screen(output, 8));
	}

	[Fact]
	public void CountSliderAndLongPressLaySeveral()
	{
		// The hold at 316 690 sets the count to 2 before 1号 is chosen. After a reset, holding the
		// 1号 button itself for 1.2 lays three.
		string output = Run(Cheat() + Start(3) + Cell(1, 1) + "hold 316 690 0.3\nscreen\n" + Button(1, 1, 2) + "screen\n"
			+ Pad(5, 1, 1, 1) + Cell(1, 1) + "hold 174 624 1.2\nscreen\n");
		Assert.Contains("铺设数量", Screen(output, 1));
		Assert.Contains("label (260,240) 2", Screen(output, 1));
		string two = Screen(output, 2);
		Assert.Equal(2, Count(two, "sprite blockList[0](Clone)"));
		// 1-3 starts with 100, and 100 - 2 × 27 = 46.
		Assert.Contains("label (400,20) 46", two);
		string tiled = Screen(output, 3);
		Assert.Equal(3, Count(tiled, "sprite blockList[0](Clone)"));
		Assert.Contains("sprite blockList[0](Clone) (0,2.88)", tiled);
		// 100 - 3 × 27 = 19.
		Assert.Contains("label (400,20) 19", tiled);
	}

	[Fact]
	public void SaveAndLoadLayouts()
	{
		// Ends on the stage list: pause, then 270 290 and 270 520 to the title, then 开始游戏 and
		// 主线关卡.
		string toTitle = Pause + "click 270 290\nclick 270 520\nclick 270 390\nclick 270 390\n";
		// Slot clicks used here: 110 700 is slot 1, 270 700 is slot 2 and 430 150 is slot 9, with
		// 270 300 after the refused save. Slots saved on 1-3 are then loaded on 1-1 and 1-2 in the
		// same run.
		string output = Run(Cheat() + Start(3) + Cell(1, 1) + "hold 174 624 1.2\n"
			+ Pad(5, 1, 2, 5) + "click 110 700\n" + Pad(5, 1, 2, 5) + "click 430 150\nclick 270 300\n"
			+ Pad(5, 1, 1, 1) + "screen\n" + Put(2, 5, 1) + Pad(5, 1, 1, 1) + Pad(5, 1, 2, 1) + "click 430 150\nscreen\n"
			+ Pad(5, 1, 1, 1) + Put(1, 4, 3) + Pad(5, 1, 2, 5) + "click 270 700\n"
			+ toTitle + Start(1) + Pad(5, 1, 2, 1) + "click 110 700\nscreen\n"
			+ toTitle + Start(2) + Pad(1, 1, 2, 1) + "click 270 700\nscreen\n");
		string reset = Screen(output, 1);
		Assert.Contains("你成功地保存了当前布局为预设布局#1", reset);
		Assert.Contains("9号布局是自动保存位，不能手动保存", reset);
		// The reset returns all 81 spent on 1-3.
		Assert.Contains("label (400,20) 100", reset);
		Assert.DoesNotContain("blockList[0](Clone)", reset);
		// slot 9 keeps the layout of the night's first reset only
		string loaded = Screen(output, 2);
		Assert.Contains("预设布局#9顺利加载", loaded);
		Assert.Equal(3, Count(loaded, "sprite blockList[0](Clone)"));
		Assert.DoesNotContain("blockList[1](Clone)", loaded);
		// Loading charges again: 100 - 81 = 19.
		Assert.Contains("label (400,20) 19", loaded);
		// 1-1 has 50: the three cells of slot 1 stop after one
		string poor = Screen(output, 3);
		// Slot 1 holds three 1号 cells, and 1-1's 50 pays for one, leaving 23.
		Assert.Equal(1, Count(poor, "sprite blockList[0](Clone)"));
		Assert.Contains("label (400,20) 23", poor);
		Assert.DoesNotContain("预设布局#1顺利加载", poor);
		// 1-2's 风病怪 sits on a cell of slot 2
		string occupied = Screen(output, 4);
		Assert.DoesNotContain("blockList[0](Clone)", occupied);
		// The load laid nothing, so 1-2's 65 is untouched.
		Assert.Contains("label (400,20) 65", occupied);
		Assert.DoesNotContain("预设布局#2顺利加载", occupied);
	}

	[Fact]
	public void ADayFlowsThenDusk()
	{
		// One 1号 on 1-1 through one day: 23 + 9 sun + 9 water = 41.
		string output = Run(ToStageList + Start(1) + Put(1, 1, 3) + "click 280 920\nwait 12\nscreen\nclick 270 480\nwait 2\nscreen\n");
		string dusk = Screen(output, 1);
		Assert.Contains("第1天总获取资源", dusk);
		Assert.Contains("太阳 = 9    水 = 9", dusk);
		Assert.Contains("总和 = 18 X 1 = 18", dusk);
		Assert.Contains("累积 = 41", dusk);
		Assert.Equal(2, Count(dusk, "+9"));
		Assert.Contains("label (400,20) 41", Screen(output, 2));
		Assert.Contains("sprite blockList[0](Clone) (0,2.88)", Screen(output, 2));
		// 2-3: 暴雨 every day, its 风病怪 splits
		output = Run(Cheat() + Start(7) + Put(1, 1, 1) + "click 280 920\nwait 12\nclick 270 480\nscreen\nclick 270 480\nscreen\nclick 270 480\nwait 2\nscreen\n");
		Assert.Contains("暴雨天气影响", Screen(output, 1));
		Assert.Contains("共损失2 X 4 = 8资源。", Screen(output, 1));
		Assert.Contains("您还剩下资源：25", Screen(output, 1));
		Assert.Contains("风病怪分裂了", Screen(output, 2));
		Assert.Equal(2, Count(Screen(output, 3), "sprite blockList[5](Clone)"));
		// The split leaves the resources at 25.
		Assert.Contains("label (400,20) 25", Screen(output, 3));
	}

	[Fact]
	public void WinSaveTheRecordAndOpenTheNextStage()
	{
		// After the win, 270 50 opens the record dialog, 300 800 is its text field, and 100 240
		// keeps the record and returns to the stage list. The last four clicks reach the view that
		// lists the stored 第一关.
		string output = Run(ToStageList + Start(1) + WinOneOne + "screen\nclick 270 50\nclick 300 800\ntype 第一关\nscreen\nclick 100 240\nscreen\n"
			+ "click 270 60\nclick 30 250\nclick 270 290\nclick 270 390\nscreen\n");
		Assert.Contains("成功过关！", Screen(output, 1));
		Assert.Contains("成功积累100资源", Screen(output, 1));
		// The sale of the row 1, column 3 cell at night ends the stage at 125.
		Assert.Contains("label (400,20) 125", Screen(output, 1));
		Assert.Contains("是否保存本关录像", Screen(output, 2));
		Assert.Contains("textfield (185,142) 第一关", Screen(output, 2));
		string list = Screen(output, 3);
		Assert.Contains("主 线 关 卡", list);
		// 1-2's cell has lost its lock, while 1-3's keeps it.
		Assert.DoesNotContain("texture (166,172) lockTex", list);
		Assert.Contains("texture (294,172) lockTex", list);
		Assert.Contains("第一关", Screen(output, 4));
		Assert.Contains("仓库空间：1/20", Screen(output, 4));
	}

	[Fact]
	public void LoseRestartOrLeave()
	{
		// Four full days on 1-3 with nothing laid.
		string lose = Day + Day + Day + Day;
		string prefs = PlayerRun.NewPrefs();
		// 270 150 restarts after a loss, and 270 100 starts from the prepare page. After the third
		// loss, 270 50 opens the record dialog with its own default name, and 100 150 reaches the
		// list without storing it (0/20).
		string output = PlayerRun.Run(Cheat() + Start(3) + lose + "screen\nclick 270 150\nclick 270 100\nwait 1\n" + lose
			+ "click 270 150\nclick 270 100\nwait 1\n" + lose + "screen\nclick 270 50\nscreen\nclick 100 150\nscreen\n"
			+ "click 270 60\nclick 30 250\nclick 270 290\nclick 270 390\nscreen\n", prefs);
		Assert.Contains("游 戏 失 败", Screen(output, 1));
		Assert.Contains("限定天数内没有完成目标", Screen(output, 1));
		Assert.Contains("点击重新开始本关", Screen(output, 1));
		// The guide offer is missing after the first loss and shown after the third.
		Assert.DoesNotContain("官方攻略", Screen(output, 1));
		Assert.Contains("点击查看官方攻略", Screen(output, 2));
		Assert.Contains("textfield (185,142) 限时收集流程", Screen(output, 3));
		Assert.Contains("主 线 关 卡", Screen(output, 4));
		Assert.Contains("仓库空间：0/20", Screen(output, 5));
		// the lost stage is over: the next start does not resume it, nor after 点击查看官方攻略
		Assert.Contains("【存档警告！】", PlayerRun.Run("screen\n", prefs));
		prefs = PlayerRun.NewPrefs();
		// Fresh prefs and the same three losses, then 270 250 takes the guide offer into the token
		// shop.
		output = PlayerRun.Run(Cheat() + Start(3) + lose + "click 270 150\nclick 270 100\nwait 1\n" + lose
			+ "click 270 150\nclick 270 100\nwait 1\n" + lose + "click 270 250\nwait 1\nscreen\n", prefs);
		Assert.Contains(" 代 币 商 店 ", Screen(output, 1));
		Assert.Contains("主线关卡1-3攻略录像", Screen(output, 1));
		Assert.Contains("【存档警告！】", PlayerRun.Run("screen\n", prefs));
	}

	[Fact]
	public void PauseMenu()
	{
		string output = Run(ToStageList + Start(1) + Put(1, 1, 3) + Pause + "screen\nclick 270 390\nscreen\n"
			+ Pause + "click 270 120\nscreen\nclick 270 60\nscreen\n"
			+ "click 270 200\nclick 270 540\nscreen\nclick 270 100\nwait 1\n"
			+ Pause + "click 270 290\nclick 270 300\nscreen\n" + Pause + "click 270 290\nclick 270 520\nscreen\n");
		Assert.Contains("游 戏 暂 停", Screen(output, 1));
		Assert.Contains("当前关卡：1-1 初识光与水", Screen(output, 1));
		Assert.Contains("当前天数：0", Screen(output, 1));
		// Resuming keeps the laid cell: 50 - 27 = 23.
		Assert.Contains("label (400,20) 23", Screen(output, 2));
		Assert.Contains("光与水的百科", Screen(output, 3));
		Assert.Contains("游 戏 暂 停", Screen(output, 4));
		// 从本关之初开始: the prepare page
		Assert.Contains("label (218,180) 1-1", Screen(output, 5));
		// The replayed night has no cell laid, so it shows 50.
		Assert.Contains("label (400,20) 50", Screen(output, 6));
		Assert.Contains("开 始 游 戏", Screen(output, 7));
	}

	// rules the jobs rest on

	[Fact]
	public void ShapesEdgesPricesAndRefunds()
	{
		// On 1-3 after Cheat: the pad on row 1, column 1, then 3号, 4号 and 5号 all aimed at that
		// cell; then 2号 on row 9, and sales at row 4, column 4 and row 2, column 1.
		string output = Run(Cheat() + Start(3) + Cell(1, 1) + "screen\n" + Button(1, 1, 4) + Put(4, 1, 1) + Put(5, 1, 1) + "screen\n"
			+ Put(2, 9, 5) + Pad(4, 4, 2, 4) + Pad(2, 1, 2, 4) + "screen\n");
		string pad = Screen(output, 1);
		Assert.Equal(2, Count(pad, "消耗27"));
		Assert.Equal(2, Count(pad, "消耗22"));
		Assert.Equal(1, Count(pad, "消耗16"));
		Assert.DoesNotContain("lockTex", pad);
		// each lands at the first place from the tapped cell on where its shape fits
		string board = Screen(output, 2);
		Assert.Contains("sprite blockList[2](Clone) (-1.44,2.88)", board);
		Assert.Contains("sprite blockList[3](Clone) (-0.48,2.88)", board);
		Assert.Contains("sprite blockList[4](Clone) (0.96,1.44)", board);
		// 100 - 40 = 60 spent on 3号, 4号 and 5号 together.
		Assert.Contains("label (400,20) 40", board);
		string sold = Screen(output, 3);
		Assert.Contains("这里放不下该生命格", sold);
		Assert.DoesNotContain("blockList[4](Clone)", sold);
		Assert.DoesNotContain("blockList[2](Clone)", sold);
		// The two sales remove 5号 and 3号: 40 + 38 = 78.
		Assert.Contains("label (400,20) 78", sold);
	}

	[Fact]
	public void FlowSumsUnderExtremeWeather()
	{
		// 3-3: 暴晒, five sun flows, each worth 2
		string output = Run(Cheat() + Start(11) + Put(1, 1, 3) + "click 280 920\nwait 12\nscreen\nclick 270 480\nscreen\n");
		Assert.Contains("太阳 = 18    水 = 0", Screen(output, 1));
		Assert.Contains("总和 = 18 X 1 = 18", Screen(output, 1));
		Assert.Contains("暴晒天气影响", Screen(output, 2));
		Assert.Contains("共损失2 X 4 = 8资源。", Screen(output, 2));
		Assert.Contains("您还剩下资源：83", Screen(output, 2));
		// 4-3: 雪, one flow each way
		output = Run(Cheat() + Start(15) + Put(1, 4, 3) + "click 280 920\nwait 12\nscreen\nclick 270 480\nscreen\n");
		Assert.Contains("太阳 = 5    水 = 5", Screen(output, 1));
		Assert.Contains("雪天影响", Screen(output, 2));
		Assert.Contains("共获得2 X 4 = 8资源。", Screen(output, 2));
	}

	[Fact]
	public void StagesEndWhenTheirGoalIsMet()
	{
		// 1-1 crosses 100 at dusk
		string output = Run(ToStageList + Start(1) + Put(1, 1, 3) + Day + Put(1, 1, 2) + Day + Day + Day + "click 280 920\nwait 12\nclick 270 480\nscreen\n");
		Assert.Contains("成功过关！", Screen(output, 1));
		Assert.Contains("成功积累100资源", Screen(output, 1));
		// 2-3: the rain drowns the last 风病怪
		output = Run(Cheat() + Start(7) + Day + Day + Day + Day + Day + Day + "screen\n");
		Assert.Contains("【清光怪物】目标达成", Screen(output, 1));
	}
}
