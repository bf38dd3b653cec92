/*
 * Models one block on the 1-based game grid: its type, level, hp, speeds and status effects, plus
 * static level tables that every block reads. Either constructor stamps the block's type and uid
 * into GameStatus.hasBlock and blockUid at GameStatus.currentRow and currentCol. The string
 * constructor reads back what BlockInfoXmlString writes. Damage hooks lower hp and then call
 * checkDeath, which raises surviving blocks of the same type one level and hands off to removeThis
 * to clear cells, pay rewards and drop the block from GameStatus.blockList. Drawing is only
 * requested through GameStatus flag arrays, and generateNumberTable must run before any block is
 * built.
 */
using UnityEngine;
using System.Xml;

public class BlockInfo {

	/// <summary>
	/// Experience a killed block yields, indexed by level minus one, for levels 1 to 999. It is all
	/// zeros until generateNumberTable fills it.
	/// </summary>
	public static int[] expByLevelTable = new int[999];

	/// <summary>
	/// Resource rob multiplier indexed by level minus one and read through RobMultiple.
	/// </summary>
	public static int[] robMultipleByLevelTable = new int[999];

	/// <summary>
	/// Maximum hp indexed by [level-1, type-1]. The 13 columns cover every enum value except none.
	/// </summary>
	public static int[,] hpMaxByLevelTable = new int[999,13];

	/// <summary>
	/// (int)type-1 indexes GameStatus.blockName, the hpmax table column and the third dimension of
	/// the cell flag arrays, so none (0) cannot serve as a live block. attack to purify occupy
	/// several grid cells and have hp 10 at every level. removeThis treats every value above purify
	/// as an enemy block.
	/// </summary>
	public enum blockType{none,attack,suck,slow,gravity,purify,wind,earth,rock,fire,water,holy,dark,friend};

	private blockType type;
	/// <summary>
	/// Taken from GameStatus.currentBlockUid. checkDeath matches on it to find this block's index
	/// in GameStatus.blockList.
	/// </summary>
	private int uid;
	/// <summary>
	/// x is the grid column and y the grid row, both 1-based. They are rounded back to ints
	/// wherever grid cells are indexed.
	/// </summary>
	private Vector2 centerPosition;

	private string name;

	private string skillActionStr;

	private int level;
	private int hp;
	private int hpmax;
	/// <summary>
	/// Holds hp/hpmax, taken before hpmax changes so that hp can be rescaled to the new maximum.
	/// </summary>
	private float hpPct;

	private int divideSpd;
	private int currentDivideBar;
	private int skillSpd;
	private int currentSkillBar;

	private bool hasBeenAttacked;

	/// <summary>
	/// 0 means not slowed; 1 to 5 select a factor in spdPct.
	/// </summary>
	private int slowedLevel;
	private bool isInSnow;

	private bool isBoss;

	/// <summary>
	/// 1-based position of this block in GameStatus.orderBlockIdList, or 0 when it is not queued.
	/// </summary>
	private int orderValue;

	public int DivideSpd
	{
		// The effective speed is the base value times the slow factor, halved again in snow and
		// rounded. Example: base 10 at slowedLevel 1 gives 6, or 3 while isInSnow.
		get{
			if(isInSnow)
				return Mathf.RoundToInt(divideSpd*spdPct()*0.5f);
			else
				return Mathf.RoundToInt(divideSpd*spdPct());
		}
	}
	public int CurrentDivideBar
	{
		get{return currentDivideBar;}
		set{currentDivideBar = value;}
	}
	public int SkillSpd
	{
		// Uses the same rule as DivideSpd. Example: base 20 at slowedLevel 2 gives 8, or 4 in
		// snow.
		get{
			if(isInSnow)
				return Mathf.RoundToInt(skillSpd*spdPct()*0.5f);
			else
				return Mathf.RoundToInt(skillSpd*spdPct());
		}
	}
	public int CurrentSkillBar
	{
		get{return currentSkillBar;}
		set{currentSkillBar = value;}
	}
	public bool HasBeenAttacked
	{
		get{return hasBeenAttacked;}
	}
	public int SlowedLevel
	{
		get{return slowedLevel;}
	}
	public bool IsInSnow
	{
		get{return isInSnow;}
	}
	public bool IsBoss
	{
		get{return isBoss;}
	}
	public Vector2 CenterPosition
	{
		get{return centerPosition;}
	}
	public int Uid
	{
		get{return uid;}
	}
	public blockType Type
	{
		get{return type;}
	}
	public string Name
	{
		get{return name;}
	}
	public string SkillActionStr
	{
		get{return skillActionStr;}
	}
	public int HP
	{
		get{return hp;}
	}
	public int Level
	{
		get{return level;}
		// Setting the level keeps hp at the same fraction of hpmax, rounding up. Example: a wind
		// block at level 2 with 20 of 51 hp, raised to level 3 (hpmax 68), gets ceil(68*20/51) =
		// 27 hp. The new value must lie in 1 to 999 or the table lookup throws.
		set{
			level = value;
			// Dead blocks get no announcement; checkDeath only raises blocks whose hp is above 0.
			if(hp>0)
				GameStatus.textBulletList.Add(new TextBullet(GameStatus.blockName[(int)this.type-1]+"进化到了"+this.level+"级",GameStatus.getBulletTextRect(11),new Color(0,0,0),80f));
			// This must be taken before resetHpMax overwrites hpmax, or the ratio would use the
			// new maximum.
			hpPct = this.hp*1f/this.hpmax;
			resetHpMax();
			hp = Mathf.CeilToInt(hpmax*hpPct);
		}
	}
	public int Hpmax
	{
		get{return hpmax;}
	}
	public float HpPct
	{
		// Computed from the current hp, not from the cached hpPct field.
		get{return hp*1f/hpmax;}
	}
	public int ContainExp
	{
		// Requires a level of 1 to 999; level 0 would index -1 and throw.
		get{return expByLevelTable[level-1];}
	}
	public int RobMultiple
	{
		// Follows the same indexing rule as ContainExp.
		get{return robMultipleByLevelTable[level-1];}
	}
	public int OrderValue
	{
		get {
			return orderValue;
		}
		set {
			orderValue = value;
		}
	}

	#region 方法
	/// <summary>
	/// Fills all three static tables, and rewrites them if it is called again. Until it runs every
	/// entry is zero, so blocks would get hpmax 0.
	/// </summary>
	public static void generateNumberTable()
	{// 用于生成等级相关属性的表。
		expByLevelTable[0] = 2;// 1级时经验值为2。
		for(int i1=2;i1<=999;i1++)
		{// 循环处理每个级别包含的经验值。
			// Each level adds floor(level/10)+1 to the previous one. Example: level 1 is 2, levels
			// 2 to 9 add 1 each so level 9 is 10, and level 10 adds 2 to give 12.
			expByLevelTable[i1-1] = expByLevelTable[i1-2] + Mathf.FloorToInt(i1*0.1f) + 1;
		}

		for(int i1=1;i1<=9;i1++)
		{// 1级到9级的资源掠夺倍率为2。
			robMultipleByLevelTable[i1-1] = 2;
		}
		for(int i1=1;i1<=99;i1++)
		{// 循环处理10级开始每级的资源掠夺倍数。
			for(int i2=1;i2<=10;i2++)
			{
				// Every level in decade i1 (levels 10*i1 to 10*i1+9) gets the same value: the last
				// entry of the previous decade plus floor(i1/10)+1. Example: levels 10 to 19 are
				// 2+1 = 3, levels 20 to 29 are 4, and from level 100 on each decade adds 2. The
				// final write, i1=99 and i2=10, lands on index 998, which is level 999.
				robMultipleByLevelTable[9+(i1-1)*10+(i2-1)] = robMultipleByLevelTable[9+(i1-1)*10-1] + Mathf.FloorToInt(i1*0.1f) + 1;
			}
		}

		for(int i1=1;i1<=5;i1++)
		{// 前5种单位各级的生命值上限均为10。
			for(int i2=1;i2<=999;i2++)
			{
				// Columns 0 to 4 belong to attack through purify, and their cap does not grow with
				// level.
				hpMaxByLevelTable[i2-1,i1-1] = 10;
			}
		}
		hpMaxByLevelTable[0,5] = 34;// 风化精1级时的生命值上限为34。
		hpMaxByLevelTable[0,6] = 76;// 地质岩1级时的生命值上限为76。
		hpMaxByLevelTable[0,7] = 50;// 石化岩1级时的生命值上限为50。
		hpMaxByLevelTable[0,8] = 72;// 光能源1级时的生命值上限为72。
		hpMaxByLevelTable[0,9] = 72;// 水能源1级时的生命值上限为72。
		hpMaxByLevelTable[0,10] = 10;// 圣病1级时的生命值上限为10。
		hpMaxByLevelTable[0,11] = 48;// 绝症1级时的生命值上限为48。
		hpMaxByLevelTable[0,12] = 2;// 益病1级时的生命值上限为2。

		for(int i1=2;i1<=999;i1++)
		{// 循环处理2级开始的生命值上限，每级的增加值为基数乘以（等级/10取整+1）。
			// Example for this column: level 2 is 34+17 = 51, and level 10 adds 17*2 = 34 to the
			// level 9 value.
			hpMaxByLevelTable[i1-1,5] = hpMaxByLevelTable[i1-2,5] + 17*(Mathf.FloorToInt(i1*0.1f)+1);// 风化精的基数为17。
			hpMaxByLevelTable[i1-1,6] = hpMaxByLevelTable[i1-2,6] + 38*(Mathf.FloorToInt(i1*0.1f)+1);// 地质岩的基数为38。
			hpMaxByLevelTable[i1-1,7] = hpMaxByLevelTable[i1-2,7] + 25*(Mathf.FloorToInt(i1*0.1f)+1);// 石化岩的基数为25。
			hpMaxByLevelTable[i1-1,8] = hpMaxByLevelTable[i1-2,8] + 36*(Mathf.FloorToInt(i1*0.1f)+1);// 光能源的基数为36。
			hpMaxByLevelTable[i1-1,9] = hpMaxByLevelTable[i1-2,9] + 36*(Mathf.FloorToInt(i1*0.1f)+1);// 水能源的基数为36。
			hpMaxByLevelTable[i1-1,10] = hpMaxByLevelTable[i1-2,10] + 5*(Mathf.FloorToInt(i1*0.1f)+1);// 圣病的基数为5。
			hpMaxByLevelTable[i1-1,11] = hpMaxByLevelTable[i1-2,11] + 24*(Mathf.FloorToInt(i1*0.1f)+1);// 绝症的基数为24。
			hpMaxByLevelTable[i1-1,12] = hpMaxByLevelTable[i1-2,12] + (Mathf.FloorToInt(i1*0.1f)+1);// 益病的基数为1。
		}
	}

	/// <summary>
	/// hpPct1 sets the starting fraction of hpmax. GameStatus.currentRow and currentCol must
	/// already hold this block's 1-based center, because the center and every grid write below are
	/// taken from them.
	/// </summary>
	public BlockInfo(blockType type1, int level1, float hpPct1 = 1f, bool isBoss1 = false)
	{// 方块的构造函数
		type = type1;
		level = level1;
		hpPct = hpPct1;
		resetHpMax();
		// Rounded to the nearest integer here, whereas the level setter and type changes round up.
		// Example: hpmax 76 at hpPct1 0.5 gives 38.
		hp = Mathf.RoundToInt(hpmax*hpPct);
		// Takes the shared counter and advances it, so the next block gets the following number.
		uid = GameStatus.currentBlockUid;
		GameStatus.currentBlockUid++;
		centerPosition = new Vector2(GameStatus.currentCol,GameStatus.currentRow);
		currentDivideBar = 0;
		currentSkillBar = 0;
		hasBeenAttacked = false;
		slowedLevel = 0;
		isInSnow = false;
		isBoss = isBoss1;
		name = GameStatus.blockName[(int)type-1];
		orderValue = 0;

		// In an endless-mode stage a boss posts the same announcement 20 times.
		// GameStatus.currentStage is used here as a 1-based stage index.
		if(isBoss&&MapBank.myMap.stageList[GameStatus.currentStage-1].isEndlessMode)
		{
			for(int i=1;i<=20;i++)
			{
				GameStatus.textBulletList.Add(new TextBullet("▁▂▃▄▅▆▇█▇▆▅▄▃▂▁"+name+"·BOSS登场了！▁▂▃▄▅▆▇█▇▆▅▄▃▂▁",GameStatus.getBulletTextRect(30),new Color(0,0,0),120f));
			}
		}

		#region switch
		// The first five types also claim neighbour cells around the center, indexed [row-1,
		// col-1]. attack takes the cell below and suck the cell to the right. slow takes the cells
		// above and to the right, gravity the cells to the left and below, and purify all four
		// neighbours. Enemy types only set their speeds and skill text here.
		switch(type)
		{// 根据方块的类型，对方块的各类属性初始化。
		case blockType.attack:
			GameStatus.hasBlock[GameStatus.currentRow-1,GameStatus.currentCol-1] = (int)type;
			GameStatus.hasBlock[GameStatus.currentRow,GameStatus.currentCol-1] = (int)type;
			GameStatus.blockUid[GameStatus.currentRow-1,GameStatus.currentCol-1] = uid;
			GameStatus.blockUid[GameStatus.currentRow,GameStatus.currentCol-1] = uid;
			divideSpd = 0;
			skillSpd = 0;
			skillActionStr = string.Empty;
			break;
		case blockType.suck:
			GameStatus.hasBlock[GameStatus.currentRow-1,GameStatus.currentCol-1] = (int)type;
			GameStatus.hasBlock[GameStatus.currentRow-1,GameStatus.currentCol] = (int)type;
			GameStatus.blockUid[GameStatus.currentRow-1,GameStatus.currentCol-1] = uid;
			GameStatus.blockUid[GameStatus.currentRow-1,GameStatus.currentCol] = uid;
			divideSpd = 0;
			skillSpd = 0;
			skillActionStr = string.Empty;
			break;
		case blockType.slow:
			GameStatus.hasBlock[GameStatus.currentRow-1,GameStatus.currentCol-1] = (int)type;
			GameStatus.hasBlock[GameStatus.currentRow-2,GameStatus.currentCol-1] = (int)type;
			GameStatus.hasBlock[GameStatus.currentRow-1,GameStatus.currentCol] = (int)type;
			GameStatus.blockUid[GameStatus.currentRow-1,GameStatus.currentCol-1] = uid;
			GameStatus.blockUid[GameStatus.currentRow-2,GameStatus.currentCol-1] = uid;
			GameStatus.blockUid[GameStatus.currentRow-1,GameStatus.currentCol] = uid;
			divideSpd = 0;
			skillSpd = 0;
			skillActionStr = string.Empty;
			break;
		case blockType.gravity:
			GameStatus.hasBlock[GameStatus.currentRow-1,GameStatus.currentCol-1] = (int)type;
			GameStatus.hasBlock[GameStatus.currentRow-1,GameStatus.currentCol-2] = (int)type;
			GameStatus.hasBlock[GameStatus.currentRow,GameStatus.currentCol-1] = (int)type;
			GameStatus.blockUid[GameStatus.currentRow-1,GameStatus.currentCol-1] = uid;
			GameStatus.blockUid[GameStatus.currentRow-1,GameStatus.currentCol-2] = uid;
			GameStatus.blockUid[GameStatus.currentRow,GameStatus.currentCol-1] = uid;
			divideSpd = 0;
			skillSpd = 0;
			skillActionStr = string.Empty;
			break;
		case blockType.purify:
			GameStatus.hasBlock[GameStatus.currentRow-1,GameStatus.currentCol-1] = (int)type;
			GameStatus.hasBlock[GameStatus.currentRow-1,GameStatus.currentCol-2] = (int)type;
			GameStatus.hasBlock[GameStatus.currentRow-2,GameStatus.currentCol-1] = (int)type;
			GameStatus.hasBlock[GameStatus.currentRow-1,GameStatus.currentCol] = (int)type;
			GameStatus.hasBlock[GameStatus.currentRow,GameStatus.currentCol-1] = (int)type;
			GameStatus.blockUid[GameStatus.currentRow-1,GameStatus.currentCol-1] = uid;
			GameStatus.blockUid[GameStatus.currentRow-1,GameStatus.currentCol-2] = uid;
			GameStatus.blockUid[GameStatus.currentRow-2,GameStatus.currentCol-1] = uid;
			GameStatus.blockUid[GameStatus.currentRow-1,GameStatus.currentCol] = uid;
			GameStatus.blockUid[GameStatus.currentRow,GameStatus.currentCol-1] = uid;
			divideSpd = 0;
			skillSpd = 0;
			skillActionStr = string.Empty;
			break;
		// divideSpd and skillSpd are base values; DivideSpd and SkillSpd apply the slow and snow
		// factors on top of them.
		case blockType.wind:
			divideSpd = 100;
			skillSpd = 0;
			skillActionStr = string.Empty;
			break;
		case blockType.earth:
			divideSpd = 5;
			skillSpd = 100;
			skillActionStr = "发动了【回复术】。回复了自身最大\n生命值的20%。";
			break;
		case blockType.rock:
			divideSpd = 15;
			skillSpd = 0;
			skillActionStr = string.Empty;
			break;
		case blockType.fire:
			divideSpd = 10;
			skillSpd = 0;
			skillActionStr = "发动了【光能掠夺】。总共掠夺了\n资源：";
			break;
		case blockType.water:
			divideSpd = 10;
			skillSpd = 0;
			skillActionStr = "发动了【水能掠夺】。总共掠夺了\n资源：";
			break;
		case blockType.holy:
			divideSpd = 15;
			skillSpd = 100;
			skillActionStr = "发动了【圣光】。每个圣病怪给\n全员回复了10%的最大生命值。";
			break;
		case blockType.dark:
			divideSpd = 15;
			skillSpd = 20;
			skillActionStr = "发动了【绝症】，场景里除暗病怪外\n的所有单位被石化了。";
			break;
		case blockType.friend:
			divideSpd = 15;
			skillSpd = 15;
			skillActionStr = "发生了变异。";
			break;
		default:
			break;
		}
		#endregion
		// 不管什么类型的方块，都会占用最大尺寸的一个格子，所以此处初始化占据该格子的信息。
		GameStatus.hasBlock[GameStatus.currentRow-1,GameStatus.currentCol-1] = (int)type;
		GameStatus.blockUid[GameStatus.currentRow-1,GameStatus.currentCol-1] = uid;
		// Raising layer (int)type-1 asks the drawing side to add this type's cell at the center.
		GameStatus.isToAddCell[GameStatus.currentRow-1,GameStatus.currentCol-1,(int)type-1] = true;
	}

	/// <summary>
	/// Rebuilds a block from the XML that BlockInfoXmlString writes. The saved uid is not read; a
	/// fresh uid comes from GameStatus.currentBlockUid instead. The constructor also overwrites
	/// GameStatus.currentRow and currentCol with the saved center, then stamps the grid exactly as
	/// the other constructor does.
	/// </summary>
	public BlockInfo(string xmlStr)
	{
		XmlDocument xmlDoc = new XmlDocument();
		XmlDocument containerDoc = new XmlDocument();
		// With no resolver, neither parser fetches external DTDs or entities that the input refers
		// to.
		xmlDoc.XmlResolver = null;
		containerDoc.XmlResolver = null;
		xmlDoc.LoadXml(xmlStr);
		// Each lookup takes the first element with that tag. A missing tag or non-numeric text
		// throws, and the block is not built.
		type = (blockType)int.Parse(xmlDoc.GetElementsByTagName("type")[0].InnerText);
		level = int.Parse(xmlDoc.GetElementsByTagName("level")[0].InnerText);
		hp = int.Parse(xmlDoc.GetElementsByTagName("hp")[0].InnerText);
		// hp is restored as saved and hpmax is recomputed from the saved type and level. hpPct is
		// then derived from those two values.
		resetHpMax();
		hpPct = hp*1f/hpmax;
		uid = GameStatus.currentBlockUid;
		GameStatus.currentBlockUid++;
		// The centerPosition element is reparsed on its own, so the x and y lookups see only its
		// children.
		containerDoc.LoadXml(xmlDoc.GetElementsByTagName("centerPosition")[0].OuterXml);
		centerPosition = new Vector2(int.Parse(containerDoc.GetElementsByTagName("x")[0].InnerText),int.Parse(containerDoc.GetElementsByTagName("y")[0].InnerText));
		// Overwrites the shared cursor so that the grid writes below land on the saved center.
		GameStatus.currentRow = Mathf.RoundToInt(centerPosition.y);
		GameStatus.currentCol = Mathf.RoundToInt(centerPosition.x);
		currentDivideBar = int.Parse(xmlDoc.GetElementsByTagName("currentDivideBar")[0].InnerText);
		currentSkillBar = int.Parse(xmlDoc.GetElementsByTagName("currentSkillBar")[0].InnerText);
		slowedLevel = int.Parse(xmlDoc.GetElementsByTagName("slowedLevel")[0].InnerText);
		// bool.ToString writes True or False, so only the exact text True counts as set.
		if(xmlDoc.GetElementsByTagName("hasBeenAttacked")[0].InnerText=="True")
		{
			hasBeenAttacked = true;
		}
		else
		{
			hasBeenAttacked = false;
		}
		if(xmlDoc.GetElementsByTagName("isInSnow")[0].InnerText=="True")
		{
			isInSnow = true;
			// getSnowed sets isInSnow again, posts the cold-wave message and flags snow mark 2 at
			// the center, so loading a snowed block announces it once more.
			getSnowed();
		}
		else
		{
			isInSnow = false;
		}
		if(xmlDoc.GetElementsByTagName("isBoss")[0].InnerText=="True")
		{
			isBoss = true;
		}
		else
		{
			isBoss = false;
		}
		
		name = GameStatus.blockName[(int)type-1];
		// The queue position is not saved, so a loaded block starts outside
		// GameStatus.orderBlockIdList.
		orderValue = 0;
		#region switch
		switch(type)
		{// 根据方块的类型，对方块的各类属性初始化。
		case blockType.attack:
			GameStatus.hasBlock[GameStatus.currentRow-1,GameStatus.currentCol-1] = (int)type;
			GameStatus.hasBlock[GameStatus.currentRow,GameStatus.currentCol-1] = (int)type;
			GameStatus.blockUid[GameStatus.currentRow-1,GameStatus.currentCol-1] = uid;
			GameStatus.blockUid[GameStatus.currentRow,GameStatus.currentCol-1] = uid;
			divideSpd = 0;
			skillSpd = 0;
			skillActionStr = string.Empty;
			break;
		case blockType.suck:
			GameStatus.hasBlock[GameStatus.currentRow-1,GameStatus.currentCol-1] = (int)type;
			GameStatus.hasBlock[GameStatus.currentRow-1,GameStatus.currentCol] = (int)type;
			GameStatus.blockUid[GameStatus.currentRow-1,GameStatus.currentCol-1] = uid;
			GameStatus.blockUid[GameStatus.currentRow-1,GameStatus.currentCol] = uid;
			divideSpd = 0;
			skillSpd = 0;
			skillActionStr = string.Empty;
			break;
		case blockType.slow:
			GameStatus.hasBlock[GameStatus.currentRow-1,GameStatus.currentCol-1] = (int)type;
			GameStatus.hasBlock[GameStatus.currentRow-2,GameStatus.currentCol-1] = (int)type;
			GameStatus.hasBlock[GameStatus.currentRow-1,GameStatus.currentCol] = (int)type;
			GameStatus.blockUid[GameStatus.currentRow-1,GameStatus.currentCol-1] = uid;
			GameStatus.blockUid[GameStatus.currentRow-2,GameStatus.currentCol-1] = uid;
			GameStatus.blockUid[GameStatus.currentRow-1,GameStatus.currentCol] = uid;
			divideSpd = 0;
			skillSpd = 0;
			skillActionStr = string.Empty;
			break;
		case blockType.gravity:
			GameStatus.hasBlock[GameStatus.currentRow-1,GameStatus.currentCol-1] = (int)type;
			GameStatus.hasBlock[GameStatus.currentRow-1,GameStatus.currentCol-2] = (int)type;
			GameStatus.hasBlock[GameStatus.currentRow,GameStatus.currentCol-1] = (int)type;
			GameStatus.blockUid[GameStatus.currentRow-1,GameStatus.currentCol-1] = uid;
			GameStatus.blockUid[GameStatus.currentRow-1,GameStatus.currentCol-2] = uid;
			GameStatus.blockUid[GameStatus.currentRow,GameStatus.currentCol-1] = uid;
			divideSpd = 0;
			skillSpd = 0;
			skillActionStr = string.Empty;
			break;
		case blockType.purify:
			GameStatus.hasBlock[GameStatus.currentRow-1,GameStatus.currentCol-1] = (int)type;
			GameStatus.hasBlock[GameStatus.currentRow-1,GameStatus.currentCol-2] = (int)type;
			GameStatus.hasBlock[GameStatus.currentRow-2,GameStatus.currentCol-1] = (int)type;
			GameStatus.hasBlock[GameStatus.currentRow-1,GameStatus.currentCol] = (int)type;
			GameStatus.hasBlock[GameStatus.currentRow,GameStatus.currentCol-1] = (int)type;
			GameStatus.blockUid[GameStatus.currentRow-1,GameStatus.currentCol-1] = uid;
			GameStatus.blockUid[GameStatus.currentRow-1,GameStatus.currentCol-2] = uid;
			GameStatus.blockUid[GameStatus.currentRow-2,GameStatus.currentCol-1] = uid;
			GameStatus.blockUid[GameStatus.currentRow-1,GameStatus.currentCol] = uid;
			GameStatus.blockUid[GameStatus.currentRow,GameStatus.currentCol-1] = uid;
			divideSpd = 0;
			skillSpd = 0;
			skillActionStr = string.Empty;
			break;
		case blockType.wind:
			divideSpd = 100;
			skillSpd = 0;
			skillActionStr = string.Empty;
			break;
		case blockType.earth:
			divideSpd = 5;
			skillSpd = 100;
			skillActionStr = "发动了【回复术】。回复了自身最大\n生命值的20%。";
			break;
		case blockType.rock:
			divideSpd = 15;
			skillSpd = 0;
			skillActionStr = string.Empty;
			break;
		case blockType.fire:
			divideSpd = 10;
			skillSpd = 0;
			skillActionStr = "发动了【光能掠夺】。总共掠夺了\n资源：";
			break;
		case blockType.water:
			divideSpd = 10;
			skillSpd = 0;
			skillActionStr = "发动了【水能掠夺】。总共掠夺了\n资源：";
			break;
		case blockType.holy:
			divideSpd = 15;
			skillSpd = 100;
			skillActionStr = "发动了【圣光】。每个圣病怪给\n全员回复了10%的最大生命值。";
			break;
		case blockType.dark:
			divideSpd = 15;
			skillSpd = 20;
			skillActionStr = "发动了【绝症】，场景里除暗病怪外\n的所有单位被石化了。";
			break;
		case blockType.friend:
			divideSpd = 15;
			skillSpd = 15;
			skillActionStr = "发生了变异。";
			break;
		default:
			break;
		}
		#endregion
		// 不管什么类型的方块，都会占用最大尺寸的一个格子，所以此处初始化占据该格子的信息。
		GameStatus.hasBlock[GameStatus.currentRow-1,GameStatus.currentCol-1] = (int)type;
		GameStatus.blockUid[GameStatus.currentRow-1,GameStatus.currentCol-1] = uid;
		GameStatus.isToAddCell[GameStatus.currentRow-1,GameStatus.currentCol-1,(int)type-1] = true;
	}

	/// <summary>
	/// Flat XML with one element per saved field, read back by the string constructor. divideSpd,
	/// skillSpd, name and skillActionStr are not written, because the constructor rebuilds them
	/// from type.
	/// </summary>
	public string BlockInfoXmlString
	{
		get{
			string str = "<block>";
			str += "<type>"+(int)type+"</type>";
			str += "<uid>"+uid+"</uid>";
			str += "<centerPosition><x>"+Mathf.RoundToInt(centerPosition.x)+"</x><y>"+Mathf.RoundToInt(centerPosition.y)+"</y></centerPosition>";
			str += "<level>"+level+"</level>";
			str += "<hp>"+hp+"</hp>";
			str += "<currentDivideBar>"+currentDivideBar+"</currentDivideBar>";
			str += "<currentSkillBar>"+currentSkillBar+"</currentSkillBar>";
			// Booleans are written through bool.ToString as True or False, the spelling the
			// constructor compares against.
			str += "<hasBeenAttacked>"+hasBeenAttacked+"</hasBeenAttacked>";
			str += "<slowedLevel>"+slowedLevel+"</slowedLevel>";
			str += "<isInSnow>"+isInSnow+"</isInSnow>";
			str += "<isBoss>"+isBoss+"</isBoss>";
			str += "</block>";
			return str;
		}
	}

	/// <summary>
	/// Only earth, holy, dark and friend act here. All other types, including attack to purify,
	/// fall through with no effect.
	/// </summary>
	public void castSkill()
	{// 释放技能。
		#region switch
		switch(type)
		{
		case blockType.wind:
			break;
		case blockType.earth:
			recoverFromEarth();// 回复术。
			break;
		case blockType.rock:
			break;
		case blockType.fire:
			break;
		case blockType.water:
			break;
		case blockType.holy:
			recoverAll();// 圣光。
			break;
		case blockType.dark:
			rockAll();// 绝症。
			break;
		case blockType.friend:
			turnToOtherEnemyBlock();// 变异为随机一种敌方方块。
			break;
		default:
			break;
		}
		#endregion
	}

	private void recoverFromEarth()
	{// 回复术。
		// Example: hpmax 76 heals RoundToInt(15.2) = 15, and the result is then capped at hpmax.
		hp += Mathf.RoundToInt(hpmax*0.2f);
		if(hp>hpmax)
		{// 经计算生命值超出了上限的话，则生命值应为生命值上限。
			hp = hpmax;
		}
	}

	private void recoverAll()
	{// 圣光。
		// Heals every block in GameStatus.blockList, including attack to purify blocks and the
		// caster itself. Example: a block with hpmax 10 heals 1.
		for(int i=1;i<=GameStatus.blockList.Count;i++)
		{// 所有方块回复10%的最大生命值，不超过上限。
			GameStatus.blockList[i-1].hp += Mathf.RoundToInt(GameStatus.blockList[i-1].hpmax*0.1f);
			if(GameStatus.blockList[i-1].hp>GameStatus.blockList[i-1].hpmax)
			{
				GameStatus.blockList[i-1].hp = GameStatus.blockList[i-1].hpmax;
			}
		}
	}

	private void destroyAll()
	{// 毁灭。
		for(int i=GameStatus.blockList.Count;i>=1;i--)
		{
			if(GameStatus.blockList[i-1].type==blockType.dark)
			{// 毁灭会对除暗方块外的所有方块有效。
				continue;
			}
			GameStatus.blockList[i-1].removeThis(i);
		}
		GameStatus.darkSkillCasted = true;
	}

	private void rockAll()
	{//石化。
		// Walks the list from the end. Every other block, of any type, is turned to rock at the
		// caster's level. turnToRock removes nothing, so the list length stays the same.
		for(int i=GameStatus.blockList.Count;i>=1;i--)
		{
			if(GameStatus.blockList[i-1].type==blockType.dark)
			{// 石化会对除暗方块外的所有方块有效。
				continue;
			}
			GameStatus.blockList[i-1].turnToRock(level);
		}
		GameStatus.darkSkillCasted = true;
	}

	/// <summary>
	/// level1 is the caster's level. The block stays in GameStatus.blockList under the same uid and
	/// center; only its type, level, name, speeds and hp change.
	/// </summary>
	private void turnToRock(int level1)
	{// 将方块石化。
		int siteCol = 0;// 记录石化的方块占据的左上总最大尺寸中的格子的列，用于方便计算，注意siteCol的值从1开始。
		int siteRow = 0;// 记录石化的方块占据的左上总最大尺寸中的格子的行，用于方便计算，注意siteRow的值从1开始。
		siteCol = Mathf.RoundToInt(this.centerPosition.x);
		siteRow = Mathf.RoundToInt(this.centerPosition.y);
		#region switch
		// Rock occupies only the center, so the extra cells of the attack to purify shapes are
		// cleared here. The center itself is kept and retyped further down.
		switch(type)
		{// 根据方块的类型清除中心格子以外占据的格子的信息。
		case blockType.attack:
			GameStatus.hasBlock[siteRow,siteCol-1]=0;
			GameStatus.blockUid[siteRow,siteCol-1]=0;
			break;
		case blockType.suck:
			GameStatus.hasBlock[siteRow-1,siteCol]=0;
			GameStatus.blockUid[siteRow-1,siteCol]=0;
			break;
		case blockType.slow:
			GameStatus.hasBlock[siteRow-2,siteCol-1]=0;
			GameStatus.hasBlock[siteRow-1,siteCol]=0;
			GameStatus.blockUid[siteRow-2,siteCol-1]=0;
			GameStatus.blockUid[siteRow-1,siteCol]=0;
			break;
		case blockType.gravity:
			GameStatus.hasBlock[siteRow-1,siteCol-2]=0;
			GameStatus.hasBlock[siteRow,siteCol-1]=0;
			GameStatus.blockUid[siteRow-1,siteCol-2]=0;
			GameStatus.blockUid[siteRow,siteCol-1]=0;
			break;
		case blockType.purify:
			GameStatus.hasBlock[siteRow-1,siteCol-2]=0;
			GameStatus.hasBlock[siteRow-2,siteCol-1]=0;
			GameStatus.hasBlock[siteRow-1,siteCol]=0;
			GameStatus.hasBlock[siteRow,siteCol-1]=0;
			GameStatus.blockUid[siteRow-1,siteCol-2]=0;
			GameStatus.blockUid[siteRow-2,siteCol-1]=0;
			GameStatus.blockUid[siteRow-1,siteCol]=0;
			GameStatus.blockUid[siteRow,siteCol-1]=0;
			break;
		default:
			break;
		}
		#endregion
		string bulletStr = string.Empty;
		// A block that is already rock keeps its cell layer and is announced only when its level
		// rises.
		if(type==blockType.rock)
		{
			if(level<level1)
			{// 等级低于该石化技能的等级时会被强化。
				bulletStr += GameStatus.blockName[(int)type-1] + "被石化技能强化了。";
				GameStatus.textBulletList.Add(new TextBullet(bulletStr,GameStatus.getBulletTextRect(bulletStr.Length),new Color(0,0,0),80f));
			}
		}
		else
		{
			// Other types swap cell layers at the center: the old type's layer is flagged for
			// removal and layer 7, rock's index, is flagged for adding.
			GameStatus.isToRemoveCell[siteRow-1,siteCol-1,(int)type-1] = true;
			bulletStr += GameStatus.blockName[(int)type-1] + "被一道漆黑的能量击中，瞬间石化了。";
			GameStatus.textBulletList.Add(new TextBullet(bulletStr,GameStatus.getBulletTextRect(bulletStr.Length),new Color(0,0,0),80f));
			GameStatus.isToAddCell[siteRow-1,siteCol-1,7] = true;
		}
		// Example: a level 3 block hit by a level 8 caster becomes level 8, while a level 12 block
		// stays at 12.
		level = Mathf.Max(level,level1);// 等级取两者中较大者，目标方块不会降级。
		type = blockType.rock;
		GameStatus.hasBlock[siteRow-1,siteCol-1]=(int)blockType.rock;
		name = GameStatus.blockName[7];
		divideSpd = 5;
		skillSpd = 0;
		skillActionStr = string.Empty;
		// this.hpmax still holds the old type's maximum, so the ratio is the pre-change one.
		// resetHpMax then reads the rock column at the new level, and hp is scaled with rounding
		// up. Example: a full attack block (10 of 10) becomes a rock with full hp.
		hpPct = this.hp*1f/this.hpmax;
		resetHpMax();
		hp = Mathf.CeilToInt(hpmax*hpPct);
	}

	/// <summary>
	/// Works at GameStatus.currentRow and currentCol, not at centerPosition, so the caller must
	/// point them at this block's center first. Only the center cell is retyped.
	/// </summary>
	public void turnToFriendBlock()
	{// 将方块转化为益病怪。
		GameStatus.isToRemoveCell[GameStatus.currentRow-1,GameStatus.currentCol-1,(int)type-1] = true;
		type = blockType.friend;
		GameStatus.hasBlock[GameStatus.currentRow-1,GameStatus.currentCol-1] = (int)type;
		divideSpd = 15;
		skillSpd = 15;
		hpPct = this.hp*1f/this.hpmax;
		resetHpMax();
		hp = Mathf.CeilToInt(hpmax*hpPct);
		name = GameStatus.blockName[(int)type-1];
		skillActionStr = "发生了变异。";
		GameStatus.isToAddCell[GameStatus.currentRow-1,GameStatus.currentCol-1,(int)type-1] = true;// 更新方块信息
	}

	/// <summary>
	/// Uses centerPosition rather than the shared cursor. castSkill calls it for a friend block:
	/// the old layer is flagged for removal, the center is retyped, and the new layer is flagged
	/// for adding.
	/// </summary>
	private void turnToOtherEnemyBlock()
	{// 益病怪变异为随机一种敌方方块。
		int siteCol = 0;// 记录变异的方块占据的左上总最大尺寸中的格子的列，用于方便计算，注意siteCol的值从1开始。
		int siteRow = 0;// 记录变异的方块占据的左上总最大尺寸中的格子的行，用于方便计算，注意siteRow的值从1开始。
		siteCol = Mathf.RoundToInt(this.centerPosition.x);
		siteRow = Mathf.RoundToInt(this.centerPosition.y);// 先记录好变异的方块占据的格子的下标。
		GameStatus.isToRemoveCell[siteRow-1,siteCol-1,(int)type-1] = true;
		// Random.Range with int arguments excludes the upper bound, so the result is wind through
		// dark (6 to 12) and friend is never picked.
		type = (blockType)Random.Range((int)blockType.wind,(int)blockType.dark+1);// 随机产生一种敌害。
		GameStatus.hasBlock[siteRow-1,siteCol-1] = (int)type;
		name = GameStatus.blockName[(int)type-1];
		#region switch
		switch(type)
		{// 根据方块的类型来附加方块的特性。
		case blockType.wind:
			divideSpd = 100;
			skillSpd = 0;
			skillActionStr = string.Empty;
			break;
		case blockType.earth:
			divideSpd = 5;
			skillSpd = 100;
			skillActionStr = "发动了【回复术】。回复了自身最大\n生命值的20%。";
			break;
		case blockType.rock:
			divideSpd = 15;
			skillSpd = 0;
			skillActionStr = string.Empty;
			break;
		case blockType.fire:
			divideSpd = 10;
			skillSpd = 0;
			skillActionStr = "发动了【光能掠夺】。总共掠夺了\n资源：";
			break;
		case blockType.water:
			divideSpd = 10;
			skillSpd = 0;
			skillActionStr = "发动了【水能掠夺】。总共掠夺了\n资源：";
			break;
		case blockType.holy:
			divideSpd = 15;
			skillSpd = 100;
			skillActionStr = "发动了【圣光】。每个圣病怪给\n全员回复了10%的最大生命值。";
			break;
		case blockType.dark:
			divideSpd = 15;
			skillSpd = 20;
			skillActionStr = "发动了【绝症】，场景里除暗病怪外\n的所有单位被石化了。";
			break;
		default:
			break;
		}
		#endregion
		// The ratio uses the friend maximum still held in hpmax, then hp is rescaled to the new
		// type's cap, rounding up.
		hpPct = this.hp*1f/this.hpmax;
		resetHpMax();
		hp = Mathf.CeilToInt(hpmax*hpPct);
		GameStatus.isToAddCell[siteRow-1,siteCol-1,(int)type-1] = true;
	}

	private void resetHpMax()
	{// 计算生命值上限。
		hpmax = hpMaxByLevelTable[level-1,(int)type-1];// 此处调用的是hpMaxByLevelTable数组。
	}

	#region 杀菌攻击方块相关的方法
	public void getAttackDamge(int skillLevel)
	{// 攻击方块被杀菌类技能攻击了，参数用来确定技能的等级。
		int damge=0;// 记录受到伤害的值。
		// Example: skillLevel 3 with TreeMultiple 1.5 deals RoundToInt(90) = 90.
		damge = Mathf.RoundToInt(skillLevel*20*GameStatus.playerStatus.TreeMultiple);// 涉及放大倍率时，结果需要转化为最接近的整数。
		string str = string.Empty;
		if(GameStatus.isInRecordPlayingMode)
		{// 回顾录像模式下，弹幕信息会略微不同。
			str += GameRecordBank.recList[GameStatus.currentRecordPlayingId-1].authorName;
		}
		else
		{
			str += "您";
		}
		str += "对" + GameStatus.blockName[(int)type-1] + "释放了【杀菌】技能，" + GameStatus.blockName[(int)type-1] + "受到了" + damge + "点伤害";
		hp -= damge;
		hasBeenAttacked = true;
		if(hp<=0)
		{// 使方块死亡的情况。
			str += "，" + GameStatus.blockName[(int)type-1] + "被杀死了";
			// Experience is mentioned only while the tree is at level 99 or below, which is also
			// the only case in which removeThis grants the basic experience.
			if(GameStatus.playerStatus.TreeLevel<=99)
			{
				str += "，大树获得了" + ContainExp + "点经验值"; 
			}
		}
		GameStatus.textBulletList.Add(new TextBullet(str,GameStatus.getBulletTextRect(str.Length),new Color(0,0,0),80f));
		// 技能带来的攻击标记的改变（绘制在自己身上）。
		int siteCol = 0;// 记录遭受攻击的方块占据的左上总最大尺寸中的格子的列，用于方便计算，注意siteCol的值从1开始。
		int siteRow = 0;// 记录遭受攻击的方块占据的左上总最大尺寸中的格子的行，用于方便计算，注意siteRow的值从1开始。
		siteCol = Mathf.RoundToInt(this.centerPosition.x);
		siteRow = Mathf.RoundToInt(this.centerPosition.y);
		// Mark 0 is raised even on a kill. checkDeath then runs removeThis, which cancels the mark
		// and requests removal of all three marks.
		GameStatus.isToAddAttackMark[siteRow-1,siteCol-1,0] = true;
		// Runs last so that the message and mark are posted before a dead block leaves the list.
		checkDeath();
	}
	#endregion

	#region 吸能攻击方块相关的方法
	public void getSucked(int skillLevel)
	{// 攻击方块被吸能类技能攻击了。
		string str = string.Empty;
		if(GameStatus.isInRecordPlayingMode)
		{// 回顾录像模式下，弹幕信息会略微不同。
			str += GameRecordBank.recList[GameStatus.currentRecordPlayingId-1].authorName;
		}
		else
		{
			str += "您";
		}
		// Only the message is produced here; hp is untouched. The amount shown is
		// RoundToInt(4*skillLevel*TreeMultiple), for example 20 at level 5 with multiplier 1. The
		// bullet rect is sized as 22 plus the prefix length, not the full message length.
		GameStatus.textBulletList.Add(new TextBullet(str + "对" + GameStatus.blockName[(int)type-1] + "释放了【吸能】技能，吸收了" + Mathf.RoundToInt(4*skillLevel*GameStatus.playerStatus.TreeMultiple) + "点资源",GameStatus.getBulletTextRect(22+str.Length),new Color(0,0,0),80f));
		hasBeenAttacked = true;
		// 技能带来的攻击标记的改变（绘制在自己身上）。
		int siteCol = 0;// 记录遭受攻击的方块占据的左上总最大尺寸中的格子的列，用于方便计算，注意siteCol的值从1开始。
		int siteRow = 0;// 记录遭受攻击的方块占据的左上总最大尺寸中的格子的行，用于方便计算，注意siteRow的值从1开始。
		siteCol = Mathf.RoundToInt(this.centerPosition.x);
		siteRow = Mathf.RoundToInt(this.centerPosition.y);
		GameStatus.isToAddAttackMark[siteRow-1,siteCol-1,0] = true;
	}
	#endregion
	
	#region 减速攻击方块相关的方法
	public void getSlowed(int skillLevel)
	{// 攻击方块被减速类技能攻击了。
		// Replaces any earlier slow level instead of stacking. It is set before the message so
		// that spdPct reports the new factor. Example: level 3 gives factor 0.2, and the message
		// says 80%.
		slowedLevel = skillLevel;
		hasBeenAttacked = true;
		string str = string.Empty;
		if(GameStatus.isInRecordPlayingMode)
		{// 回顾录像模式下，弹幕信息会略微不同。
			str += GameRecordBank.recList[GameStatus.currentRecordPlayingId-1].authorName;
		}
		else
		{
			str += "您";
		}
		GameStatus.textBulletList.Add(new TextBullet(str + "对" + GameStatus.blockName[(int)type-1] + "释放了【减速】技能，" + GameStatus.blockName[(int)type-1] + "的速度降低了" + Mathf.RoundToInt(100-spdPct()*100) + "%",GameStatus.getBulletTextRect(26+str.Length),new Color(0,0,0),80f));
		// 技能带来的攻击标记的改变（绘制在自己身上）。
		int siteCol = 0;// 记录遭受攻击的方块占据的左上总最大尺寸中的格子的列，用于方便计算，注意siteCol的值从1开始。
		int siteRow = 0;// 记录遭受攻击的方块占据的左上总最大尺寸中的格子的行，用于方便计算，注意siteRow的值从1开始。
		siteCol = Mathf.RoundToInt(this.centerPosition.x);
		siteRow = Mathf.RoundToInt(this.centerPosition.y);
		GameStatus.isToAddAttackMark[siteRow-1,siteCol-1,0] = true;
		// Marks 0 and 1 are both flagged; recoverFromDebuff and removeThis clear all three marks.
		GameStatus.isToAddAttackMark[siteRow-1,siteCol-1,1] = true;
	}
	#endregion

	#region 绝境杀攻击方块相关的方法
	public void getGravity(int skillLevel,int leftCellCount)
	{// 攻击方块被绝境杀类技能攻击了。
		int damge=0;// 记录受到伤害的值。
		hasBeenAttacked = true;
		if(leftCellCount<=0)
		{// 没剩下一个格子时，就相当于剩余1个格子。
			leftCellCount = 1;
		}
		else if(leftCellCount>15)
		{// 剩余超过15个格子时，就相当于剩余15个格子。
			leftCellCount = 15;
		}
		// The damage fraction is 0.36 + 0.01*skillLevel - 0.01*leftCellCount, rounded up against
		// hpmax. Example: level 5 with 1 cell left takes ceil(76*0.40) = 31 from a block with
		// hpmax 76, while level 1 with 15 cells left takes 22%. Any other skill level deals 0 but
		// still marks the block attacked and posts a message.
		switch(skillLevel)
		{// 伤害比例随技能等级提高，随剩余格子数降低。
		case 1:
			damge = Mathf.CeilToInt(hpmax*(0.37f-leftCellCount*0.01f));
			break;
		case 2:
			damge = Mathf.CeilToInt(hpmax*(0.38f-leftCellCount*0.01f));
			break;
		case 3:
			damge = Mathf.CeilToInt(hpmax*(0.39f-leftCellCount*0.01f));
			break;
		case 4:
			damge = Mathf.CeilToInt(hpmax*(0.40f-leftCellCount*0.01f));
			break;
		case 5:
			damge = Mathf.CeilToInt(hpmax*(0.41f-leftCellCount*0.01f));
			break;
		default:
			damge = 0;
			break;
		}
		hp -= damge;
		string str = string.Empty;
		if(GameStatus.isInRecordPlayingMode)
		{// 回顾录像模式下，弹幕信息会略微不同。
			str += GameRecordBank.recList[GameStatus.currentRecordPlayingId-1].authorName;
		}
		else
		{
			str += "您";
		}
		str += "对" + GameStatus.blockName[(int)type-1] + "释放了【绝境杀】技能，" + GameStatus.blockName[(int)type-1] + "受到了" + damge + "点伤害";
		if(hp<=0)
		{// 使方块死亡的情况。
			str += "，" + GameStatus.blockName[(int)type-1] + "被杀死了";
			if(GameStatus.playerStatus.TreeLevel<=99)
			{
				str += "，大树获得了" + ContainExp + "点经验值"; 
			}
		}
		GameStatus.textBulletList.Add(new TextBullet(str,GameStatus.getBulletTextRect(str.Length),new Color(0,0,0),80f));
		// 技能带来的攻击标记的改变（绘制在自己身上）。
		int siteCol = 0;// 记录遭受攻击的方块占据的左上总最大尺寸中的格子的列，用于方便计算，注意siteCol的值从1开始。
		int siteRow = 0;// 记录遭受攻击的方块占据的左上总最大尺寸中的格子的行，用于方便计算，注意siteRow的值从1开始。
		siteCol = Mathf.RoundToInt(this.centerPosition.x);
		siteRow = Mathf.RoundToInt(this.centerPosition.y);
		GameStatus.isToAddAttackMark[siteRow-1,siteCol-1,0] = true;
		checkDeath();
	}
	#endregion

	#region 友化攻击方块相关的方法
	public void getPurify(int skillLevel)
	{// 攻击方块被友化类技能攻击了。
		// When the hp test fails nothing happens at all, not even the attacked flag.
		if(canBePurify(skillLevel))
		{// 此时若方块满足友病化条件。
			string str = string.Empty;
			if(GameStatus.isInRecordPlayingMode)
			{// 回顾录像模式下，弹幕信息会略微不同。
				str += GameRecordBank.recList[GameStatus.currentRecordPlayingId-1].authorName;
			}
			else
			{
				str += "您";
			}
			GameStatus.textBulletList.Add(new TextBullet(str + "对" + GameStatus.blockName[(int)type-1] + "释放了【友化】技能，" + GameStatus.blockName[(int)type-1] + "变成了益生怪",GameStatus.getBulletTextRect(23+str.Length),new Color(0,0,0),80f));
			hasBeenAttacked = true;
			// turnToFriendBlock reads GameStatus.currentRow and currentCol, so those must match
			// this block's center.
			turnToFriendBlock();
			// 技能带来的攻击标记的改变（绘制在自己身上）。
			int siteCol = 0;// 记录遭受攻击的方块占据的左上总最大尺寸中的格子的列，用于方便计算，注意siteCol的值从1开始。
			int siteRow = 0;// 记录遭受攻击的方块占据的左上总最大尺寸中的格子的行，用于方便计算，注意siteRow的值从1开始。
			siteCol = Mathf.RoundToInt(this.centerPosition.x);
			siteRow = Mathf.RoundToInt(this.centerPosition.y);
			GameStatus.isToAddAttackMark[siteRow-1,siteCol-1,0] = true;
		}
	}

	public bool canBePurify(int skillLevel)
	{// 判断方块是否能被友化。
		// Levels other than 1 to 3 leave the border at 0, so only a block with hp at or below 0
		// qualifies.
		float border = 0;
		switch(skillLevel)
		{// 不同的友化技能等级下，临界分界线不同。
		case 1:
			border = 0.2f;
			break;
		case 2:
			border = 0.3f;
			break;
		case 3:
			border = 0.4f;
			break;
		default:
			break;
		}
		// Example: 14 of 72 hp is about 0.194, which passes at level 1 (0.2) and at every higher
		// level.
		if(hp*1f/hpmax<=border)
		{
			return true;
		}
		else
		{
			return false;
		}
	}
	#endregion

	#region 气候类相关的效果
	public void getWeatherDamage()
	{// 遭遇天气带来的伤害。主要在暴晒及积水的环境下会产生伤害。
		string str = string.Empty;
		// The 20% damage applies for any weather value, but text is only built for weather 1 and
		// 5, so other values post an empty message. Example: hpmax 72 loses 14.
		hp -= Mathf.RoundToInt(hpmax*0.2f);
		if(GameStatus.currentWeather==1)
		{// 暴晒。
			str += "暴晒使" + GameStatus.blockName[(int)type-1] + "受到了" + Mathf.RoundToInt(hpmax*0.2f) + "点伤害";
		}
		else if(GameStatus.currentWeather==5)
		{// 积水。
			str += "积水使" + GameStatus.blockName[(int)type-1] + "受到了" + Mathf.RoundToInt(hpmax*0.2f) + "点伤害";
		}
		if(hp<=0)
		{// 使方块死亡的情况。
			if(GameStatus.currentWeather==1)
			{// 暴晒。
				str += "，" + GameStatus.blockName[(int)type-1] + "被晒死了";
				if(GameStatus.playerStatus.TreeLevel<=99)
				{
					str += "，大树获得了" + ContainExp + "点经验值"; 
				}
			}
			else if(GameStatus.currentWeather==5)
			{// 积水。
				str += "，" + GameStatus.blockName[(int)type-1] + "被淹死了";
				if(GameStatus.playerStatus.TreeLevel<=99)
				{
					str += "，大树获得了" + ContainExp + "点经验值"; 
				}
			}
		}
		GameStatus.textBulletList.Add(new TextBullet(str,GameStatus.getBulletTextRect(str.Length),new Color(0,0,0),80f));
		checkDeath();
	}
	
	public void getSnowed()
	{// 遭遇寒流的影响。
		string str = string.Empty;
		str += "寒流袭来，" + GameStatus.blockName[(int)type-1] + "的行动变得迟缓了";
		GameStatus.textBulletList.Add(new TextBullet(str,GameStatus.getBulletTextRect(str.Length),new Color(0,0,0),80f));
		// This flag halves DivideSpd and SkillSpd. Calling the method again repeats the message
		// and the mark.
		isInSnow = true;
		int siteCol = 0;// 记录遭受攻击的方块占据的左上总最大尺寸中的格子的列，用于方便计算，注意siteCol的值从1开始。
		int siteRow = 0;// 记录遭受攻击的方块占据的左上总最大尺寸中的格子的行，用于方便计算，注意siteRow的值从1开始。
		siteCol = Mathf.RoundToInt(this.centerPosition.x);
		siteRow = Mathf.RoundToInt(this.centerPosition.y);
		// Mark 2 is the snow mark; recoverFromDebuff requests its removal.
		GameStatus.isToAddAttackMark[siteRow-1,siteCol-1,2] = true;
	}
	#endregion

	public void recoverFromDebuff()
	{// 清除减速、寒流及被攻击状态。
		isInSnow = false;
		slowedLevel = 0;
		hasBeenAttacked = false;
		int siteCol = 0;// 记录遭受攻击的方块占据的左上总最大尺寸中的格子的列，用于方便计算，注意siteCol的值从1开始。
		int siteRow = 0;// 记录遭受攻击的方块占据的左上总最大尺寸中的格子的行，用于方便计算，注意siteRow的值从1开始。
		siteCol = Mathf.RoundToInt(this.centerPosition.x);
		siteRow = Mathf.RoundToInt(this.centerPosition.y);
		// Removal is requested for all three marks, even ones that were never added.
		GameStatus.isToRemoveAttackMark[siteRow-1,siteCol-1,0] = true;
		GameStatus.isToRemoveAttackMark[siteRow-1,siteCol-1,1] = true;
		GameStatus.isToRemoveAttackMark[siteRow-1,siteCol-1,2] = true;
	}

	private void checkDeath()
	{// 在方块生命值被削减后，查看它是否死亡，是则其余同种方块等级增加1级，并移除该方块。
		// If the uid is not found in GameStatus.blockList, nothing is removed.
		if(hp<=0)
		{// 方块死亡的情况。
			for(int i=1;i<=GameStatus.blockList.Count;i++)
			{// 找出死亡方块对应的GameStatus.blockList下标，此处因uid互异，可用uid锁定方块。
				if(GameStatus.blockList[i-1].uid==uid)
				{
					for(int i2=1;i2<=GameStatus.blockList.Count;i2++)
					{// 找出其中存活的、未满级的同种方块，等级加1。
						// The dying block itself fails the HP>0 test. Each Level++ goes through
						// the setter, which posts a message and rescales that block's hp.
						if(GameStatus.blockList[i2-1].Type==this.type&&GameStatus.blockList[i2-1].HP>0&&GameStatus.blockList[i2-1].Level<999)
						{
							GameStatus.blockList[i2-1].Level++;
						}
					}
					// i is the 1-based index that removeThis expects. The method returns at once
					// because the list has just shrunk.
					removeThis(i);
					return;
				}
			}
		}
	}

	/// <summary>
	/// Does all the bookkeeping for a block leaving play, in this order: order queue, grid cells,
	/// rewards, drawing flags, and finally the list entry. Rewards apply only to enemy types, above
	/// purify, so removing an attack to purify block clears its cells without paying anything.
	/// </summary>
	public void removeThis(int id)
	{// 从GameStatus.blockList中移除方块。参数id为本blockInfo在GameStatus.blockList中的下标。
		int siteCol = 0;// 记录被移除的方块占据的左上总最大尺寸中的格子的列，用于方便计算，注意siteCol的值从1开始。
		int siteRow = 0;// 记录被移除的方块占据的左上总最大尺寸中的格子的行，用于方便计算，注意siteRow的值从1开始。
		siteCol = Mathf.RoundToInt(this.centerPosition.x);
		siteRow = Mathf.RoundToInt(this.centerPosition.y);
		// Runs first, while orderValue still refers to this block's slot. Passing true also lowers
		// GameStatus.orderAttackStepId by one.
		removeFromOrderList(true);
		#region switch
		switch(type)
		{// 根据方块的类型清除其占据的各个格子的信息。
		case blockType.attack:
			GameStatus.hasBlock[siteRow-1,siteCol-1]=0;
			GameStatus.hasBlock[siteRow,siteCol-1]=0;
			GameStatus.blockUid[siteRow-1,siteCol-1]=0;
			GameStatus.blockUid[siteRow,siteCol-1]=0;
			break;
		case blockType.suck:
			GameStatus.hasBlock[siteRow-1,siteCol-1]=0;
			GameStatus.hasBlock[siteRow-1,siteCol]=0;
			GameStatus.blockUid[siteRow-1,siteCol-1]=0;
			GameStatus.blockUid[siteRow-1,siteCol]=0;
			break;
		case blockType.slow:
			GameStatus.hasBlock[siteRow-1,siteCol-1]=0;
			GameStatus.hasBlock[siteRow-2,siteCol-1]=0;
			GameStatus.hasBlock[siteRow-1,siteCol]=0;
			GameStatus.blockUid[siteRow-1,siteCol-1]=0;
			GameStatus.blockUid[siteRow-2,siteCol-1]=0;
			GameStatus.blockUid[siteRow-1,siteCol]=0;
			break;
		case blockType.gravity:
			GameStatus.hasBlock[siteRow-1,siteCol-1]=0;
			GameStatus.hasBlock[siteRow-1,siteCol-2]=0;
			GameStatus.hasBlock[siteRow,siteCol-1]=0;
			GameStatus.blockUid[siteRow-1,siteCol-1]=0;
			GameStatus.blockUid[siteRow-1,siteCol-2]=0;
			GameStatus.blockUid[siteRow,siteCol-1]=0;
			break;
		case blockType.purify:
			GameStatus.hasBlock[siteRow-1,siteCol-1]=0;
			GameStatus.hasBlock[siteRow-1,siteCol-2]=0;
			GameStatus.hasBlock[siteRow-2,siteCol-1]=0;
			GameStatus.hasBlock[siteRow-1,siteCol]=0;
			GameStatus.hasBlock[siteRow,siteCol-1]=0;
			GameStatus.blockUid[siteRow-1,siteCol-1]=0;
			GameStatus.blockUid[siteRow-1,siteCol-2]=0;
			GameStatus.blockUid[siteRow-2,siteCol-1]=0;
			GameStatus.blockUid[siteRow-1,siteCol]=0;
			GameStatus.blockUid[siteRow,siteCol-1]=0;
			break;
		// Enemy types, including blocks turned to rock, occupy only the center.
		default:
			GameStatus.hasBlock[siteRow-1,siteCol-1]=0;
			GameStatus.blockUid[siteRow-1,siteCol-1]=0;
			break;
		}
		#endregion
		if((int)type>(int)blockType.purify)
		{// 如果敌方方块被移除则会额外发生以下行为。
			string levelUpStr = string.Empty;
			string bossRewardStr = string.Empty;
			int treeBefore = GameStatus.playerStatus.TreeLevel;
			if(treeBefore<=99)
			{
				GameStatus.playerStatus.addTreeExp(ContainExp);
				// The boss bonus is 4 more times ContainExp on top of the basic amount, 5 times in
				// all as the message states, plus 50 times ContainExp in money. Example: a level
				// 10 boss (ContainExp 12) gives 60 experience and 600 money.
				if(MapBank.myMap.stageList[GameStatus.currentStage-1].isEndlessMode&&isBoss)
				{
					GameStatus.playerStatus.addTreeExp(ContainExp*4);
					GameStatus.playerStatus.money += ContainExp*50;
					bossRewardStr += "成功击杀了无尽模式下的BOSS，获得经验奖励：" + ContainExp*5 + "，资源奖励：" + ContainExp*50;
					GameStatus.textBulletList.Add(new TextBullet(bossRewardStr,GameStatus.getBulletTextRect(bossRewardStr.Length),new Color(0,0,0),80f));
				}
			}
			else
			{
				// Above tree level 99 no experience is granted, but a boss still pays money.
				if(MapBank.myMap.stageList[GameStatus.currentStage-1].isEndlessMode&&isBoss)
				{
					GameStatus.playerStatus.money += ContainExp*50;
					bossRewardStr += "成功击杀了无尽模式下的BOSS，获得资源奖励：" + ContainExp*50;
					GameStatus.textBulletList.Add(new TextBullet(bossRewardStr,GameStatus.getBulletTextRect(bossRewardStr.Length),new Color(0,0,0),80f));
				}
			}
			// Compared with the level captured before addTreeExp, so a single message reports the
			// final level however many levels were gained.
			if(treeBefore<GameStatus.playerStatus.TreeLevel)
			{// 大树升级的情况。
				levelUpStr += "大树等级升到了" + GameStatus.playerStatus.TreeLevel + "级";
				GameStatus.textBulletList.Add(new TextBullet(levelUpStr,GameStatus.getBulletTextRect(levelUpStr.Length),new Color(0,0,0),80f));
			}
		}
		GameStatus.isToRemoveCell[siteRow-1,siteCol-1,(int)type-1] = true;// 更新方块信息。
		// Pending mark additions at this cell are cancelled and removal of all three marks is
		// requested, so a mark raised just before death is not drawn.
		GameStatus.isToAddAttackMark[siteRow-1,siteCol-1,0] = false;
		GameStatus.isToAddAttackMark[siteRow-1,siteCol-1,1] = false;
		GameStatus.isToAddAttackMark[siteRow-1,siteCol-1,2] = false;
		GameStatus.isToRemoveAttackMark[siteRow-1,siteCol-1,0] = true;
		GameStatus.isToRemoveAttackMark[siteRow-1,siteCol-1,1] = true;
		GameStatus.isToRemoveAttackMark[siteRow-1,siteCol-1,2] = true;
		// Removed last. id must be this block's 1-based position, and the entries after it shift
		// down by one.
		GameStatus.blockList.RemoveAt(id-1);
	}

	public void removeFromOrderList(bool isToDelete)
	{
		// The step id is lowered whenever isToDelete is true, even for a block that is not queued.
		if(isToDelete)
		{
			GameStatus.orderAttackStepId--;
		}
		if(orderValue>0)
		{
			// Entries behind this one move up one slot, so their OrderValue drops by one before
			// this slot is removed. Example: removing slot 2 of 4 turns the old slots 3 and 4 into
			// 2 and 3.
			for(int i=orderValue+1;i<=GameStatus.orderBlockIdList.Count;i++)
			{
				GameStatus.blockList[GameStatus.getBlockId(GameStatus.orderBlockIdList[i-1])-1].OrderValue--;
			}
			GameStatus.orderBlockIdList.RemoveAt(orderValue-1);
			orderValue = 0;
		}
	}

	private float spdPct()
	{// 受减速影响的速度乘法因子。
		#region switch
		// slowedLevel 0, or any value outside 1 to 5, falls through to the factor 1.
		switch(slowedLevel)
		{// 1级减速到0.6倍，2级减速到0.4倍，3级减速到0.2倍，4级减速到0.1倍，5级减速到0.05倍。
		case 1:
			return 0.6f;
		case 2:
			return 0.4f;
		case 3:
			return 0.2f;
		case 4:
			return 0.1f;
		case 5:
			return 0.05f;
		default:
			break;
		}
		#endregion
		return 1f;
	}
	#endregion
}
