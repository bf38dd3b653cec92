/*
 * Runs the player as a process of its own on a script of input commands and checks the text it
 * prints. Each test joins commands such as click, rclick, hold, type, key, wait and screen into
 * one script and splits the output on "--- screen", so element 1 is the first requested screen and
 * element 0 is what came before it. Tests that check persistence pass one prefs file to two runs
 * in turn.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Xunit;

// Start, menus, settings, library, quit and cheat codes, driven through the player.
public class MenuTests
{
	/// <summary>
	/// On a fresh prefs file the first page is the save warning, and this click dismisses it onto
	/// the title.
	/// </summary>
	const string ToTitle = "click 270 480\n";

	/// <summary>
	/// Counts lines, not occurrences: a line holding the part twice counts once.
	/// </summary>
	static int Count(string text, string part)
	{
		return text.Split('\n').Count(line => line.Contains(part));
	}

	[Fact]
	public void FirstLaunchWarnsThenOpensTheTitle()
	{
		string output = PlayerRun.Run("screen\n" + ToTitle + "screen\n");
		Assert.Contains("【存档警告！】", output);
		string title = PlayerRun.LastScreen(output);
		Assert.Contains("开 始 游 戏", title);
		Assert.Contains("仓 库 工 坊", title);
		Assert.Contains("参 考 资 料", title);
		Assert.Contains("退 出 游 戏", title);
		Assert.Contains("sprite titleUI[0]", title);
		Assert.DoesNotContain("存档警告", title);
	}

	[Fact]
	public void MenusLeadToTheirPagesAndBack()
	{
		string output = PlayerRun.Run(ToTitle + "click 270 390\nclick 270 100\nscreen\nclick 270 390\nscreen\nclick 270 60\nclick 30 250\n"
			+ "click 270 300\nscreen\nclick 270 300\nclick 30 250\nclick 270 200\nscreen\nclick 30 250\nscreen\n");
		string[] screens = output.Split("--- screen");
		Assert.Contains("人 人 对 战", screens[1]);
		Assert.Contains("该功能尚未开放", screens[1]);
		// A new save shows 19 lockTex lines on the stage list, yet its last stage, 5-4, is still
		// listed.
		Assert.Equal(19, Count(screens[2], "lockTex"));
		Assert.Contains("5-4", screens[2]);
		Assert.Contains("录 像 仓 库", screens[3]);
		Assert.Contains("代 币 商 店", screens[3]);
		Assert.Equal(2, Count(screens[3], "lockTex"));
		Assert.Contains("该功能尚未开放", screens[4]);
		Assert.Contains("百 科 图 鉴", screens[4]);
		Assert.Contains("版 本 历 史", screens[4]);
		Assert.Contains("开 始 游 戏", screens[5]);
	}

	[Fact]
	public void SettingsAreKeptForTheNextLaunch()
	{
		string prefs = PlayerRun.NewPrefs();
		// The screen taken 1.5 s into the first hold reads 50%, so the reset needs about 3 s and
		// only the 3.2 s hold completes it.
		string output = PlayerRun.Run(ToTitle + "rclick 10 10\nrclick 10 10\nrclick 10 10\nrclick 10 10\nrclick 10 10\nrclick 10 10\n"
			+ "click 500 900\nclick 300 800\ntype 测试玩家\nclick 400 690\nclick 350 530\nclick 470 650\nclick 370 450\n"
			+ "hold 200 350 1.5\nscreen\nhold 200 350 3.2\nscreen\nclick 270 60\n", prefs);
		string holding = output.Split("--- screen")[1];
		Assert.Contains("正在重置关卡 50%", holding);
		Assert.Contains("FPS=", holding);
		Assert.Contains("关卡进度已重置……", output);
		// The second run reuses the prefs file, so the name, 1.43倍, 25%, both ticked boxes and the
		// 19 locks must all come back from disk.
		string[] next = PlayerRun.Run(ToTitle + "click 500 900\nscreen\nclick 270 60\nclick 270 390\nclick 270 390\nscreen\n", prefs).Split("--- screen");
		string settings = next[1];
		Assert.Contains("textfield (250,144) 测试玩家", settings);
		Assert.Contains("1.43倍", settings);
		Assert.Contains("25%", settings);
		Assert.Contains("texture (450,292) hasAttackedMuskTex", settings);
		Assert.Contains("texture (350,492) hasAttackedMuskTex", settings);
		Assert.Equal(19, Count(next[2], "lockTex"));
	}

	[Fact]
	public void LibraryPagesRankListAndDictionary()
	{
		string output = PlayerRun.Run(ToTitle + "click 270 200\nclick 270 100\nscreen\nclick 270 100\nclick 270 200\nclick 270 150\nscreen\n"
			+ "click 270 100\nclick 270 300\nscreen\nclick 270 100\nclick 270 200\nclick 270 400\nclick 300 320\nscreen\nclick 450 309\nscreen\n");
		string[] screens = output.Split("--- screen");
		Assert.Contains("版 本 信 息", screens[1]);
		Assert.Contains("[url] https://community.example/join", output);
		Assert.Contains("制 作 人 员", screens[2]);
		Assert.Contains("无尽模式排行榜", screens[3]);
		Assert.Contains("label (200,192) 100", screens[3]);
		Assert.Contains("label (360,768) 5'0''00", screens[3]);
		Assert.Contains("label (80,768) 10", screens[3]);
		Assert.Contains("圣病怪", screens[4]);
		Assert.Contains("label (160,610) 1", screens[4]);
		// The trailing newline makes this an exact match, unlike the check before it, which any
		// value starting with 1 would pass.
		Assert.DoesNotContain("label (160,610) 1\n", screens[5]);
	}

	[Fact]
	public void QuitAsksFirstAndEscapeEnds()
	{
		// (370,270) declines and returns to the title; (130,270) confirms, and the process ends
		// before the screen command, so no "--- screen" is printed at all.
		string no = PlayerRun.Run(ToTitle + "click 270 100\nscreen\nclick 370 270\nscreen\n");
		Assert.Contains("确认退出游戏？", no);
		Assert.Contains("开 始 游 戏", PlayerRun.LastScreen(no));
		string yes = PlayerRun.Run(ToTitle + "click 270 100\nclick 130 270\nscreen\n");
		Assert.DoesNotContain("--- screen", yes);
		string escape = PlayerRun.Run(ToTitle + "key escape\nscreen\n");
		Assert.DoesNotContain("--- screen", escape);
	}

	[Fact]
	public void CheatCodesMoveTheProgress()
	{
		// Fifteen right clicks print the cheat messages for 3-1, 4-1, 5-1 and 5-4, and the stage
		// list afterwards shows no lockTex line.
		string clicks = string.Concat(Enumerable.Repeat("rclick 10 10\n", 15));
		string output = PlayerRun.Run(ToTitle + clicks + "click 270 390\nclick 270 390\nscreen\n");
		Assert.Contains("再双击3次将启动作弊码", output);
		Assert.Contains("使用了作弊码：关卡进度到3-1", output);
		Assert.Contains("使用了作弊码：关卡进度到4-1", output);
		Assert.Contains("使用了作弊码：关卡进度到5-1", output);
		Assert.Contains("使用了作弊码：关卡进度到5-4", output);
		Assert.Equal(0, Count(PlayerRun.LastScreen(output), "lockTex"));
	}

	[Fact]
	public void UnreadableSavedDataOpensTheCompatibilityScreen()
	{
		string prefs = PlayerRun.NewPrefs();
		Func<string, string> b64 = s => Convert.ToBase64String(Encoding.UTF8.GetBytes(s));
		// The value is cut-off XML, so the saved data cannot be read and the first screen shows
		// the compatibility message.
		File.WriteAllText(prefs, "s\t" + b64("rankList") + "\t" + b64("<rankList><e>") + "\n");
		string screen = PlayerRun.LastScreen(PlayerRun.Run("screen\n", prefs));
		Assert.Contains("检测到兼容性BUG：存档无法读取", screen);
	}
}
