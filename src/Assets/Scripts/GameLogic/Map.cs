/*
 * Holds the hard-coded stage data. MapBank keeps one shared Map, and the Map constructor fills the
 * stage list in a fixed order. It first computes the endless-mode level table, then creates a
 * StageInfo for every slot and sets each stage's days, money, goals, weather pool and block events
 * by hand. Events are EventInfo objects whose per-block arrays (type, position, level, boss flag,
 * random-position flag) are adjusted entry by entry after construction. The endless stage draws
 * its block types with Unity's Random when the Map is built, so they stay fixed for as long as
 * that Map is used.
 */
using UnityEngine;

//the bank of map

public class MapBank
{
	/// <summary>
	/// The single Map read through MapBank. Its constructor, including the random endless-mode
	/// rolls, runs when this static field is initialised.
	/// </summary>
	public static Map myMap = new Map();
}



//a map = some stages

public class Map
{
	/// <summary>
	/// Number of StageInfo slots the constructor creates. It must not exceed the length of
	/// stageList, also 23, because the loop writes stageList[i-1] for every i up to this count.
	/// </summary>
	public int stageCount = 23;

	public StageInfo[] stageList = new StageInfo[23];

	/// <summary>
	/// Enemy level for each endless-mode event, indexed by event number. It is filled by
	/// generateEndLessModeLevelTable, and the endless stage reads only entries 0 to 254.
	/// </summary>
	public int[] endLessModeLevelTable = new int[1000];

	public Map()
	{
		// Must run before the stage setup below, because the endless stage (index 20) copies its
		// levels from endLessModeLevelTable. If this ran later, every endless event would get
		// level 0.
		generateEndLessModeLevelTable();
		//Init all the stages
		for(int i = 1;i <= stageCount; i++)
		{
			// Every slot gets a fresh StageInfo, but only indices 0 to 20 are configured below.
			// Slots 21 and 22 keep the values StageInfo starts with.
			stageList[i-1] = new StageInfo();	
		}

		stageList[0].preparePageCount = 1;
		stageList[0].days = 255;
		stageList[0].startMoney = 50;
		stageList[0].resourcesRequest = 100;
		stageList[0].weatherPoolLength = 1;
		stageList[0].weatherPool[0] = 3;
		//event
		stageList[1].preparePageCount = 1;
		stageList[1].days = 255;
		stageList[1].isForClear = true;
		stageList[1].startMoney = 65;
		stageList[1].weatherPoolLength = 1;
		stageList[1].weatherPool[0] = 3;
		stageList[1].eventCount = 1;
		stageList[1].eventList[0] = new EventInfo(0,1,1,BlockInfo.blockType.wind,false);

		stageList[2].preparePageCount = 1;
		stageList[2].days = 4;
		stageList[2].isDaysDeadline = true;
		stageList[2].startMoney = 100;
		stageList[2].weatherPoolLength = 3;
		stageList[2].weatherPool[0] = 2;
		stageList[2].weatherPool[1] = 3;
		stageList[2].weatherPool[2] = 4;
		stageList[2].isWeatherInCircle = true;
		stageList[2].resourcesRequest = 300;

		stageList[3].preparePageCount = 1;
		stageList[3].days = 255;
		stageList[3].isForBoss = true;
		stageList[3].startMoney = 100; 
		stageList[3].weatherPoolLength = 3;
		stageList[3].weatherPool[0] = 2;
		stageList[3].weatherPool[1] = 3;
		stageList[3].weatherPool[2] = 4;
		stageList[3].eventCount = 1;
		stageList[3].eventList[0] = new EventInfo(0,1,5,BlockInfo.blockType.earth,true);
		stageList[3].eventList[0].blockPosition[0] = new Vector2(3,5);

		stageList[4].preparePageCount = 1;
		stageList[4].days = 3;
		stageList[4].startMoney = 150; 
		stageList[4].weatherPoolLength = 3;
		stageList[4].weatherPool[0] = 2;
		stageList[4].weatherPool[1] = 3;
		stageList[4].weatherPool[2] = 4;
		stageList[4].eventCount = 1;
		// The second argument, 15, matches the number of positions the loop below fills.
		stageList[4].eventList[0] = new EventInfo(0,15,1,BlockInfo.blockType.wind,false);
		// Fills three blocks for each x from 1 to 5, at indices (i-1)*3, +1 and +2 with y = 1, 5
		// and 9. For i = 2 that gives indices 3, 4 and 5 at (2,1), (2,5) and (2,9), and i = 5 ends
		// at index 14.
		for(int i = 1; i <= 5; i++)
		{
			stageList[4].eventList[0].blockPosition[(i-1)*3] = new Vector2(i,1);
			stageList[4].eventList[0].blockPosition[1+(i-1)*3] = new Vector2(i,5);
			stageList[4].eventList[0].blockPosition[2+(i-1)*3] = new Vector2(i,9);
		}

		stageList[5].preparePageCount = 1;
		stageList[5].days = 7;
		stageList[5].isDaysDeadline = true;
		stageList[5].isForClear = true;
		stageList[5].startMoney = 50;
		stageList[5].weatherPoolLength = 3;
		stageList[5].weatherPool[0] = 2;
		stageList[5].weatherPool[1] = 3;
		stageList[5].weatherPool[2] = 4;
		stageList[5].eventCount = 1;
		stageList[5].eventList[0] = new EventInfo(0,4,1,BlockInfo.blockType.rock,false);
		stageList[5].eventList[0].blockPosition[0] = new Vector2(2,4);
		stageList[5].eventList[0].blockPosition[1] = new Vector2(4,4);
		stageList[5].eventList[0].blockPosition[2] = new Vector2(2,6);
		stageList[5].eventList[0].blockPosition[3] = new Vector2(4,6);


		stageList[6].preparePageCount = 1;
		stageList[6].days = 9;
		stageList[6].isForClear = true;
		stageList[6].startMoney = 50; 
		stageList[6].weatherPoolLength = 1;
		stageList[6].weatherPool[0] = 5;
		stageList[6].eventCount = 1;
		stageList[6].eventList[0] = new EventInfo(0,1,20,BlockInfo.blockType.wind,false);

		stageList[7].preparePageCount = 1;
		stageList[7].days = 8;
		stageList[7].isDaysDeadline = true;
		stageList[7].isForBoss = true;
		stageList[7].startMoney = 100; 
		// Eight entries, listed in order with isWeatherInCircle set. The value 2 appears five
		// times, 3 twice and 5 once.
		stageList[7].weatherPoolLength = 8;
		stageList[7].weatherPool[0] = 3;
		stageList[7].weatherPool[1] = 2;
		stageList[7].weatherPool[2] = 2;
		stageList[7].weatherPool[3] = 3;
		stageList[7].weatherPool[4] = 2;
		stageList[7].weatherPool[5] = 2;
		stageList[7].weatherPool[6] = 2;
		stageList[7].weatherPool[7] = 5;
		stageList[7].isWeatherInCircle = true;
		stageList[7].eventCount = 1;
		stageList[7].eventList[0] = new EventInfo(0,10,8,BlockInfo.blockType.rock,true);
		// Two blocks for each x, at indices (i-1)*2 and +1 with y = 1 and y = 9. This gives 10
		// blocks for i = 1 to 5, matching the 10 passed above.
		for(int i = 1; i <= 5; i++)
		{
			stageList[7].eventList[0].blockPosition[(i-1)*2] = new Vector2(i,1);
			stageList[7].eventList[0].blockPosition[1+(i-1)*2] = new Vector2(i,9);
		}

		stageList[8].preparePageCount = 1;
		stageList[8].days = 5;
		stageList[8].isDaysDeadline = true;
		stageList[8].isForClear = true;
		stageList[8].startMoney = 100; 
		stageList[8].weatherPoolLength = 2;
		stageList[8].weatherPool[0] = 2;
		stageList[8].weatherPool[1] = 3;
		stageList[8].eventCount = 1;
		stageList[8].eventList[0] = new EventInfo(0,12,1,BlockInfo.blockType.fire,false);

		// Twelve fire blocks: x = 1, 2, 4 and 5, each with y = 4 to 6, leaving x = 3 empty.
		stageList[8].eventList[0].blockPosition[0] = new Vector2(1,4);
		stageList[8].eventList[0].blockPosition[1] = new Vector2(1,5);
		stageList[8].eventList[0].blockPosition[2] = new Vector2(1,6);
		stageList[8].eventList[0].blockPosition[3] = new Vector2(2,4);
		stageList[8].eventList[0].blockPosition[4] = new Vector2(2,5);
		stageList[8].eventList[0].blockPosition[5] = new Vector2(2,6);
		stageList[8].eventList[0].blockPosition[6] = new Vector2(4,4);
		stageList[8].eventList[0].blockPosition[7] = new Vector2(4,5);
		stageList[8].eventList[0].blockPosition[8] = new Vector2(4,6);
		stageList[8].eventList[0].blockPosition[9] = new Vector2(5,4);
		stageList[8].eventList[0].blockPosition[10] = new Vector2(5,5);
		stageList[8].eventList[0].blockPosition[11] = new Vector2(5,6);

		stageList[9].preparePageCount = 1;
		stageList[9].days = 5;
		stageList[9].isDaysDeadline = true;
		stageList[9].isForClear = true;
		stageList[9].startMoney = 100; 
		stageList[9].weatherPoolLength = 2;
		stageList[9].weatherPool[0] = 4;
		stageList[9].weatherPool[1] = 3;
		stageList[9].eventCount = 1;
		stageList[9].eventList[0] = new EventInfo(0,10,1,BlockInfo.blockType.water,false);
		// Ten blocks: for each x from 1 to 5, one at y = 1 and one at y = 7.
		for(int i = 1; i <= 5; i++)
		{
			stageList[9].eventList[0].blockPosition[(i-1)*2] = new Vector2(i,1);
			stageList[9].eventList[0].blockPosition[1+(i-1)*2] = new Vector2(i,7);
		}



		stageList[10].preparePageCount = 1;
		stageList[10].days = 5;
		stageList[10].isDaysDeadline = true;
		stageList[10].resourcesRequest = 700;
		stageList[10].startMoney = 100; 
		stageList[10].weatherPoolLength = 1;
		stageList[10].weatherPool[0] = 1;

		stageList[11].preparePageCount = 1;
		stageList[11].days = 24;
		stageList[11].isDaysDeadline = true;
		stageList[11].isForBoss = true;
		stageList[11].startMoney = 100; 
		stageList[11].weatherPoolLength = 2;
		stageList[11].weatherPool[0] = 2;
		stageList[11].weatherPool[1] = 4;
		stageList[11].isWeatherInCircle = true;
		stageList[11].eventCount = 1;
		stageList[11].eventList[0] = new EventInfo(0,4,20,BlockInfo.blockType.fire,true);

		// Entries 2 and 3 are switched to water after construction. The water blocks therefore sit
		// at (5,1) and (1,9), and the first type at (1,1) and (5,9).
		stageList[11].eventList[0].blockType[2] = BlockInfo.blockType.water;
		stageList[11].eventList[0].blockType[3] = BlockInfo.blockType.water;

		stageList[11].eventList[0].blockPosition[0] = new Vector2(1,1);
		stageList[11].eventList[0].blockPosition[1] = new Vector2(5,9);
		stageList[11].eventList[0].blockPosition[2] = new Vector2(5,1);
		stageList[11].eventList[0].blockPosition[3] = new Vector2(1,9);

		stageList[12].preparePageCount = 1;
		stageList[12].days = 255;
		stageList[12].isForClear = true;
		stageList[12].startMoney = 25000; 
		stageList[12].weatherPoolLength = 3;
		stageList[12].weatherPool[0] = 2;
		stageList[12].weatherPool[1] = 3;
		stageList[12].weatherPool[2] = 4;
		stageList[12].eventCount = 1;
		stageList[12].eventList[0] = new EventInfo(0,10,20,BlockInfo.blockType.wind,false);

		stageList[13].preparePageCount = 1;
		stageList[13].days = 5;
		stageList[13].isDaysDeadline = true;
		stageList[13].resourcesRequest = 1888;
		stageList[13].startMoney = 260; 
		stageList[13].weatherPoolLength = 3;
		stageList[13].weatherPool[0] = 2;
		stageList[13].weatherPool[1] = 3;
		stageList[13].weatherPool[2] = 4;

		stageList[14].preparePageCount = 1;
		stageList[14].days = 5;
		stageList[14].isDaysDeadline = true;
		stageList[14].resourcesRequest = 2000;
		stageList[14].startMoney = 100; 
		stageList[14].weatherPoolLength = 1;
		stageList[14].weatherPool[0] = 6;
		stageList[14].eventCount = 1;
		stageList[14].eventList[0] = new EventInfo(0,10,1,BlockInfo.blockType.wind,false);
		for(int i = 1; i <= 5; i++)
		{
			stageList[14].eventList[0].blockPosition[(i-1)*2] = new Vector2(i,1);
			stageList[14].eventList[0].blockPosition[1+(i-1)*2] = new Vector2(i,9);
		}

		stageList[15].preparePageCount = 1;
		stageList[15].days = 6;
		stageList[15].isDaysDeadline = true;
		stageList[15].isForBoss = true;
		stageList[15].startMoney = 100; 
		stageList[15].weatherPoolLength = 3;
		stageList[15].weatherPool[0] = 2;
		stageList[15].weatherPool[1] = 3;
		stageList[15].weatherPool[2] = 4;
		stageList[15].eventCount = 1;
		stageList[15].eventList[0] = new EventInfo(0,9,5,BlockInfo.blockType.holy,false);

		// Nine holy blocks: indices 0 to 7 surround (3,5), and index 8 sits at (3,5) itself.
		stageList[15].eventList[0].blockPosition[0] = new Vector2(2,4);
		stageList[15].eventList[0].blockPosition[1] = new Vector2(2,5);
		stageList[15].eventList[0].blockPosition[2] = new Vector2(2,6);
		stageList[15].eventList[0].blockPosition[3] = new Vector2(3,4);
		stageList[15].eventList[0].blockPosition[4] = new Vector2(3,6);
		stageList[15].eventList[0].blockPosition[5] = new Vector2(4,4);
		stageList[15].eventList[0].blockPosition[6] = new Vector2(4,5);
		stageList[15].eventList[0].blockPosition[7] = new Vector2(4,6);
		stageList[15].eventList[0].blockPosition[8] = new Vector2(3,5);

		// Only the centre block, index 8, becomes an earth boss at level 22. Indices 0 to 7 keep
		// the type, level and boss flag the constructor call gave them.
		stageList[15].eventList[0].blockType[8] = BlockInfo.blockType.earth;
		stageList[15].eventList[0].blockLevel[8] = 22;
		stageList[15].eventList[0].isBoss[8] = true;


		stageList[16].preparePageCount = 1;
		stageList[16].days = 8;
		stageList[16].isDaysDeadline = true;
		stageList[16].resourcesRequest = 8000;
		stageList[16].startMoney = 1888; 
		stageList[16].weatherPoolLength = 1;
		stageList[16].weatherPool[0] = 3;
		stageList[16].eventCount = 1;
		stageList[16].eventList[0] = new EventInfo(0,17,1,BlockInfo.blockType.earth,false);
		// Seventeen earth blocks: full lines at x = 2 and x = 4 from y = 2 to 8, joined at x = 3
		// by y = 2, 5 and 8.
		stageList[16].eventList[0].blockPosition[0] = new Vector2(2,2);
		stageList[16].eventList[0].blockPosition[1] = new Vector2(2,3);
		stageList[16].eventList[0].blockPosition[2] = new Vector2(2,4);
		stageList[16].eventList[0].blockPosition[3] = new Vector2(2,5);
		stageList[16].eventList[0].blockPosition[4] = new Vector2(2,6);
		stageList[16].eventList[0].blockPosition[5] = new Vector2(2,7);
		stageList[16].eventList[0].blockPosition[6] = new Vector2(2,8);
		stageList[16].eventList[0].blockPosition[7] = new Vector2(3,2);
		stageList[16].eventList[0].blockPosition[8] = new Vector2(3,5);
		stageList[16].eventList[0].blockPosition[9] = new Vector2(3,8);
		stageList[16].eventList[0].blockPosition[10] = new Vector2(4,2);
		stageList[16].eventList[0].blockPosition[11] = new Vector2(4,3);
		stageList[16].eventList[0].blockPosition[12] = new Vector2(4,4);
		stageList[16].eventList[0].blockPosition[13] = new Vector2(4,5);
		stageList[16].eventList[0].blockPosition[14] = new Vector2(4,6);
		stageList[16].eventList[0].blockPosition[15] = new Vector2(4,7);
		stageList[16].eventList[0].blockPosition[16] = new Vector2(4,8);

		stageList[17].preparePageCount = 1;
		stageList[17].days = 9;
		stageList[17].isDaysDeadline = true;
		stageList[17].isForClear = true;
		stageList[17].startMoney = 100; 
		stageList[17].weatherPoolLength = 3;
		stageList[17].weatherPool[0] = 2;
		stageList[17].weatherPool[1] = 3;
		stageList[17].weatherPool[2] = 4;
		// Four events follow. The last one, eventList[3], sets no positions here.
		stageList[17].eventCount = 4;

		// Three blocks on y = 5. The dark block at (3,5) has its level raised to 30; wind sits at
		// (1,5) and earth at (5,5).
		stageList[17].eventList[0] = new EventInfo(0,3,5,BlockInfo.blockType.dark,false);
		stageList[17].eventList[0].blockType[1] = BlockInfo.blockType.wind;
		stageList[17].eventList[0].blockType[2] = BlockInfo.blockType.earth;
		stageList[17].eventList[0].blockLevel[0] = 30;
		stageList[17].eventList[0].blockPosition[0] = new Vector2(3,5);
		stageList[17].eventList[0].blockPosition[1] = new Vector2(1,5);
		stageList[17].eventList[0].blockPosition[2] = new Vector2(5,5);

		// Events 1 and 2 each put one block of the passed type and one of an overridden type on
		// opposite corners: rock with holy, then fire with water.
		stageList[17].eventList[1] = new EventInfo(1,2,5,BlockInfo.blockType.rock,false);
		stageList[17].eventList[1].blockPosition[0] = new Vector2(1,1);
		stageList[17].eventList[1].blockPosition[1] = new Vector2(5,9);
		stageList[17].eventList[1].blockType[1] = BlockInfo.blockType.holy;

		stageList[17].eventList[2] = new EventInfo(2,2,5,BlockInfo.blockType.fire,false);
		stageList[17].eventList[2].blockPosition[0] = new Vector2(1,9);
		stageList[17].eventList[2].blockPosition[1] = new Vector2(5,1);
		stageList[17].eventList[2].blockType[1] = BlockInfo.blockType.water;

		stageList[17].eventList[3] = new EventInfo(7,6,30,BlockInfo.blockType.friend,false);

		stageList[18].preparePageCount = 1;
		stageList[18].days = 14;
		stageList[18].isDaysDeadline = true;
		stageList[18].isForClear = true;
		stageList[18].startMoney = 100; 
		stageList[18].weatherPoolLength = 3;
		stageList[18].weatherPool[0] = 2;
		stageList[18].weatherPool[1] = 3;
		stageList[18].weatherPool[2] = 4;
		stageList[18].eventCount = 5;

		// Five single dark blocks, one per event, running from x = 1 to x = 5 along y = 5, with
		// first arguments 0 to 4.
		stageList[18].eventList[0] = new EventInfo(0,1,20,BlockInfo.blockType.dark,false);
		stageList[18].eventList[0].blockPosition[0] = new Vector2(1,5);
		stageList[18].eventList[1] = new EventInfo(1,1,20,BlockInfo.blockType.dark,false);
		stageList[18].eventList[1].blockPosition[0] = new Vector2(2,5);
		stageList[18].eventList[2] = new EventInfo(2,1,20,BlockInfo.blockType.dark,false);
		stageList[18].eventList[2].blockPosition[0] = new Vector2(3,5);
		stageList[18].eventList[3] = new EventInfo(3,1,20,BlockInfo.blockType.dark,false);
		stageList[18].eventList[3].blockPosition[0] = new Vector2(4,5);
		stageList[18].eventList[4] = new EventInfo(4,1,20,BlockInfo.blockType.dark,false);
		stageList[18].eventList[4].blockPosition[0] = new Vector2(5,5);


		stageList[19].preparePageCount = 1;
		stageList[19].days = 16;
		stageList[19].isDaysDeadline = true;
		stageList[19].isForBoss = true;
		stageList[19].startMoney = 100;   
		stageList[19].weatherPoolLength = 3;
		stageList[19].weatherPool[0] = 2;
		stageList[19].weatherPool[1] = 3;
		stageList[19].weatherPool[2] = 4;
		stageList[19].eventCount = 1;
		stageList[19].eventList[0] = new EventInfo(0,4,255,BlockInfo.blockType.friend,true);
		stageList[19].eventList[0].blockPosition[0] = new Vector2(2,4);
		stageList[19].eventList[0].blockPosition[1] = new Vector2(3,4);
		stageList[19].eventList[0].blockPosition[2] = new Vector2(4,4);
		stageList[19].eventList[0].blockPosition[3] = new Vector2(3,5);


		stageList[20].preparePageCount = 1;
		stageList[20].days = 255;
		stageList[20].startMoney = 100; 
		stageList[20].isEndlessMode = true;
		// Matches the 255 events the loop below creates.
		stageList[20].eventCount = 255;
		// The pool holds 2, 3 and 4 four times each (indices 0 to 11), followed by 1, 5 and 6 once
		// each (indices 12 to 14).
		stageList[20].weatherPoolLength = 15;
		// Each pass i writes indices (i-1)*3 to (i-1)*3+2. Pass i = 4 ends at index 11, so indices
		// 12 to 14 are set separately after the loop.
		for(int i = 1; i <= 4; i++)
		{
			stageList[20].weatherPool[(i-1) * 3] = 2;
			stageList[20].weatherPool[1+(i-1) * 3] = 3;
			stageList[20].weatherPool[2+(i-1) * 3] = 4;
		}
		stageList[20].weatherPool[12] = 1;
		stageList[20].weatherPool[13] = 5;
		stageList[20].weatherPool[14] = 6;

		//initlize the endless mode
		for(int i = 0; i < 255; i++)
		{
			// Every fifteenth event (i = 14, 29, 44, ...) gets a true last argument and a narrower
			// type range. These are the same indices that generateEndLessModeLevelTable doubles,
			// because its 1-based i % 15 test matches (i+1) % 15 here.
			if((i+1)%15 == 0)
			{
				//100% tower
				stageList[20].eventList[i] = new EventInfo(i,1,endLessModeLevelTable[i],(BlockInfo.blockType)Random.Range(7,13),true);
			}
			else
			{
				// Random.Range with int arguments excludes the maximum. Ordinary events therefore
				// roll enum values 6 to 13, and the fifteenth events above roll 7 to 12.
				stageList[20].eventList[i] = new EventInfo(i,1,endLessModeLevelTable[i],(BlockInfo.blockType)Random.Range(6,14),false);
			}
			// Only block 0 of each endless event is flagged for a random position. No fixed
			// positions are set for any of them.
			stageList[20].eventList[i].isRandomPosition[0] = true;
		}
	}


	/// <summary>
	/// Builds the 1000-entry level curve in blocks of ten. The first block is 1, 2, 3, 4, 5, 5, 4,
	/// 3, 2, 1. Each later block rises by 2 five times from the previous entry and then falls by 1
	/// five times, a net gain of 5 per block.
	/// </summary>
	public void generateEndLessModeLevelTable() 
	{
		endLessModeLevelTable[0] = 1;
		endLessModeLevelTable[1] = 2;
		endLessModeLevelTable[2] = 3;
		endLessModeLevelTable[3] = 4;
		endLessModeLevelTable[4] = 5;
		endLessModeLevelTable[5] = 5;
		endLessModeLevelTable[6] = 4;
		endLessModeLevelTable[7] = 3;
		endLessModeLevelTable[8] = 2;
		endLessModeLevelTable[9] = 1;
		// i is the block number, and i = 100 writes indices 990 to 999, the end of the table.
		// Block 2 comes out as 3, 5, 7, 9, 11, then 10, 9, 8, 7, 6.
		for(int i = 2; i <= 100; i++)
		{
			for(int j = 1; j <= 5; j++)
			{
				// Index (i-1)*10+j-2 is the entry just before this one, so for j = 1 the step
				// starts from the last entry of the previous block.
				endLessModeLevelTable[(i-1)*10+j-1] = endLessModeLevelTable[(i-1)*10+j-2] + 2;
			}
			for(int j = 1; j <= 5; j++)
			{
				endLessModeLevelTable[(i-1)*10+5+j-1] = endLessModeLevelTable[(i-1)*10+5+j-2] - 1;
			}
		}

		// Runs only after the whole curve exists, so doubled values do not feed the +2 and -1
		// steps. Entries at 1-based positions 15, 30, ... (indices 14, 29, ...) are doubled; index
		// 14 goes from 11 to 22.
		for(int i = 1; i <= 1000; i++)
		{
			if(i % 15 == 0)
			{
				endLessModeLevelTable[i-1] *= 2;
			}
		}
	}
}
