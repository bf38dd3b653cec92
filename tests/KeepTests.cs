using System;
using System.IO;
using System.Linq;
using System.Text;
using Xunit;

// A game kept across launches, restart from tonight, the endless mode with its deals and rank list.
public class KeepTests
{
	// Title (after the first launch's warning) → 开始游戏 → 无尽模式 → its page → the first night.
	const string Endless = "click 270 480\nclick 270 390\nclick 270 290\nclick 270 480\nwait 1\n";
	// → 主线关卡 → 1-1 → its page → the first night.
	const string Stage1 = "click 270 480\nclick 270 390\nclick 270 390\nclick 60 770\nclick 270 480\nwait 1\n";
	// Pause → 中断游戏 → 中断游戏并退出.
	const string Interrupt = "click 59 920\nclick 270 290\nclick 270 410\n";
	// Pause → 重新开始 → 从当天晚上开始.
	const string RestartTonight = "click 59 920\nclick 270 200\nclick 270 440\nwait 0.5\n";

	// n days: 天亮, the day, then clicks through the dusk pages (beside the board, so a night ignores them).
	static string Days(int n, int clicks)
	{
		// A 9 s day, then the dusk clicks 0.2 s apart, then 2 s for the night to start. Days(1, 4)
		// waits 9 + 0.8 + 2 = 11.8 s.
		string day = "click 282 920\nwait 9\n" + string.Concat(Enumerable.Repeat("click 10 920\nwait 0.2\n", clicks)) + "wait 2\n";
		return string.Concat(Enumerable.Repeat(day, n));
	}

	// Seed 8 reaches day 3's dream with 124 resources; the click opens the five deals.
	static string Dream = Endless + Days(3, 4) + "click 270 480\n";

	static string[] Sprites(string screen)
	{
		// Sorted, so two screens compare as the same set of placed cells whatever order they were
		// drawn in.
		return screen.Split('\n').Where(l => l.StartsWith("sprite blockList")).OrderBy(l => l).ToArray();
	}

	// Replaces (or drops, when null) one saved string in the prefs file: a line a key, its type, key and value in base64.
	static void SetSaved(string prefs, string key, string value)
	{
		string k = Convert.ToBase64String(Encoding.UTF8.GetBytes(key));
		// Keys are compared in base64. Every prefs line needs a tab-separated second field,
		// otherwise Split('\t')[1] throws IndexOutOfRangeException.
		var lines = File.ReadAllLines(prefs).Where(l => l.Split('\t')[1] != k).ToList();
		if (value != null)
			lines.Add("s\t" + k + "\t" + Convert.ToBase64String(Encoding.UTF8.GetBytes(value)));
		File.WriteAllLines(prefs, lines);
	}

	[Fact]
	public void InterruptedGameResumesAtTheNightAsItBegan()
	{
		// night 0: a 1号 cell kept as layout #1; night 1: a 2号 cell, then interrupted
		string prefs = PlayerRun.NewPrefs();
		string[] first = PlayerRun.Run(Endless + "click 78 816\nclick 174 624\nclick 78 816\nclick 460 528\nclick 110 700\n" + Days(1, 4)
			+ "screen\nclick 174 816\nclick 270 624\nwait 0.5\nscreen\n" + Interrupt + "screen\n", prefs).Split("--- screen");
		// There are only two screens. The "screen" after Interrupt never prints because quitting
		// ended the run.
		Assert.Equal(3, first.Length);
		Assert.Contains("label (400,20) 78", first[1]);
		Assert.Contains("label (400,20) 51", first[2]);
		Assert.Contains("blockList[1](Clone)", first[2]);

		// the next launch: night 1 as it began, layout #1 kept (its picture), and the next day goes on
		string[] resumed = PlayerRun.Run("screen\nclick 78 720\nclick 78 430\nwait 0.3\nscreen\nclick 270 20\n" + Days(1, 0) + "screen\n", prefs).Split("--- screen");
		Assert.Contains("label (400,20) 78", resumed[1]);
		Assert.Equal(Sprites(first[1]), Sprites(resumed[1]));
		Assert.Contains("载 入 布 局", resumed[2]);
		Assert.Contains("texture (60,155)", resumed[2]);
		Assert.Contains("第2天总获取资源", resumed[3]);
		Assert.Contains("+ 昨日 = 78", resumed[3]);

		// the record missing: the title
		SetSaved(prefs, "tempRecord", null);
		Assert.Contains("开 始 游 戏", PlayerRun.LastScreen(PlayerRun.Run("screen\n", prefs)));
	}

	[Fact]
	public void RestartFromTonightUndoesTheNight()
	{
		string output = PlayerRun.Run(Stage1 + "click 78 816\nclick 174 624\nwait 0.5\n" + Days(1, 3)
			+ "screen\nclick 174 816\nclick 270 624\nwait 0.5\nscreen\n" + RestartTonight + "screen\n");
		string[] screens = output.Split("--- screen");
		Assert.Contains("label (400,20) 27", screens[1]);
		Assert.Contains("blockList[1](Clone)", screens[2]);
		Assert.Contains("label (400,20) 27", screens[3]);
		Assert.DoesNotContain("blockList[1](Clone)", screens[3]);
		// Restarting tonight restores exactly the placement the night began with.
		Assert.Equal(Sprites(screens[1]), Sprites(screens[3]));
	}

	[Fact]
	public void EndlessDreamOffersTheDealsAndCannotRestart()
	{
		// Seed 8 is what brings day 3's dream with 124 resources.
		string output = PlayerRun.Run(Endless + Days(3, 4) + "screen\nclick 270 480\nscreen\nclick 20 500\nscreen\nclick 59 920\nclick 270 200\nscreen\nclick 270 480\nscreen\n", null, 8);
		string[] screens = output.Split("--- screen");
		Assert.Contains("大树做了一个奇怪的梦", screens[1]);
		foreach (string deal in new[] { ">> 获得经验值10", ">> 时间前进9天", ">> 召唤暴晒或暴雨天气", ">> 召唤雪天", ">> 召唤晴、雨或多云天气" })
			Assert.Contains(deal, screens[2]);
		Assert.Contains("消耗：100\n", screens[2]);
		Assert.Contains("消耗：30\n", screens[2]);
		Assert.Contains("label (400,20) 124", screens[3]);
		Assert.DoesNotContain("消耗", screens[3]);
		Assert.Contains("无尽模式无法重新开始", screens[4]);
		Assert.Contains("累积耗时", screens[5]);
	}

	// Seed 8: the nine days bought on day 3, interrupted on night 12; resumed, the boss of day 14 comes,
	// the board fills on day 20 after 18 seconds of thought.
	static string[] EndlessRun(string prefs)
	{
		// The first launch buys the nine days (y 528) and interrupts. The second launch resumes
		// from the same prefs file.
		PlayerRun.Run(Dream + "click 270 528\nwait 0.5\n" + Interrupt, prefs, 8);
		return PlayerRun.Run(Days(2, 5) + "screen\n" + Days(12, 5) + "screen\nclick 270 50\nscreen\nclick 140 240\nscreen\nclick 270 480\nscreen\n", prefs, 8).Split("--- screen");
	}

	[Fact]
	public void EndlessRunEndsOnTheRankListAndKeepsItsPlace()
	{
		string prefs = PlayerRun.NewPrefs();
		string[] screens = EndlessRun(prefs);
		Assert.Contains("水病怪·BOSS登场了", screens[1]);
		Assert.Contains("所有空间被占满了", screens[2]);
		// the save-record page: the record kept across the launches holds all 20 days
		Assert.Contains("是否保存本关录像", screens[3]);
		Assert.Contains("label (180,395) 20\n", screens[3]);
		// place 9 (20 days, after the 8th's 30), drawn last as the highlighted row
		string rank = screens[4];
		Assert.Contains("无尽模式排行榜", rank);
		// Rows step 64 per place: 704 is place 9 and 768 is place 10.
		Assert.Contains("label (80,768) 10\nlabel (200,768) 20\nlabel (360,768) 10'0''00\nlabel (80,704) 9\nlabel (200,704) 20\nlabel (360,704) 0'18''00\n", rank);
		Assert.Contains("开 始 游 戏", screens[5]);

		// the same run again: equal days and time rank after it, before the slower 20 days, which drops out
		rank = EndlessRun(prefs)[4];
		Assert.Contains("label (80,704) 9\nlabel (200,704) 20\nlabel (360,704) 0'18''00\n", rank);
		Assert.Contains("label (80,768) 10\nlabel (200,768) 20\nlabel (360,768) 0'18''00\n", rank);
		Assert.DoesNotContain("10'0''00", rank);

		// the next launch: no game to resume; 参考资料 → 排行榜 keeps both places
		string[] next3 = PlayerRun.Run("screen\nclick 270 480\nclick 270 200\nclick 270 290\nscreen\n", prefs, 8).Split("--- screen");
		Assert.Contains("【存档警告！】", next3[1]);
		string next = next3[2];
		Assert.Contains("label (200,640) 30\n", next);
		Assert.Contains("label (360,704) 0'18''00\n", next);
		Assert.Contains("label (360,768) 0'18''00\n", next);
	}

	// Each deal as bought on day 3 with 124 resources (tree level 1): what it does and what it costs.
	[Theory]
	[InlineData(624, "label (400,20) 24", "树经验：10/20")]
	[InlineData(528, "label (400,20) 24", "当前天数：12")]
	[InlineData(430, "label (400,20) 74", "weatherList[0]|weatherList[4]")]
	[InlineData(336, "label (400,20) 74", "寒流袭来")]
	public void EachDealDoesWhatItSaysAndIsPaid(int y, string money, string effect)
	{
		// The money is 124 less the deal's price: 24 after the first two deals and 74 after the
		// weather ones.
		string output = PlayerRun.Run(Dream + "click 270 " + y + "\nwait 0.2\nscreen\nclick 59 920\nscreen\n", null, 8);
		string[] screens = output.Split("--- screen");
		Assert.Contains(money, screens[1]);
		// Either '|' alternative passes, because the deal summons one of two weathers.
		Assert.Contains(effect.Split('|'), e => (screens[1] + screens[2]).Contains(e));
		Assert.Contains("当前关卡：无尽", screens[2]);
	}
}
