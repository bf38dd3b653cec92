/*
 * Holds one player's run state: money, the two daily resource counts, skill levels and tree
 * experience, from which the tree level and payout multiplier are derived. The constructor reads
 * starting money from the current stage, so GameStatus.currentStage (1-based) and MapBank.myMap
 * must be set before it runs. TreeLevel scans the cumulative table, and TreeMultiple and
 * CurrentTreeLevelExp build on it. TotalTodayMultiple and YesterdayMoney chain off the daily
 * counters and that multiplier.
 */
using UnityEngine;

public class PlayerStatus {
	
	// Use this for initialization
	public PlayerStatus () {
		for(int i=1;i<=2;i++) {
			this.resourceTodayNum[i-1]=0; 
			this.resourceRobbedToday[i - 1] = 0; 
		}
		// currentStage counts from 1, hence the -1 into stageList.
		this.money=MapBank.myMap.stageList[GameStatus.currentStage-1].startMoney;
		
		for(int i=1;i<=5;i++)
		{
			this.skillLevel[i-1]=0;
		}

		this.treeExp = 0;


		
	}


	// 参数
	public static int[] expNeededToLevelUpTable=new int[]{20, 140, 360, 680, 1100, 1620, 2240, 2960, 3780, 4700, 5720, 6840, 8060, 9380, 10800, 12320, 13940, 15660, 17480, 19400, 21420, 23540, 25760, 28080, 30500, 33020, 35640, 38360, 41180, 44100, 47120, 50240, 53460, 56780, 60200, 63720, 67340, 71060, 74880, 78800, 82820, 86940, 91160, 95480, 99900, 104420, 109040, 113760, 118580, 123500, 128520, 133640, 138860, 144180, 149600, 155120, 160740, 166460, 172280, 178200, 184220, 190340, 196560, 202880, 209300, 215820, 222440, 229160, 235980, 242900, 249920, 257040, 264260, 271580, 279000, 286520, 294140, 301860, 309680, 317600, 325620, 333740, 341960, 350280, 358700, 367220, 375840, 384560, 393380, 402300, 411320, 420440, 429660, 438980, 448400, 457920, 467540, 477260, 487080, 497000};
	/// <summary>
	/// Each entry is the running sum of expNeededToLevelUpTable up to that level, e.g. 20+140=160
	/// and 160+360=520; it is the total experience at which that level is left.
	/// </summary>
	public static int[] totalExpByLevelTable=new int[]{20, 160, 520, 1200, 2300, 3920, 6160, 9120, 12900, 17600, 23320, 30160, 38220, 47600, 58400, 70720, 84660, 100320, 117800, 137200, 158620, 182160, 207920, 236000, 266500, 299520, 335160, 373520, 414700, 458800, 505920, 556160, 609620, 666400, 726600, 790320, 857660, 928720, 1003600, 1082400, 1165220, 1252160, 1343320, 1438800, 1538700, 1643120, 1752160, 1865920, 1984500, 2108000, 2236520, 2370160, 2509020, 2653200, 2802800, 2957920, 3118660, 3285120, 3457400, 3635600, 3819820, 4010160, 4206720, 4409600, 4618900, 4834720, 5057160, 5286320, 5522300, 5765200, 6015120, 6272160, 6536420, 6808000, 7087000, 7373520, 7667660, 7969520, 8279200, 8596800, 8922420, 9256160, 9598120, 9948400, 10307100, 10674320, 11050160, 11434720, 11828100, 12230400, 12641720, 13062160, 13491820, 13930800, 14379200, 14837120, 15304660, 15781920, 16269000, 16766000};
	/// <summary>
	/// Indexed by TreeLevel-1; its 100 entries cover levels 1 to 100.
	/// </summary>
	public static float[] treeMultipleTable=new float[]{1f, 1.5f, 2f, 2.5f, 3f, 3.5f, 4f, 4.5f, 5f, 6f, 7f, 8f, 9f, 10f, 11f, 12f, 13f, 14f, 15f, 16.5f, 18f, 19.5f, 21f, 22.5f, 24f, 25.5f, 27f, 28.5f, 30f, 32f, 34f, 36f, 38f, 40f, 42f, 44f, 46f, 48f, 50f, 52.5f, 55f, 57.5f, 60f, 62.5f, 65f, 67.5f, 70f, 72.5f, 75f, 78f, 81f, 84f, 87f, 90f, 93f, 96f, 99f, 102f, 105f, 108.5f, 112f, 115.5f, 119f, 122.5f, 126f, 129.5f, 133f, 136.5f, 140f, 144f, 148f, 152f, 156f, 160f, 164f, 168f, 172f, 176f, 180f, 184.5f, 189f, 193.5f, 198f, 202.5f, 207f, 211.5f, 216f, 220.5f, 225f, 230f, 235f, 240f, 245f, 250f, 255f, 260f, 265f, 270f, 275f, 281f };



	// 树
	public int TreeExp {
		get {
			return this.treeExp;
	    }
	}

	/// <summary>
	/// Returns the first level whose cumulative total exceeds treeExp. For 200 exp it is not below
	/// 20 or 160 but is below 520, so the level is 3. At or above totalExpByLevel(99) it returns
	/// 100.
	/// </summary>
	public int TreeLevel {
		get {
			for(int i=1;i<=99;i++) {
				if(this.treeExp<this.totalExpByLevel(i)) {
					return i;
				}
			}

			return 100;
		}
	}

	public float TreeMultiple {
		get {
			return PlayerStatus.treeMultipleTable[TreeLevel-1];
		}
	}

	/// <summary>
	/// Experience gained inside the current level: 200 exp at level 3 gives 200-160=40. Below 20 it
	/// is treeExp itself, and at level 100 it returns 0.
	/// </summary>
	public int CurrentTreeLevelExp {
		get {

			if(this.treeExp<this.expNeededToLevelUp(1)) {
				return this.treeExp;
			}

			for(int i=2;i<=99;i++) {
				if(this.treeExp<this.totalExpByLevel(i)) {
					return this.treeExp-this.totalExpByLevel(i-1);
				}
			}

			return 0;
		}
	}


	/// <summary>
	/// level1 counts from 1; valid values are 1 to 100.
	/// </summary>
	public int expNeededToLevelUp(int level1) {
		return expNeededToLevelUpTable[level1-1];

	}

	public int totalExpByLevel(int level1) {
		return totalExpByLevelTable[level1-1];
	}

	/// <summary>
	/// No cap here; TreeLevel stops at 100 however high treeExp grows.
	/// </summary>
	public void addTreeExp(int addvalue) {
		this.treeExp+=addvalue;
	}

	public void loadTreeExp(int exp1) {
		this.treeExp=exp1;
	}

	// 金钱
	public int money=0;

	// 收获
	private int treeExp=0;

	// 资源
	public int[] resourceTodayNum=new int[2]; 



	public int[] resourceRobbedToday=new int[2]; 
	
	public int TotalTodaySingle{
		get { return resourceTodayNum[0]+resourceTodayNum[1];}
	}
	public int TotalTodayMultiple{
		// Mathf.RoundToInt takes a .5 to the even neighbour, so 7 resources at multiple 1.5 make
		// 10.5, which gives 10.
		get { return Mathf.RoundToInt(TotalTodaySingle*TreeMultiple);}
	}
	public int YesterdayMoney{
		// Derived by taking today's multiplied total back out of current money.
		get { return money-TotalTodayMultiple;}	
	}

	// 技能
	public int skillCount;
	/// <summary>
	/// One slot per skill, five in all, each zeroed by the constructor; skillCount is left at its
	/// default of 0.
	/// </summary>
	public int[] skillLevel=new int[5];








}
