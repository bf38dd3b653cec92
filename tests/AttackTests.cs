using System.Text;
using System.Text.RegularExpressions;
using Xunit;

// Attacking the monsters at night, played through the player (Unity screen coordinates, origin bottom-left).
public class AttackTests
{
	// Stage cells of the main stage list.
	const string Stage1_2 = "190 770", Stage1_4 = "450 770", Stage2_1 = "60 640", Stage4_1 = "60 390", Stage4_3 = "320 390",
		Stage4_4 = "450 390", Stage5_4 = "450 260";
	/// <summary>
	/// Attack taps the attack button on the tapped monster's panel. NextDay ends the night and
	/// clicks through the day to the next night.
	/// </summary>
	const string Attack = "click 270 180\n", NextDay = "click 280 920\nwait 4\nclick 520 20\nwait 2\nclick 520 20\nwait 2\n";

	// Title, 15 right clicks (every stage unlocked), the stage, past its one prepare page, to the first night.
	static string Stage(string cell)
	{
		StringBuilder s = new StringBuilder("click 270 480\n");
		// Fifteen right clicks fire the cheat codes up to 5-4, the same count as in MenuTests, so
		// every stage cell is open.
		for (int i = 1; i <= 15; i++)
			s.Append("rclick 270 600\n");
		// The two taps at 270 390 reach the main stage list. The cell picks the stage, 520 20
		// passes its prepare page, and the wait lets the night load.
		return s.Append("click 270 390\nclick 270 390\nclick " + cell + "\nclick 520 20\nwait 1\n").ToString();
	}

	// A tap on board cell (row, col).
	static string Cell(int row, int col)
	{
		// Cells are 96 px apart and row 1 is the top row. For example, (5,3) is x 78 + 192 = 270
		// and y 912 - 480 = 432.
		return "click " + (78 + 96 * (col - 1)) + " " + (912 - 96 * row) + "\n";
	}

	// A k号 cell put at (row, col): tap the cell, then its button on the choose pad (which sits by the row).
	static string Put(int k, int row, int col)
	{
		// For rows up to 6 the pad opens below the tapped cell, and from row 7 it opens above it.
		// Row 3 gives top 576 under cell y 624. Row 8 gives top 480 over cell y 144.
		int top = row <= 6 ? 864 - 96 * row : 1248 - 96 * row;
		// Buttons 1-3 form the first row, 144 under top, at x 174, 270 and 366. Buttons 4-5 form
		// the second row, 240 under top, again from x 174. Put(4, 8, 3) therefore taps 174 240.
		return Cell(row, col) + "click " + (k <= 3 ? 78 + 96 * k : 78 + 96 * (k - 3)) + " " + (k <= 3 ? top - 144 : top - 240) + "\n";
	}

	// Skill k's row on the skill list.
	static string Skill(int k, string how = "click")
	{
		// Rows step 96 down from 624. A hold lasts 1.1 s. Skill(3, "hold") gives "hold 270 432
		// 1.1".
		return how + " 270 " + (624 - 96 * (k - 1)) + (how == "hold" ? " 1.1" : "") + "\n";
	}

	static int Count(string text, string part)
	{
		// Escaped so that brackets in parts like "markList[0]" match literally. This counts
		// occurrences, which can be several on one line.
		return Regex.Matches(text, Regex.Escape(part)).Count;
	}

	// Stage 4-1 (seed 1): ten 风病怪 Lv.20, 25000 money; one cell of each kind put where it fits.
	static readonly string Layout41 = Stage(Stage4_1) + Put(2, 3, 1) + Put(3, 6, 2) + Put(4, 8, 3) + Put(5, 7, 4) + Put(1, 8, 5);

	[Fact]
	public void TappedMonsterShowsItsInfoThenTheSkills()
	{
		string output = PlayerRun.Run(Stage(Stage1_4) + Put(1, 1, 1) + Cell(5, 3) + "screen\n" + Attack + "screen\n");
		// This is the screen before the last one, printed right after the tap and before Attack.
		string info = PlayerRun.LastScreen(output.Substring(0, output.LastIndexOf("--- screen")));
		foreach (string part in new[] { "土病怪 · 等级", "label (370,300) 5", "(BOSS)", "228/228", "分裂速度：5", "分裂进度：0/100", "（每回合都释放）", "攻击" })
			Assert.Contains(part, info);
		string skills = PlayerRun.LastScreen(output);
		foreach (string part in new[] { "技能选择", "敌人当前生命：228/228", "杀菌Lv.1", "消耗：10", "造成20点伤害", "(当前没有2号生命格，无法\\n施展对应技能)", "(当前没有5号生命格" })
			Assert.Contains(part, skills);

		string snow = PlayerRun.LastScreen(PlayerRun.Run(Stage(Stage4_3) + Cell(1, 1) + "screen\n"));
		Assert.Contains("DEBUFF:雪天", snow);
		Assert.Contains("分裂速度：50", snow);
	}

	[Fact]
	public void EachSkillOnASingleMonster()
	{
		string output = PlayerRun.Run(Layout41 + "screen\n"
			+ Cell(5, 3) + Attack + Skill(1) + Cell(5, 4) + Attack + Skill(2) + Cell(4, 4) + Attack + Skill(3)
			+ Cell(1, 2) + Attack + Skill(4) + Cell(1, 5) + Attack + Skill(5) + "screen\n" + "click 20 20\nclick 20 20\n" + Cell(4, 4) + "screen\n");
		Assert.Contains("label (400,22) 24886", output);
		Assert.Contains("风病怪受到了20点伤害", output);
		Assert.Contains("吸收了4点资源", output);
		Assert.Contains("风病怪的速度降低了40%", output);
		Assert.Contains("【绝境杀】技能，风病怪受到了124点伤害", output);
		string refused = PlayerRun.LastScreen(output.Substring(0, output.LastIndexOf("--- screen")));
		Assert.Contains("该目标无法被友化", refused);
		Assert.Contains("技能选择", refused);
		Assert.Contains("(敌人剩余血量较高，无法\\n施展友化)", refused);
		Assert.Contains("24753", refused); // 24886 - 10 + 4 - 4 - 123
		string slowed = PlayerRun.LastScreen(output);
		Assert.Contains("DEBUFF:减速", slowed);
		Assert.Contains("分裂速度：60", slowed);
		Assert.Contains("[已攻击]", slowed);
		Assert.DoesNotContain("label (230,752) 攻击", slowed);
	}

	[Fact]
	public void AKillLevelsUpItsKindAndTooLittleMoneyIsRefused()
	{
		string output = PlayerRun.Run(Stage(Stage2_1) + Put(1, 2, 1) + Put(1, 3, 2) + Cell(1, 1) + Attack + Skill(1) + "wait 0.5\n" + Cell(1, 2) + "screen\n");
		Assert.Contains("风病怪受到了40点伤害，风病怪被杀死了，大树获得了2点经验值", output);
		// Every 风病怪 left on 2-1 logs its level-up once, which makes 14 lines. The long-press test
		// counts the same 14.
		Assert.Equal(14, Count(output, "风病怪进化到了2级"));
		string next = PlayerRun.LastScreen(output);
		Assert.Contains("51/51", next);
		Assert.Contains("label (400,20) 81", next);

		// Two 1号 cells on 1-2 leave too little money for 杀菌. The skill list stays open and the HP
		// is unchanged.
		string poor = PlayerRun.LastScreen(PlayerRun.Run(Stage(Stage1_2) + Put(1, 1, 1) + Put(1, 1, 2) + Cell(5, 3) + Attack + Skill(1) + "screen\n"));
		Assert.Contains("(当前资源不够，不可释放技能)", poor);
		Assert.Contains("资源不足", poor);
		Assert.Contains("技能选择", poor);
		Assert.Contains("34/34", poor);
	}

	[Fact]
	public void FriendlyTurnsAWeakMonsterIntoAFriend()
	{
		// night 0: 杀菌 34 -> 14; night 1: sell the 1号 cell, 绝境杀 14 -> 6 (22% of 34); night 2: 友化 costs its HP
		string output = PlayerRun.Run(Stage(Stage1_2) + Put(1, 1, 1) + Cell(5, 3) + Attack + Skill(1) + NextDay
			+ Cell(1, 1) + "click 366 528\n" + Put(4, 8, 3) + Put(5, 7, 4) + Cell(5, 3) + Attack + Skill(4) + NextDay
			+ Cell(5, 3) + Attack + "screen\n" + Skill(5) + Cell(5, 3) + "screen\n");
		Assert.Contains("风病怪受到了8点伤害", output);
		string skills = PlayerRun.LastScreen(output.Substring(0, output.LastIndexOf("--- screen")));
		Assert.Contains("友化Lv.1", skills);
		Assert.Contains("消耗：6", skills);
		Assert.Contains("把生命值低于20%的病怪变成益生怪", skills);
		string friend = PlayerRun.LastScreen(output);
		Assert.Contains("风病怪变成了益生怪", friend);
		Assert.Contains("益生怪 · 等级", friend);
		Assert.Contains("[已攻击]", friend);

		// an 益生怪 cannot be befriended again
		output = PlayerRun.Run(Stage(Stage5_4) + Put(5, 7, 3) + Cell(4, 2) + Attack + "screen\n" + Skill(5) + "screen\n");
		string friendSkills = PlayerRun.LastScreen(output);
		Assert.Contains("(益生怪无法被继续友化)", friendSkills);
		Assert.Contains("该目标无法被友化", friendSkills);
	}

	[Fact]
	public void HoldingASkillAttacksEveryMonsterUntilTheMoneyRunsOut()
	{
		// 150 - 2 x 27 = 96: six 杀菌 Lv.2 at 15, then 6 left
		string output = PlayerRun.Run(Stage(Stage2_1) + Put(1, 2, 1) + Put(1, 3, 2) + Cell(1, 1) + Attack + Skill(1, "hold") + "screen\n");
		string night = PlayerRun.LastScreen(output);
		Assert.Equal(6, Count(night, "释放了【杀菌】技能"));
		Assert.Contains("资源不足", night);
		Assert.Contains("label (400,20) 6", night);
		Assert.DoesNotContain("技能选择", night);
		Assert.DoesNotContain("铺设数量", night); // lifting the finger does not tap the board
		Assert.Equal(5, Count(night, "sprite markList[0](Clone)")); // the killed one leaves with its mark
	}

	[Fact]
	public void OrderScreenOrdersTheMonstersAndAttacksInThatOrder()
	{
		// stage 4-4: eight 圣病怪 and a 土病怪 BOSS at (5,3); 100 - 27 = 73 money
		string open = Stage(Stage4_4) + Put(1, 1, 1) + Cell(4, 2) + Attack + "rclick 270 624\n";
		string output = PlayerRun.Run(open + "screen\n" + "click 280 880\nclick 50 880\nscreen\nclick 190 880\nscreen\n"
			+ "click 340 900\nclick 500 900\nscreen\n" + Cell(5, 3) + Cell(4, 2) + Cell(4, 4) + Cell(5, 3) + "screen\nclick 410 900\nscreen\n");
		// Index 0 is the text before the first screen, so screens[1] is the first "screen"
		// command.
		string[] screens = output.Split("--- screen");
		Assert.Contains("升序", screens[1]);
		Assert.Contains("按血量", screens[1]);
		Assert.Contains("全部", screens[1]);
		Assert.Contains("label (222,480) 9", screens[1]); // the BOSS has the most HP
		Assert.Contains("降序", screens[2]);
		Assert.Contains("圣病怪", screens[2]);
		Assert.Contains("label (318,576) 1", screens[2]);
		Assert.DoesNotContain("label (222,480) 9", screens[2]); // only 圣病怪 are ordered
		Assert.Contains("按技能先后", screens[3]);
		Assert.Contains("逆序", screens[3]);
		Assert.Contains("请至少选择一个攻击目标", screens[4]); // cleared, then go
		Assert.DoesNotContain("label (318,576)", screens[4]);
		Assert.Contains("label (126,384) 1", screens[5]); // tapped by hand; the BOSS tapped twice is out
		Assert.Contains("label (318,384) 2", screens[5]);
		Assert.DoesNotContain("label (222,480)", screens[5]);
		Assert.Contains("label (400,20) 73", screens[6]); // cancel: back to the night, nothing attacked
		Assert.DoesNotContain("按血量", screens[6]);

		// go: the hand order is attacked; the same order again is refused (already attacked)
		output = PlayerRun.Run(open + "click 340 900\n" + Cell(4, 4) + Cell(4, 2) + "click 500 900\nscreen\n"
			+ Cell(6, 2) + Attack + "rclick 270 624\nclick 500 900\nscreen\n");
		screens = output.Split("--- screen");
		Assert.Equal(2, Count(screens[1], "释放了【杀菌】技能"));
		Assert.Contains("label (400,20) 53", screens[1]);
		Assert.Contains("该病怪今晚已经被攻击过了", screens[2]);
		Assert.Contains("label (400,20) 53", screens[2]);

		// by split order: the slowed 风病怪 at (4,4) splits last of the ten (next turn 60/100, the others 100/100)
		string split = PlayerRun.LastScreen(PlayerRun.Run(Stage(Stage4_1) + Put(3, 6, 2) + Cell(4, 4) + Attack + Skill(3)
			+ Cell(2, 3) + Attack + "rclick 270 432\nclick 153 880\nscreen\n"));
		Assert.Contains("按分裂先后", split);
		Assert.Contains("正序", split);
		// N.D shows the next turn's split progress. The slowed 风病怪 has 60/100 and is ordered
		// tenth.
		Assert.Contains("label (318,441) N.D:60/100", split);
		Assert.Contains("label (318,384) 10", split);
	}

	[Fact]
	public void EnemyListPagesAndOpensAMonsterAndItsDictionaryPage()
	{
		string output = PlayerRun.Run(Stage(Stage4_1) + Cell(5, 3) + "click 90 180\nscreen\nclick 470 110\nscreen\nclick 470 110\nclick 20 110\nscreen\n"
			+ "click 60 790\nscreen\nclick 450 180\nscreen\nclick 270 60\nscreen\n" + Cell(5, 3) + "click 90 180\nclick 270 40\nscreen\n");
		string[] screens = output.Split("--- screen");
		Assert.Contains("敌 人 列 表", screens[1]);
		Assert.Contains("（当前页数：1/2）", screens[1]);
		Assert.Equal(6, Count(screens[1], "风病怪Lv.20   HP:561/561"));
		Assert.Contains("分裂速度:100   分裂进度:0/100【!】", screens[1]);
		Assert.Contains("（当前页数：2/2）", screens[2]);
		Assert.Equal(4, Count(screens[2], "风病怪Lv.20"));
		Assert.Contains("（当前页数：2/2）", screens[3]); // >> wraps to page 1, << wraps back to 2
		Assert.Contains("风病怪 · 等级", screens[4]);
		Assert.Contains("数值图鉴", screens[4]);
		Assert.Contains("label (215,671) 561", screens[5]); // the 风病怪 page at its level
		Assert.Contains("slider (250,620) 20", screens[5]);
		Assert.Contains("label (400,22) 25000", screens[6]); // back to the night
		Assert.DoesNotContain("风病怪", screens[6]);
		Assert.Contains("label (400,22) 25000", screens[7]); // 返回游戏
		Assert.DoesNotContain("敌 人 列 表", screens[7]);

		// a stage of friends only: an empty list with its hidden boss; << stays on page 1
		output = PlayerRun.Run(Stage(Stage5_4) + Cell(4, 2) + "click 90 180\nscreen\nclick 20 110\nscreen\nclick 270 40\nscreen\n");
		// An empty enemy list must not log an error when paged or closed.
		Assert.DoesNotContain("[error]", output);
		screens = output.Split("--- screen");
		Assert.Contains("虽然我不是敌人，但我是BOSS哦", screens[1]);
		Assert.Contains("（当前页数：1/0）", screens[2]);
		Assert.Contains("虽然我不是敌人，但我是BOSS哦", screens[2]);
		Assert.DoesNotContain("敌 人 列 表", screens[3]);
		Assert.Contains("label (400,20) 100", screens[3]);
	}

	[Fact]
	public void LongPressOnTheBoardShowsEveryMonster()
	{
		string output = PlayerRun.Run(Stage(Stage2_1) + Put(1, 2, 1) + Put(1, 3, 2) + Cell(1, 1) + Attack + Skill(1)
			+ "hold 300 500 1\nscreen\nwait 0.1\nclick 520 20\nscreen\n");
		string[] screens = output.Split("--- screen");
		string held = screens[1];
		Assert.Contains("（大树经验：2/20)", held);
		// All 14 monsters left after the kill are labelled during the hold.
		Assert.Equal(14, Count(held, "HP=51"));
		Assert.Equal(14, Count(held, "HP%=100"));
		Assert.Equal(14, Count(held, "EXP=3"));
		Assert.Equal(14, Count(held, "将分裂"));
		Assert.Contains("label (126,99) HP=51", held); // (1,2): HP, HP%, EXP, will split
		Assert.DoesNotContain("HP=", screens[2]); // released
	}

	[Fact]
	public void SkillLevelsCountTheCellsUpToTheirCaps()
	{
		// two 3号 cells; ten 1号 cells put at once from (2,4) on (slider at 10), one more at (6,5), the only place left
		string output = PlayerRun.Run(Stage(Stage4_1) + Put(3, 9, 2) + Put(3, 9, 4) + Cell(2, 4) + "click 400 594\nclick 174 528\n" + Put(1, 6, 5)
			+ Cell(5, 3) + Attack + "screen\n");
		string skills = PlayerRun.LastScreen(output);
		// Eleven 1号 cells are on the board, yet 杀菌 stops at Lv.10. Two 3号 cells give 减速 Lv.2.
		Assert.Equal(11, Count(skills, "sprite blockList[0](Clone)"));
		Assert.Contains("杀菌Lv.10", skills);
		Assert.Contains("减速Lv.2", skills);
	}
}
