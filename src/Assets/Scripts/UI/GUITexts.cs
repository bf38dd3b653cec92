/*
 * Draws every immediate-mode label, icon and small generated texture of the game's screens,
 * reading its data from the static GameStatus, MapBank, GameRecordBank, GameBookBank, ShopBank,
 * BlockInfo and PlayerStatus state, and writing back into that state the values of its sliders and
 * text fields and the moved or removed particles and bullets. Start builds the style set, the
 * encyclopedia strings and the procedural textures once, Update samples frames per second, and
 * OnGUI draws in a fixed order: FPS counter, think time, weather particles, one screen chosen by
 * GameStatus.currentSceneState, the replay overlay and the text bullets. OnGUI can run several
 * times in one frame, so the particle and bullet movers compare Time.frameCount with a stored
 * frame number to advance once per frame while still drawing on every pass. Several styles are
 * recoloured or resized right before they are drawn, so a style shared by two screens keeps
 * whatever value was set last.
 */
using UnityEngine;

/// <summary>
/// Unity calls Start, Update and OnGUI on the object this component sits on; the remaining methods
/// are private helpers that draw parts of a screen, and none of them handles taps, so the on-screen
/// labels here only display text and never decide what a tap does.
/// </summary>
public class GUITexts : MonoBehaviour {

	//图标
	public Texture2D lockTex;
	/// <summary>
	/// Nothing in this class assigns the public textures, so they have to be set from outside,
	/// typically in the Inspector. lockTex is drawn over unopened menu entries, locked stages,
	/// locked shop items and locked tool slots; videoIcon is the thumbnail of each saved replay
	/// row.
	/// </summary>
	public Texture2D videoIcon;
	/// <summary>
	/// Generated in initSomeTexture as 110x190 with only its outer 5-pixel border written, then
	/// drawn behind each of the nine saved-layout slots in displayMyLayouts.
	/// </summary>
	private Texture2D frameOfLayout;
	/// <summary>
	/// A 5x5 green gradient that displayTopBar stretches across the top edge to show the tree's
	/// experience toward its next level.
	/// </summary>
	private Texture2D treeExpBar;
	/// <summary>
	/// A solid red 5x3 strip stretched to the HP fraction of each enemy card in
	/// displayEnemyBriefOnBoard.
	/// </summary>
	private Texture2D enemyHpBar;
	/// <summary>
	/// Yellow and dark-blue single-colour strips, built the same way as the HP strip.
	/// </summary>
	private Texture2D enemyATBBar_D;
	private Texture2D enemyATBBar_S;

	//天气相关
	public Texture2D[] weatherList = new Texture2D[6];
	/// <summary>
	/// Indexed by block type minus 6 wherever an enemy portrait is drawn; slot 7 is also drawn
	/// directly as the large figure on stage 20's empty enemy list.
	/// </summary>
	public Texture2D[] enemyList = new Texture2D[8];
	/// <summary>
	/// Only slots 4 to 9 (weather page) and 15 to 22 (monster pages) are drawn, all from
	/// showDictionaryText.
	/// </summary>
	public Texture2D[] dictionaryPicList = new Texture2D[23];
	/// <summary>
	/// Used as a general check mark: stamped on enemies already attacked, on holy-book entries
	/// already read today and beside the selected option of each two-way setting.
	/// </summary>
	public Texture2D hasAttackedMuskTex;
	/// <summary>
	/// Slot 0 marks a slowed enemy and slot 1 an enemy in snow, on the enemy list.
	/// </summary>
	public Texture2D[] debuffTex = new Texture2D[2];
	
	/// <summary>
	/// Indexed by a particle's pId minus 1. Slot 0 is generated in initSomeTexture as a rain
	/// streak; slot 1, used by the pId 2 snowflakes spawned for weather 6, is not generated here.
	/// </summary>
	public Texture2D[] weatherEffectTex = new Texture2D[2];
	/// <summary>
	/// Translucent olive square drawn behind each weather icon on the weather encyclopedia page.
	/// </summary>
	private Texture2D weatherBack;
	/// <summary>
	/// Six full-screen tint overlays, slot k-1 belonging to weather value k, read by
	/// showWeatherFrontMusk.
	/// </summary>
	private Texture2D[] weatherMuskTex = new Texture2D[6];
	private Texture2D weatherRainEffectTex;
	/// <summary>
	/// Half-transparent white square drawn 96x96 as the backing of every enemy card in the board
	/// brief.
	/// </summary>
	private Texture2D cellBackTex;
	/// <summary>
	/// Four corner frames, drawn top-left, top-right, bottom-left and bottom-right while a replay
	/// plays.
	/// </summary>
	public Texture2D[] recordModeCorner = new Texture2D[4];


	//样式
	GUIStyle fontstyle1 = new GUIStyle();
	/// <summary>
	/// All styles below get their background, colour and size once in initFontStyle. fontstyleMoney
	/// and fontstyleHp are resized on every draw, and fontstyleRankList, fontstyleEnergyOfCell,
	/// fontstyleEnergyOfRob, fontstyleInfoShining and fontstyleTextBullet are recoloured on every
	/// draw, so their initFontStyle values matter only until the first such draw.
	/// </summary>
	GUIStyle fontstyle2 = new GUIStyle();
	GUIStyle fontstyleSummary = new GUIStyle();
	GUIStyle fontstyleSummary2 = new GUIStyle();
	GUIStyle fontstyleHugeTitle = new GUIStyle();
	GUIStyle fontstyleBigTitle = new GUIStyle();
	GUIStyle fontstyleBigTitle2 = new GUIStyle();
	GUIStyle fontstyleTitle = new GUIStyle();
	GUIStyle fontstyleUserText = new GUIStyle();
	GUIStyle fontstyleUserText2 = new GUIStyle();
	GUIStyle fontstyleAuthor = new GUIStyle();
	GUIStyle fontstyleInfo = new GUIStyle();
	GUIStyle fontstyleInfo2 = new GUIStyle();
	GUIStyle fontstyleInfo3 = new GUIStyle();
	GUIStyle fontstyleWhite3 = new GUIStyle();
	GUIStyle fontstyleInfoShining = new GUIStyle();
	GUIStyle fontstyleHp = new GUIStyle();
	GUIStyle fontstyleDebuff = new GUIStyle();
	GUIStyle fontstyleDisable = new GUIStyle();
	GUIStyle fontstyleTips = new GUIStyle();
	GUIStyle fontstyleCostTips = new GUIStyle();
	GUIStyle fontstyleBackOfCell = new GUIStyle();
	GUIStyle fontstyleSunOfCell = new GUIStyle();
	GUIStyle fontstyleWaterOfCell = new GUIStyle();
	GUIStyle fontstyleEnergyOfCell = new GUIStyle();
	GUIStyle fontstyleEnergyOfRob = new GUIStyle();
	GUIStyle fontstyleTopBarText = new GUIStyle();
	GUIStyle fontstyleMoney = new GUIStyle();
	GUIStyle fontstyleSystem = new GUIStyle();
	GUIStyle fontstyleGameover = new GUIStyle();
	GUIStyle fontstyleTextBullet = new GUIStyle();
	GUIStyle fontstyleRankList = new GUIStyle();
	GUIStyle fontStyleThinkTime = new GUIStyle();
	GUIStyle fontStyleOrder1 = new GUIStyle();
	GUIStyle fontStyleOrder2 = new GUIStyle();

	/// <summary>
	/// Three reading fonts for holy-book pages, sized 32, 28 and 24; a page text's fontIdList value
	/// 1..3 picks one.
	/// </summary>
	GUIStyle[] bookFont = new GUIStyle[3];


	//文本
	private string[] dictionaryTitleStr = new string[16];
	/// <summary>
	/// Page bodies for the sixteen encyclopedia entries, indexed by GameStatus.currentDictId minus
	/// 1, the same index as dictionaryTitleStr.
	/// </summary>
	private string[] dictionaryText1 = new string[16];
	private string[] dictionaryText2 = new string[16];
	/// <summary>
	/// Each body is drawn with a zero-size Rect, as are many labels in this class, so only the x
	/// and y place the text.
	/// </summary>
	private Rect[] dictionaryTextRect1 = new Rect[16];
	private Rect[] dictionaryTextRect2 = new Rect[16];

	//工作变量
	private float cellEnergyTextFixY;
	/// <summary>
	/// Frame counters for particle spawning: rain for weather 4 spawns when rainDelay reaches 2,
	/// snow when snowDelay reaches 10, and each counter resets to 0 after spawning.
	/// </summary>
	private int snowDelay;
	private int rainDelay;
	/// <summary>
	/// Each holds the Time.frameCount of the last pass that ran the mover; a pass seeing a
	/// different frameCount is the first of a new frame and is the only one allowed to move
	/// anything.
	/// </summary>
	private int weatherFrame, bulletFrame;	//OnGUI每帧会调用多次，天气粒子与弹幕每帧只移动一次
	/// <summary>
	/// Seconds accumulated toward the next FPS sample.
	/// </summary>
	private float CD;
	/// <summary>
	/// Frames counted over the last full second, shown top-left when GameStatus.isDisplayFPS is
	/// set.
	/// </summary>
	private int fps;
	private int previousFrames;

	/// <summary>
	/// Builds the styles, the encyclopedia texts and the generated textures once; after this OnGUI
	/// and its helpers only read them, apart from the per-draw colour and size changes noted on the
	/// style fields.
	/// </summary>
	void Start () {
		cellEnergyTextFixY = 92.5f;
		// fontstyleTextBullet takes GameStatus.textBulletSize only inside this call, so a later
		// change to that size does not reach the bullets unless initFontStyle runs again.
		initFontStyle();
		initTexts();
		initSomeTexture();
	}

	/// <summary>
	/// Builds each procedural texture by writing pixels one at a time and then calling Apply, which
	/// uploads the written pixels; a texture drawn without its Apply would not show the SetPixel
	/// changes.
	/// </summary>
	private void initSomeTexture(){
		//生命格背景
		frameOfLayout = new Texture2D(110, 190);
		// i walks the rows (y) and j the columns (x). Pixels with x in 5..104 and y in 5..184 are
		// skipped, so only a 5-pixel frame is painted: (j=3, i=100) is painted, (j=50, i=100) is
		// skipped.
		for(int i=0;i<190;i++){
			for(int j=0;j<110;j++){
				if(j>4&&j<105&&i>4&&i<185){
					continue;
				}
				frameOfLayout.SetPixel(j,i,new Color(0.1f,0.3f,0.1f,0.5f));
			}
		}
		frameOfLayout.Apply();

		//树经验条
		treeExpBar = new Texture2D(5,5);
		// Every column gets the same five rows, darkest at y=0 and brightest at y=4, so stretching
		// the texture sideways keeps a clean vertical gradient at any bar width.
		for(int i=0;i<5;i++){
			treeExpBar.SetPixel(i,0,new Color(0.07f,0.21f,0.07f));
			treeExpBar.SetPixel(i,1,new Color(0.15f,0.45f,0.15f));
			treeExpBar.SetPixel(i,2,new Color(0.25f,0.75f,0.25f));
			treeExpBar.SetPixel(i,3,new Color(0.25f,0.75f,0.25f));
			treeExpBar.SetPixel(i,4,new Color(0.33f,0.99f,0.33f));
		}
		treeExpBar.Apply();

		//敌人hp条
		enemyHpBar = new Texture2D(5,3);
		for(int i=0;i<5;i++){
			enemyHpBar.SetPixel(i,0,new Color(0.75f,0.25f,0.25f));
			enemyHpBar.SetPixel(i,1,new Color(0.75f,0.25f,0.25f));
			enemyHpBar.SetPixel(i,2,new Color(0.75f,0.25f,0.25f));
		}
		enemyHpBar.Apply();
		
		//敌人ATB条
		enemyATBBar_D = new Texture2D(5,3);
		for(int i=0;i<5;i++){
			enemyATBBar_D.SetPixel(i,0,new Color(1f,1f,0f));
			enemyATBBar_D.SetPixel(i,1,new Color(1f,1f,0f));
			enemyATBBar_D.SetPixel(i,2,new Color(1f,1f,0f));
		}
		enemyATBBar_D.Apply();
		
		//敌人ATB条
		enemyATBBar_S = new Texture2D(5,3);
		for(int i=0;i<5;i++){
			enemyATBBar_S.SetPixel(i,0,new Color(0.15f,0.15f,0.45f));
			enemyATBBar_S.SetPixel(i,1,new Color(0.15f,0.15f,0.45f));
			enemyATBBar_S.SetPixel(i,2,new Color(0.15f,0.15f,0.45f));
		}
		enemyATBBar_S.Apply();

		//天气底
		weatherBack = new Texture2D(2,2);
		for(int i=0;i<2;i++){
			for(int j=0;j<2;j++){
				weatherBack.SetPixel(i,j,new Color(0.5f,0.5f,0.2f,0.5f));
			}
		}
		weatherBack.Apply();

		//天气效果
		weatherEffectTex[0] = new Texture2D(10,10);//雨水
		// The streak texture is cleared to fully transparent first, because only ten pixels are
		// set afterwards and the rest must not show.
		for(int i=0;i<10;i++){
			for(int j=0;j<10;j++){
				weatherEffectTex[0].SetPixel(i,j,new Color(0f,0f,0f,0f));
			}
		}
		// The lit pixels step one column right every two rows, from (3,0) up to (7,9), which gives
		// a slanted streak.
		weatherEffectTex[0].SetPixel(3,0,new Color(0.8f,0.8f,0.9f));
		weatherEffectTex[0].SetPixel(3,1,new Color(0.8f,0.8f,0.9f));
		weatherEffectTex[0].SetPixel(4,2,new Color(0.8f,0.8f,0.9f));
		weatherEffectTex[0].SetPixel(4,3,new Color(0.8f,0.8f,0.9f));
		weatherEffectTex[0].SetPixel(5,4,new Color(0.8f,0.8f,0.9f));
		weatherEffectTex[0].SetPixel(5,5,new Color(0.8f,0.8f,0.9f));
		weatherEffectTex[0].SetPixel(6,6,new Color(0.8f,0.8f,0.9f));
		weatherEffectTex[0].SetPixel(6,7,new Color(0.8f,0.8f,0.9f));
		weatherEffectTex[0].SetPixel(7,8,new Color(0.8f,0.8f,0.9f));
		weatherEffectTex[0].SetPixel(7,9,new Color(0.8f,0.8f,0.9f));
		weatherEffectTex[0].Apply();

		//天气蒙版-晴天
		for(int i=1;i<=6;i++){
			// All six overlays are created before any is filled, because the fill loop below
			// writes into all six on every pixel.
			weatherMuskTex[i-1] =  new Texture2D(TMConst.stdWidth, TMConst.stdHeight);
		}

		// Slot k-1 carries the tint for weather k, matching showWeatherFrontMusk's
		// currentWeather-1 index; slot 2 is written with zero alpha, so it tints nothing.
		for(int i=0;i<TMConst.stdWidth;i++){
			for(int j=0;j<TMConst.stdHeight;j++){
				weatherMuskTex[0].SetPixel(i,j,new Color(1f,1f,0f,0.5f));
				weatherMuskTex[1].SetPixel(i,j,new Color(1f,1f,0f,0.1f));
				weatherMuskTex[2].SetPixel(i,j,new Color(1f,1f,0f,0.0f));
				weatherMuskTex[3].SetPixel(i,j,new Color(0f,0f,0f,0.5f));
				weatherMuskTex[4].SetPixel(i,j,new Color(0f,0f,0f,0.5f));
				weatherMuskTex[5].SetPixel(i,j,new Color(1f,1f,1f,0.2f));
			}
		}

		// One Apply per overlay after the whole fill, instead of per pixel.
		for(int i=1;i<=6;i++){
			weatherMuskTex[i-1].Apply();
		}

		//结算界面的每格能量背景
		cellBackTex = new Texture2D(96,96);
		for(int i=0;i<=96;i++){
			for(int j=0;j<=96;j++){
				cellBackTex.SetPixel(i,j,new Color(1f,1f,1f,0.5f));
			}
		}
		cellBackTex.Apply();

	}

	/// <summary>
	/// Every style gets a null background, a colour and a size. The sizes here are starting values:
	/// fontstyleMoney and fontstyleHp are recomputed on every draw from the number they show.
	/// </summary>
	private void initFontStyle(){
		fontstyle1.normal.background = null;    //设置背景填充
		fontstyle1.normal.textColor= new Color(0f, 0f, 1f);   //设置字体颜色
		fontstyle1.fontSize = 20;       //字体大小再加修正值
		
		fontstyle2.normal.background = null;    //设置背景填充
		fontstyle2.normal.textColor= new Color(0f, 0f, 1f);   //设置字体颜色
		fontstyle2.fontSize = 36;       //字体大小再加修正值


		fontstyleSummary.normal.background = null;    //设置背景填充
		fontstyleSummary.normal.textColor= new Color(1f, 1f, 1f);   //设置字体颜色
		fontstyleSummary.fontSize = 36;       //字体大小再加修正值

		fontstyleSummary2.normal.background = null;    //设置背景填充
		fontstyleSummary2.normal.textColor= new Color(1f, 1f, 1f);   //设置字体颜色
		fontstyleSummary2.fontSize = 26;       //字体大小再加修正值


		fontstyleHugeTitle.normal.background = null;    //设置背景填充
		fontstyleHugeTitle.normal.textColor= new Color(0.5f, 0.5f, 0.2f);   //设置字体颜色
		fontstyleHugeTitle.fontSize = 64;       //字体大小再加修正值


		fontstyleBigTitle.normal.background = null;    //设置背景填充
		fontstyleBigTitle.normal.textColor= new Color(0.5f, 0.5f, 0.2f);   //设置字体颜色
		fontstyleBigTitle.fontSize = 48;       //字体大小再加修正值

		fontstyleBigTitle2.normal.background = null;    //设置背景填充
		fontstyleBigTitle2.normal.textColor= new Color(0.5f, 0.5f, 0.2f);   //设置字体颜色
		fontstyleBigTitle2.fontSize = 42;       //字体大小再加修正值
		
		fontstyleTitle.normal.background = null;    //设置背景填充
		fontstyleTitle.normal.textColor= new Color(0.5f, 0.5f, 0.2f);   //设置字体颜色
		fontstyleTitle.fontSize = 36;       //字体大小再加修正值
		
		fontstyleAuthor.normal.background = null;    //设置背景填充
		fontstyleAuthor.normal.textColor= new Color(0.5f, 0.5f, 0.2f);   //设置字体颜色
		fontstyleAuthor.fontSize = 32;       //字体大小再加修正值

		fontstyleHp.normal.background = null;    //设置背景填充
		fontstyleHp.normal.textColor= new Color(0.5f, 0.5f, 0.2f);   //设置字体颜色
		fontstyleHp.fontSize = 28;       //字体大小再加修正值

		fontstyleInfo.normal.background = null;    //设置背景填充
		fontstyleInfo.normal.textColor= new Color(0.5f, 0.5f, 0.2f);   //设置字体颜色
		fontstyleInfo.fontSize = 28;       //字体大小再加修正值

		fontstyleInfo2.normal.background = null;    //设置背景填充
		fontstyleInfo2.normal.textColor= new Color(0.4f, 0.4f, 0.15f);   //设置字体颜色
		fontstyleInfo2.fontSize = 26;       //字体大小再加修正值

		fontstyleInfo3.normal.background = null;    //设置背景填充
		fontstyleInfo3.normal.textColor= new Color(0.4f, 0.4f, 0.15f);   //设置字体颜色
		fontstyleInfo3.fontSize = 20;       //字体大小再加修正值

		fontstyleWhite3.normal.background = null;    //设置背景填充
		fontstyleWhite3.normal.textColor= new Color(1f, 1f, 1f);   //设置字体颜色
		fontstyleWhite3.fontSize = 24;       //字体大小再加修正值

		fontstyleInfoShining.normal.background = null;    //设置背景填充
		fontstyleInfoShining.normal.textColor= new Color(0.4f, 0.4f, 0.15f);   //设置字体颜色
		fontstyleInfoShining.fontSize = 36;       //字体大小再加修正值

		fontstyleUserText.normal.background = null;    //设置背景填充
		fontstyleUserText.normal.textColor= new Color(0.75f, 0.75f, 0.3f);   //设置字体颜色
		fontstyleUserText.fontSize = 32;       //字体大小再加修正值

		fontstyleUserText2.normal.background = null;    //设置背景填充
		fontstyleUserText2.normal.textColor= new Color(0.75f, 0.75f, 0.3f);   //设置字体颜色
		fontstyleUserText2.fontSize = 28;       //字体大小再加修正值

		fontstyleDebuff.normal.background = null;    //设置背景填充
		fontstyleDebuff.normal.textColor= new Color(0.6f, 0.3f, 0.6f);   //设置字体颜色
		fontstyleDebuff.fontSize = 20;       //字体大小再加修正值

		fontstyleDisable.normal.background = null;    //设置背景填充
		fontstyleDisable.normal.textColor= new Color(0.5f, 0.5f, 0.5f);   //设置字体颜色
		fontstyleDisable.fontSize = 36;       //字体大小再加修正值

		fontstyleTips.normal.background = null;    //设置背景填充
		fontstyleTips.normal.textColor= new Color(0.1f, 0.1f, 0.3f);   //设置字体颜色
		fontstyleTips.fontSize = 24;       //字体大小再加修正值

		fontstyleCostTips.normal.background = null;    //设置背景填充
		fontstyleCostTips.normal.textColor= new Color(0.1f, 0.1f, 0.3f);   //设置字体颜色
		fontstyleCostTips.fontSize = 18;       //字体大小再加修正值


		fontstyleBackOfCell.normal.background = null;    //设置背景填充
		fontstyleBackOfCell.normal.textColor= new Color(0f, 0f, 0f);   //设置字体颜色
		// 24 * 0.55 * 1.5 is 19.8, which FloorToInt turns into 19; the four per-cell day styles
		// share this size.
		fontstyleBackOfCell.fontSize = Mathf.FloorToInt(24 * 0.55f * 1.5f);       //字体大小再加修正值

		
		fontstyleSunOfCell.normal.background = null;    //设置背景填充
		fontstyleSunOfCell.normal.textColor= new Color(1f, 1f, 0.5f);   //设置字体颜色
		fontstyleSunOfCell.fontSize = Mathf.FloorToInt(24 * 0.55f * 1.5f);       //字体大小再加修正值
		
		fontstyleWaterOfCell.normal.background = null;    //设置背景填充
		fontstyleWaterOfCell.normal.textColor= new Color(0.7f, 0.7f, 0.95f);   //设置字体颜色
		fontstyleWaterOfCell.fontSize = Mathf.FloorToInt(24 * 0.55f * 1.5f);       //字体大小再加修正值
		
		fontstyleEnergyOfCell.normal.background = null;    //设置背景填充
		fontstyleEnergyOfCell.normal.textColor= new Color(0f, 0f, 0f);   //设置字体颜色
		fontstyleEnergyOfCell.fontSize = Mathf.FloorToInt(24 * 0.55f * 1.5f);       //字体大小再加修正值
		
		fontstyleEnergyOfRob.normal.background = null;    //设置背景填充
		fontstyleEnergyOfRob.normal.textColor= new Color(0f, 0f, 0f);   //设置字体颜色
		// 32 * 0.55 is 17.6, floored to 17, for the robbed-resource numbers and the enemy card
		// text.
		fontstyleEnergyOfRob.fontSize = Mathf.FloorToInt(32 * 0.55f);       //字体大小再加修正值


		fontstyleTopBarText.normal.background = null;    //设置背景填充
		fontstyleTopBarText.normal.textColor= new Color(0.35f, 0.35f, 0.2f);   //设置字体颜色
		fontstyleTopBarText.fontSize = 36;       //字体大小再加修正值

		fontstyleMoney.normal.background = null;    //设置背景填充
		fontstyleMoney.normal.textColor= new Color(0.35f, 0.35f, 0.2f);   //设置字体颜色
		fontstyleMoney.fontSize = 36;       //字体大小再加修正值

		fontstyleSystem.normal.background = null;    //设置背景填充
		fontstyleSystem.normal.textColor= new Color(0.3f, 0.1f, 0.1f,0.8f);   //设置字体颜色
		fontstyleSystem.fontSize = 23;       //字体大小再加修正值

		fontstyleGameover.normal.background = null;    //设置背景填充
		fontstyleGameover.normal.textColor= new Color(1f, 1f, 1f);   //设置字体颜色
		fontstyleGameover.fontSize = 72;       //字体大小再加修正值

		fontstyleTextBullet.normal.background = null;    //设置背景填充
		fontstyleTextBullet.normal.textColor= new Color(0.6f, 0.6f, 0.8f);   //设置字体颜色
		// Read once here; see the note on the call in Start.
		fontstyleTextBullet.fontSize = GameStatus.textBulletSize;       //字体大小再加修正值

		fontstyleRankList.normal.background = null;    //设置背景填充
		fontstyleRankList.normal.textColor= new Color(0.5f, 0.5f, 0.2f);   //设置字体颜色
		fontstyleRankList.fontSize = 28;       //字体大小再加修正值


		
		fontStyleThinkTime.normal.background = null;    //设置背景填充
		fontStyleThinkTime.normal.textColor= new Color(0.1f, 0.1f, 0.1f,0.8f);   //设置字体颜色
		fontStyleThinkTime.fontSize = 26;       //字体大小再加修正值
		
		fontStyleOrder1.normal.background = null;    //设置背景填充
		fontStyleOrder1.normal.textColor= new Color(0.2f, 0f, 0f,0.8f);   //设置字体颜色
		fontStyleOrder1.fontSize = 96;       //字体大小再加修正值


		fontStyleOrder2.normal.background = null;    //设置背景填充
		fontStyleOrder2.normal.textColor= new Color(0.5f, 0.5f, 1f,0.8f);   //设置字体颜色
		fontStyleOrder2.fontSize = 96;       //字体大小再加修正值


		// i runs 1..3 and the size is 36-4i, giving 32, 28 and 24 in slots 0, 1 and 2; the reading
		// screen indexes bookFont[fontId-1], so a fontId outside 1..3 would index past the array.
		for(int i=1;i<=3;i++){
			bookFont[i-1] = new GUIStyle();
			bookFont[i-1].normal.background = null;    //设置背景填充
			bookFont[i-1].normal.textColor= new Color(0.5f, 0.5f, 0.2f);   //设置字体颜色
			bookFont[i-1].fontSize = 36-4*i;       //字体大小再加修正值
		}
	}

	/// <summary>
	/// Fills the sixteen titles and page bodies. Title index k-1 pairs with case k of
	/// showDictionaryText and with the (i-1)*2+(j-1) slot of the dictionaryList grid, so reordering
	/// entries here means reordering both. Several bodies end in blank value lines ("等级：", "消耗" and
	/// so on) because showDictionaryText draws the numbers as separate labels at fixed coordinates
	/// beside them; adding or removing a line in such a body shifts the text away from those
	/// labels.
	/// </summary>
	private void initTexts(){
		//黄页标题
		dictionaryTitleStr[0] = "资源与技能";
		dictionaryTitleStr[1] = "分裂与进化 ";
		dictionaryTitleStr[2] = "天气";
		dictionaryTitleStr[3] = "高级功能";
		dictionaryTitleStr[4] = "树技能·1";
		dictionaryTitleStr[5] = "树技能·2";
		dictionaryTitleStr[6] = "树技能·3";
		dictionaryTitleStr[7] = "树技能·4";
		dictionaryTitleStr[8] = "树技能·5";
		dictionaryTitleStr[9] = "风病怪";
		dictionaryTitleStr[10] = "土病怪";
		dictionaryTitleStr[11] = "石病怪";
		dictionaryTitleStr[12] = "水/火病怪";
		dictionaryTitleStr[13] = "圣病怪";
		dictionaryTitleStr[14] = "暗病怪";
		dictionaryTitleStr[15] = "益生怪";

		//黄页的文字及其Rect
		for(int i=1;i<=16;i++){
			// Every slot first gets an empty string and a zero Rect; the pages filled below then
			// overwrite their body and rect, and dictionaryText2 and dictionaryTextRect2 keep
			// these empty values.
			dictionaryText1[i-1] = string.Empty;
			dictionaryText2[i-1] = string.Empty;
			dictionaryTextRect1[i-1] = new Rect(0,0,0,0);
			dictionaryTextRect2[i-1] = new Rect(0,0,0,0);
		}

		// Line breaks are written into the text because none of the styles turns on word wrapping,
		// so each line has to be short enough for the screen width by hand.
		dictionaryText1[0] = "【资源】" + 
			"\n1.阳光自上而下，水滴自下而上，每经" +
			"\n过生命格的一条边会提供1单位的资源" +
			"\n2.能量垂直撞到生命格会一分为二" +
			"\n3.放置新的生命格需要消耗资源，移除" +
			"\n生命格将返还资源" +
			"\n4.资源数量显示在夜晚界面右上角" +
			"\n4.生命格界面按住砖块不放可以实现快" +
			"\n速自动平铺，前提是你资源足够。" +

			"\n\n【技能】" + 
			"\n1.使用技能可攻击敌人。技能等级和" +
			"\n当前对应的生命格数量相关，已放在" +
			"\n盘面上的技能格数量越多，技能等级" +
			"\n越高。技能等级都有上限。数量超过" +
			"\n上限等级后再多摆生命格就没意义了" +
			"\n2.使用技能需要消耗资源，技能等级" +
			"\n越高，消耗资源越多。" +
			"\n3.技能列表界面中，按住技能不放可" +
			"\n实现全体攻击，本质上是连续对所有" +
			"\n目标实施单体攻击。资源不够的话会" +
			"\n中途停止释放。" +
			"\n";
		// Most bodies start at (30, 140) under the title; the weather, simulator and monster pages
		// use other starts so their text meets the labels drawn by showDictionaryText.
		dictionaryTextRect1[0] = new Rect(30, 140, 0, 0);

		dictionaryText1[1] = "【怪物分裂】" +
			"\n1.怪物的分裂速度值影响了它分裂的快" +
			"\n慢，分裂进度到100怪物就会分裂。有些" +
			"\n怪物的默认分裂速度就是100，所以每天" +
			"\n都能分裂。" +
			"\n2.分裂出来的怪物血量和等级都不变，" +
			"\n但分裂进度和技能进度清零。" +

			"\n\n【怪物进化】" +
			"\n当怪物被杀死时，场景内同类怪物的等级" +
			"\n全部加1。" +

			"\n\n【大树进化】" +
			"\n1.杀死敌人可获得经验值，经验值的累积" +
			"\n会反映为大树等级。" +
			"\n2.大树等级越高，白天资源收集的倍数就" +
			"\n越高，夜晚部分技能也越强。不过摆放生" +
			"\n命格消耗的资源也更多，释放技能消耗的" +
			"\n资源也更多。" +
			"\n"
			;
		dictionaryTextRect1[1] = new Rect(30, 140, 0, 0);

		dictionaryText1[2] = "【晴天】" +
			"\n阳光产出为5份，水产出为1份。" +
			"\n【多云】" +
			"\n阳光和水的产出都为3份。" +
			"\n【雨天】" +
			"\n阳光产出为1分，水产出为5份。" +
			"\n【暴雨】" +
			"\n1.水产出为10份，不产出阳光。" +
			"\n2.对全体敌人造成20%的最大" +
			"\n生命值伤害。" +
			"\n3.我方按照面板上生命格面积" +
			"\n为比例损失资源。" +
			"\n【暴晒】" +
			"\n1.阳光产出为10份，不产出水。" +
			"\n2.对全体敌人造成20%的最大" +
			"\n生命值伤害。" +
			"\n3.我方按照面板上生命格面积" +
			"\n为比例损失资源。" +
			"\n【雪天】" +
			"\n1.阳光和水产出都为1份。" +
			"\n2.全体敌人减速50%。" +
			"\n3.我方按照面板上生命格面积" +
			"\n为比例获得资源。" +
			"\n"
			;
		// The weather body starts at x=130 to clear the six 56-pixel icons that case 3 draws at
		// x=30 (30+56=86), and at y=110 so the first heading lines up with the first icon.
		dictionaryTextRect1[2] = new Rect (130, 110, 0, 0);

		// The three lines after the simulator heading are left blank on purpose: case 4 draws the
		// level slider and the level value, the resource multiple and the experience needed next
		// to them.
		dictionaryText1[3] = "【保存读取布局阵型】" +
			"\n1.相同的阵型每次手动点击排布就太" +
			"\n麻烦了，用保存读取版面功能可大大" +
			"\n减轻转变阵型的劳动量。生命格选择" +
			"\n界面即可找到。" +
			"\n2.每天首次重置前的阵型会被后台自" +
			"\n动保存。" +
			"\n\n【敌人属性全览】" +
			"\n空白处按住不放可看到所有敌人的等" +
			"\n级血量经验值等属性的滚动呈现。点" +
			"\n击“敌人列表”按钮可看到更多。" +

			"\n\n【大树等级模拟器】" +

			"\n\n等级：" +

			"\n\n资源倍数：" +
			"\n升级需求经验：" +
			"\n"
			;
		dictionaryTextRect1[3] = new Rect(30, 140, 0, 0);

		// Each "Lv." line and the "消耗" line under it get their numbers from case 5, which writes
		// damage at y=214+64(i-1) and cost at y=246+64(i-1) for level i.
		dictionaryText1[4] = "【杀菌技能模拟器】" +
			"\n大树等级：" +
			"\n\nLv.1：造成伤害" +
			"\n           消耗" +
			"\nLv.2：造成伤害" +
			"\n           消耗" +
			"\nLv.3：造成伤害" +
			"\n           消耗" +
			"\nLv.4：造成伤害" +
			"\n           消耗" +
			"\nLv.5：造成伤害" +
			"\n           消耗" +
			"\nLv.6：造成伤害" +
			"\n           消耗" +
			"\nLv.7：造成伤害" +
			"\n           消耗" +
			"\nLv.8：造成伤害" +
			"\n           消耗" +
			"\nLv.9：造成伤害" +
			"\n           消耗" +
			"\nLv.10：造成伤害" +
			"\n           消耗" +
			"\n"
			;
		// The skill simulators start at y=120 so their level lines fall on the 64-pixel rows that
		// cases 5 and 6 use for their numbers.
		dictionaryTextRect1[4] = new Rect(30, 120, 0, 0);

		dictionaryText1[5] = "【吸能技能模拟器】" +
			"\n大树等级：" +
			"\n\nLv.1：吸取资源" +
			"\n           无消耗" +
			"\nLv.2：吸取资源" +
			"\n           无消耗" +
			"\nLv.3：吸取资源" +
			"\n           无消耗" +
			"\nLv.4：吸取资源" +
			"\n           无消耗" +
			"\nLv.5：吸取资源" +
			"\n           无消耗" +
			"\nLv.6：吸取资源" +
			"\n           无消耗" +
			"\nLv.7：吸取资源" +
			"\n           无消耗" +
			"\nLv.8：吸取资源" +
			"\n           无消耗" +
			"\nLv.9：吸取资源" +
			"\n           无消耗" +
			"\nLv.10：吸取资源" +
			"\n           无消耗" +
			"\n"
			;
		dictionaryTextRect1[5] = new Rect(30, 120, 0, 0);

		// The slow percentages are fixed text; only the cost after each "消耗" comes from case 7.
		dictionaryText1[6] = "【减速技能模拟器】" +
			"\n大树等级：" +
			"\n\nLv.1：降低对方40%的速度，" +
			"\n            消耗" +
			"\nLv.2：降低对方60%的速度，" +
			"\n            消耗" +
			"\nLv.3：降低对方80%的速度，" +
			"\n            消耗" +
			"\nLv.4：降低对方90%的速度，" +
			"\n            消耗" +
			"\nLv.5：降低对方95%的速度，" +
			"\n            消耗" 
			;
		dictionaryTextRect1[6] = new Rect(30, 140, 0, 0);

		// The empty-cell count and both percentages on each level come from case 8's slider; the
		// body only supplies the words around them.
		dictionaryText1[7] = "【绝境杀技能模拟器】" +
			"\n（技能效果不随大树等级变化）" +
			"\n剩余空格：" +
			"\n\nLv.1：对敌造成最大生命值" +
			"\n         消耗资源为其最大生命值的" +
			"\nLv.2：对敌造成最大生命值" +
			"\n         消耗资源为其最大生命值的" +
			"\nLv.3：对敌造成最大生命值" +
			"\n         消耗资源为其最大生命值的" +
			"\nLv.4：对敌造成最大生命值" +
			"\n         消耗资源为其最大生命值的" +
			"\nLv.5：对敌造成最大生命值" +
			"\n         消耗资源为其最大生命值的" +
			"\n"
			;
		dictionaryTextRect1[7] = new Rect(30, 140, 0, 0);

		// This page is text only; case 9 draws nothing extra.
		dictionaryText1[8] = "【友化技能说明】" +
			"\n" +
			"\n（技能效果不随大树等级变化）" +
			"\n" +
			"\nLv.1：将血量<20%的敌人变成益生怪，" +
			"\n          消耗资源为对方当前血量" +
			"\n" +
			"\nLv.2：将血量<30%的敌人变成益生怪，" +
			"\n          消耗资源为对方当前血量" +
			"\n" +
			"\nLv.3：将血量<40%的敌人变成益生怪，" +
			"\n          消耗资源为对方当前血量" +
			"\n\n" 
			;
		dictionaryTextRect1[8] = new Rect(30, 140, 0, 0);

		// Monster bodies sit low, at y=480 here, beneath the 240-pixel picture drawn at y=160
		// (160+240=400). Their blank level, HP, rob-multiple and experience lines are filled by
		// cases 10 to 16 at y=610, 671, 735 and 769.
		dictionaryText1[9] = "风病怪没什么特殊能力，但是分裂极快。" +
			"\n\n【数值模拟器】" +
			"\n" +
			"\n等级：" +
			"\n\n最大生命值：" +
			"\n分裂速度：100" +
			"\n提供经验值：" +
			"\n"
			;
		dictionaryTextRect1[9] = new Rect(30, 480, 0, 0);

		dictionaryText1[10] = "土病怪每回合能回复20%最大生命值。" +
			"\n\n【数值模拟器】" +
			"\n" +
			"\n等级：" +
			"\n\n最大生命值：" +
			"\n分裂速度：5" +
			"\n技能速度：100" +
			"\n提供经验值：" +
			"\n"
			;
		dictionaryTextRect1[10] = new Rect(30, 480, 0, 0);

		dictionaryText1[11] = "石病怪能够阻挡光和水的流动。" +
			"\n\n【数值模拟器】" +
			"\n" +
			"\n等级：" +
			"\n\n最大生命值：" +
			"\n分裂速度：15" +
			"\n提供经验值：" +
			"\n"
			;
		dictionaryTextRect1[11] = new Rect(30, 480, 0, 0);

		// The two-line description pushes this and the following bodies up to y=448, 32 pixels
		// above the one-line pages, so their value lines still meet the labels at the fixed y
		// values in cases 13 to 16.
		dictionaryText1[12] = "水/火病怪分别掠夺我方的水资源和光" +
			"\n资源。" +
			"\n\n【数值模拟器】" +
			"\n" +
			"\n等级：" +
			"\n\n最大生命值：" +
			"\n分裂速度：10" +
			"\n掠夺倍数：" +
			"\n提供经验值：" +
			"\n"
			;
		dictionaryTextRect1[12] = new Rect(30, 448, 0, 0);

		dictionaryText1[13] = "圣病怪每回合能给全体地方回复10%最大" +
			"\n生命值。" +
			"\n\n【数值模拟器】" +
			"\n" +
			"\n等级：" +
			"\n\n最大生命值：" +
			"\n分裂速度：15" +
			"\n技能速度：100" +
			"\n提供经验值：" +
			"\n"
			;
		dictionaryTextRect1[13] = new Rect(30, 448, 0, 0);

		dictionaryText1[14] = "暗病怪的主动技能【绝症】能够石化全屏" +
			"\n对象，并拉高它们的等级" +
			"\n\n【数值模拟器】" +
			"\n" +
			"\n等级：" +
			"\n\n最大生命值：" +
			"\n分裂速度：15" +
			"\n技能速度：20" +
			"\n提供经验值：" +
			"\n"
			;
		dictionaryTextRect1[14] = new Rect(30, 448, 0, 0);

		dictionaryText1[15] = "益生怪能够帮我方采集资源，但是时间" +
			"\n久了会变异成其它怪。" +
			"\n\n【数值模拟器】" +
			"\n" +
			"\n等级：" +
			"\n\n最大生命值：" +
			"\n分裂速度：15" +
			"\n变异速度：15" +
			"\n提供经验值：" +
			"\n"
			;
		dictionaryTextRect1[15] = new Rect(30, 448, 0, 0);
	}
	
	// Update is called once per frame
	void Update () {
		// Time.deltaTime accumulates until a full second has passed, and then fps becomes the
		// number of frames since the previous sample.
		CD += Time.deltaTime;
		
		// Subtracting 1 instead of zeroing keeps the overshoot: with CD at 0.98 and a 0.05 s
		// frame, CD reaches 1.03, fps is sampled, and CD restarts at 0.03, so samples stay one
		// second apart on average.
		if(CD >= 1){
			fps = Time.frameCount-previousFrames;
			previousFrames = Time.frameCount;	
			CD--;
		}
	}

	/// <summary>
	/// The call order sets the layering: the FPS text, the think time and the weather particles are
	/// drawn first so each screen's labels cover them, and the replay overlay and the text bullets
	/// come last so they sit on top of everything.
	/// </summary>
	void OnGUI () {
		// Scratch holder for the holy-book text positions read in the reading screen.
		Vector2 auxiliaryVec1 = new Vector2(0,0);

		//是否显示FPS
		if(GameStatus.isDisplayFPS){
			// The counter shows the value Update last sampled, so it changes at most once a
			// second.
			GUI.Label(new Rect(0, 0, 80, 20), "FPS=" + fps, fontstyleSystem);
		}

		//白天、晚上界面的思考进度显示
		showCurrentThinkTime();


		//显示天气特效(粒子特效)
		showWeatherEffect();

		//测试信息
		if(Input.GetMouseButtonUp(0)){

		}

		//各个子界面的文字
		switch(GameStatus.currentSceneState){

		// One case per screen state; each draws that screen's fixed labels and calls helpers for
		// the parts with more logic. Menu screens reuse the same four 96-pixel rows at y=552, 648,
		// 744 and 840.
		case GameStatus.sceneState.shantui:
			GUI.Label(new Rect(30, 300, 80,20),"检测到兼容性BUG：" + GameStatus.shantuiStr, fontstyleTitle);
			break;

		case GameStatus.sceneState.localDataWarning:
			GUI.Label(new Rect(100, 300, 80,20),"【存档警告！】", fontstyleBigTitle);
			GUI.Label(new Rect(55, 410, 0,0),"安装新版本请覆盖安装", fontstyleTitle);
			GUI.Label(new Rect(55, 460, 0,0),"绝不要先卸载", fontstyleTitle);
			GUI.Label(new Rect(55, 510, 0,0),"否则存档将丢失！", fontstyleTitle);
			break;
			
		case GameStatus.sceneState.title:
			// The spaces inside each title are part of the text and keep the four entries the same
			// visual width in the 96-wide rects.
			GUI.Label(new Rect(172, 552,96,96)," 开 始 游 戏 ", fontstyleTitle);
			GUI.Label(new Rect(172, 648,96,96)," 仓 库 工 坊 ", fontstyleTitle);
			GUI.Label(new Rect(172, 744,96,96)," 参 考 资 料 ", fontstyleTitle);
			GUI.Label(new Rect(172, 840,96,96)," 退 出 游 戏 ", fontstyleTitle);
			break;

		case GameStatus.sceneState.playModeList:
			//特定播放模式标签
			GUI.Label(new Rect(172, 552,96,96)," 主 线 关 卡 ", fontstyleTitle);
			GUI.Label(new Rect(172, 648,96,96)," 无 尽 模 式 ", fontstyleTitle);
			GUI.Label(new Rect(172, 744,96,96)," 人 机 对 战 ", fontstyleTitle);
			GUI.Label(new Rect(172, 840,96,96)," 人 人 对 战 ", fontstyleTitle);

			//未开放模式的锁
			GUI.DrawTexture(new Rect(96, 744, 48, 48), lockTex);
			GUI.DrawTexture(new Rect(96, 840, 48, 48), lockTex);
			break;

		case GameStatus.sceneState.libraryList:
			GUI.Label(new Rect(172, 552,96,96)," 百 科 图 鉴 ", fontstyleTitle);
			GUI.Label(new Rect(172, 648,96,96)," 排  行  榜 ", fontstyleTitle);
			GUI.Label(new Rect(172, 744,96,96)," 作 者 信 息 ", fontstyleTitle);
			GUI.Label(new Rect(172, 840,96,96)," 版 本 历 史 ", fontstyleTitle);
			break;

		case GameStatus.sceneState.bankList:
			GUI.Label(new Rect(172, 552,96,96)," 录 像 仓 库 ", fontstyleTitle);
			GUI.Label(new Rect(172, 648,96,96)," 自 制 关 卡 ", fontstyleTitle);
			GUI.Label(new Rect(172, 744,96,96)," 联 网 交 易 ", fontstyleTitle);
			GUI.Label(new Rect(172, 840,96,96)," 代 币 商 店 ", fontstyleTitle);

			//未开放模式的锁
			GUI.DrawTexture(new Rect(96, 648, 48, 48), lockTex);
			GUI.DrawTexture(new Rect(96, 744, 48, 48), lockTex);
			break;
			
		case GameStatus.sceneState.stageList:
			GUI.Label(new Rect(172, 40,96,96)," 主 线 关 卡 ", fontstyleTitle);
			// A 5-by-4 grid, 128 pixels apart each way; stage number is (i-1)*4+j, so label "3-2"
			// is stage 10. A lock covers every stage whose number is above
			// slotStatus.levelProgress: with progress 6, stages 7 to 20 are locked.
			for(int i=1;i<=5;i++){
				for(int j=1;j<=4;j++){
					GUI.Label(new Rect(38+(j-1)*128, 172+(i-1)*128, 96, 96),i + "-" + j, fontstyleTitle);
					if((i-1)*4+j>GameStatus.slotStatus.levelProgress){
						GUI.DrawTexture(new Rect(38+(j-1)*128, 172+(i-1)*128, 64, 64), lockTex);
					}
				}
			}
			GUI.Label(new Rect(172, 880,96,96),"      返回      ", fontstyleTitle);
			break;

		case GameStatus.sceneState.vCoinShop:
			GUI.Label(new Rect(172, 40,0,0)," 代 币 商 店 ", fontstyleTitle);
			GUI.Label(new Rect(30, 120,0,0),"当前代币数量 = " + GameStatus.getCoinNum(), fontstyleInfo);
			GUI.Label(new Rect(360, 120,0,0),">> 获取代币", fontstyleInfo);

			GUI.Label(new Rect(120, 180,0,0),"物品", fontstyleInfo);
			GUI.Label(new Rect(370, 180,0,0),"价格", fontstyleInfo);
			// Page p shows items (p-1)*7+1 up to the smaller of p*7 and ShopBank.itemCount. Rows
			// sit at y=170+((i-1)%7+1)*80, so item 8 on page 2 is row 1 at y=250, the same spot as
			// item 1 on page 1.
			for(int i=(GameStatus.currentVCoinShopPage-1)*7+1;i<=Mathf.Min((GameStatus.currentVCoinShopPage-1)*7+7,
			                                                              ShopBank.itemCount);i++){
				GUI.Label(new Rect(30, 170+((i-1)%7+1)*80,0,0),ShopBank.itemName[i-1], fontstyleInfo);
				GUI.Label(new Rect(380, 170+((i-1)%7+1)*80,0,0),ShopBank.itemPrice[i-1].ToString(), fontstyleInfo);
				// Bought items offer viewing; unbought ones offer buying and carry a lock while
				// levelProgress is below the item's 1-based number, tying each item to a stage
				// count.
				if(ShopBank.hasBoughtItem[i-1]){
					GUI.Label(new Rect(440, 170+((i-1)%7+1)*80,0,0),">>观看", fontstyleInfo);
				}else{
					GUI.Label(new Rect(460, 170+((i-1)%7+1)*80,0,0),">> 买", fontstyleInfo);

					if(GameStatus.slotStatus.levelProgress<i){
						// The lock's y works out to 170+row*80-5, so it sits 5 pixels above the
						// row's label line.
						GUI.DrawTexture(new Rect(480, 170+((i-1)%7)*80+75,40, 40), lockTex);
					}
				}
			}

			GUI.Label(new Rect(135, 790,0,0),"（仓库空间：" + GameRecordBank.trueCount + "/" + GameRecordBank.maxCount + "）", fontstyleInfo);

			GUI.Label(new Rect(120, 832,0,0),"（当前页数：" + GameStatus.currentVCoinShopPage + "/" + 3 + "）", fontstyleTitle);
			GUI.Label(new Rect(20, 832,0,0),"<<", fontstyleTitle);
			GUI.Label(new Rect(460, 832,0,0),">>", fontstyleTitle);
			
			GUI.Label(new Rect(172, 890,0,0),">> 退出列表 ", fontstyleTitle);
			
			break;

		case GameStatus.sceneState.recordList:
			// The page count beside the arrows is trueCount/6 rounded up: 13 records give 3 pages,
			// and an empty bank gives 0.
			GUI.Label(new Rect(172, 40,0,0)," 录 像 列 表 ", fontstyleTitle);
			
			//每页显示6条记录
			showRecordListCenter();
			
			//仓库页数
			GUI.Label(new Rect(140, 834,0,0),"（当前页数：" + GameStatus.currentRecordListPage + "/" + Mathf.CeilToInt(GameRecordBank.trueCount/6f) + "）", fontstyleInfo);
			GUI.Label(new Rect(20, 832,0,0),"<<", fontstyleTitle);
			GUI.Label(new Rect(460, 832,0,0),">>", fontstyleTitle);

			//仓库空间
			GUI.Label(new Rect(135, 879,0,0),"（仓库空间：" + GameRecordBank.trueCount + "/" + GameRecordBank.maxCount + "）", fontstyleInfo);

			GUI.Label(new Rect(20, 922,0,0),">> 退出列表 ", fontstyleInfo);
			GUI.Label(new Rect(360, 922,0,0),">> 扩充仓库 ", fontstyleInfo);
			break;

		case GameStatus.sceneState.expandRecMaxCount:
			GUI.Label(new Rect(160, 40,0,0),"扩充录像仓库", fontstyleTitle);
			
			GUI.Label(new Rect(50, 120,0,0),"当前容量：", fontstyleTitle);
			// 64 is treated as the ceiling: below 64 the current capacity shows plainly, at 64 or
			// more it carries the MAX tag. The next-level line shows capacity+1 below 63, 64
			// marked MAX at exactly 63, and dashes above that.
			if(GameRecordBank.maxCount<64){
				GUI.Label(new Rect(300, 120,0,0), GameRecordBank.maxCount.ToString(),fontstyleTitle);
			}else{
				GUI.Label(new Rect(300, 120,0,0), GameRecordBank.maxCount+"(MAX)",fontstyleTitle);
			}
			
			GUI.Label(new Rect(50, 170,0,0),"升级后容量：", fontstyleTitle);
			if(GameRecordBank.maxCount<63){
				GUI.Label(new Rect(300, 170,0,0), (GameRecordBank.maxCount+1).ToString(),fontstyleTitle);
			}else if(GameRecordBank.maxCount == 63){
				GUI.Label(new Rect(300, 170,0,0), (GameRecordBank.maxCount+1)+"(MAX)",fontstyleTitle);
			}else{
				GUI.Label(new Rect(300, 170,0,0), "-------",fontstyleTitle);
			}
			
			GUI.Label(new Rect(50, 220,0,0),"升级费用：", fontstyleTitle);
			// The cost comes from GameStatus, so this screen and the purchase logic read the same
			// number.
			GUI.Label(new Rect(300, 220,0,0), GameStatus.costOfRecMaxCountExpand().ToString(),fontstyleTitle);
			
			GUI.Label(new Rect(50, 270,0,0),"剩余代币：", fontstyleTitle);
			GUI.Label(new Rect(300, 270,0,0), GameStatus.getCoinNum().ToString(),fontstyleTitle);

			if(GameRecordBank.maxCount<64){
				GUI.Label(new Rect(50, 420,0,0),">> 升级仓库容量", fontstyleTitle);
			}else{
				GUI.Label(new Rect(50, 420,0,0),">> （仓库等级已达上限）", fontstyleTitle);
			}
			GUI.Label(new Rect(50, 520,0,0),">> 看广告获得代币", fontstyleTitle);
			
			GUI.Label(new Rect(50, 720,0,0),">> 返回列表", fontstyleTitle);
			break;

		case GameStatus.sceneState.holyBookList:
			GUI.Label(new Rect(172, 40,96,96),"救生常识笔记", fontstyleTitle);
			GUI.Label(new Rect(30, 120,0,0),"当前代币数量 = " + GameStatus.getCoinNum(), fontstyleInfo);
			GUI.Label(new Rect(30, 170,0,0),"(看完一则笔记可以获得代币奖励，\n每日仅限1次)", fontstyleInfo);

			// Entries are listed 1-based at y=240+80i. An entry gets the check mark when its
			// previousWatchDate equals today's date formatted as yyyyMMdd, so the stored watch
			// date has to use that same format and the local clock.
			for(int i=1;i<=GameBookBank.holyBookList.Count;i++){
				GUI.Label(new Rect(70, 240+i*80,0,0),">> " + GameBookBank.holyBookList[i-1].name, fontstyleTitle);
				//判断是否已看过广告
				if(GameBookBank.previousWatchDate[i-1] == System.DateTime.Now.ToString("yyyyMMdd")){
					GUI.DrawTexture(new Rect(10,240+i*80,45,45), hasAttackedMuskTex);
				}
			}
			GUI.Label(new Rect(172, 890,0,0),">> 退出列表 ", fontstyleTitle);
			break;

		case GameStatus.sceneState.holyBookReading:
			//显示所需文字
			for(int i=1;i<=GameBookBank.holyBookList[GameStatus.currentHolyAdvertisementId-1].pageList[GameStatus.currentHolyAdvertisementStep-1].textList.Count;i++){
				// Both currentHolyAdvertisementId and currentHolyAdvertisementStep are 1-based.
				// textList, textPositionList and fontIdList of a page are read at the same index,
				// so they need equal lengths, and each fontId picks bookFont[fontId-1].
				auxiliaryVec1 = GameBookBank.holyBookList[GameStatus.currentHolyAdvertisementId-1].pageList[GameStatus.currentHolyAdvertisementStep-1].textPositionList[i-1];
				GUI.Label(new Rect(auxiliaryVec1.x,auxiliaryVec1.y,0,0),GameBookBank.holyBookList[GameStatus.currentHolyAdvertisementId-1].pageList[GameStatus.currentHolyAdvertisementStep-1].textList[i-1],bookFont[GameBookBank.holyBookList[GameStatus.currentHolyAdvertisementId-1].pageList[GameStatus.currentHolyAdvertisementStep-1].fontIdList[i-1]-1]);
			}
			//要求看广告时间底线
			if(GameStatus.currentHolyBookCD<0.01f){
				// Once currentHolyBookCD is under 0.01 the footer invites a tap: to the list on
				// the last page (step equal to the page count), to the next page otherwise. Until
				// then it counts down in whole seconds, 2.3 s remaining showing as 3.
				if(GameStatus.currentHolyAdvertisementStep==
				   GameBookBank.holyBookList[GameStatus.currentHolyAdvertisementId-1].pageList.Count){
					GUI.Label(new Rect(50, 890,0,0),"(点击屏幕返回列表)", fontstyleInfo);
				}else{
					GUI.Label(new Rect(50, 890,0,0),"(点击屏幕到下一页……)", fontstyleInfo);
				}
			}else{
				GUI.Label(new Rect(50, 890,0,0),"您至少还需要看" + Mathf.CeilToInt(GameStatus.currentHolyBookCD) + "秒钟……", fontstyleInfo);
			}
			break;

	
		case GameStatus.sceneState.recordChoosed:
			GUI.Label(new Rect(128, 40,0,0),"【录像详细信息】", fontstyleTitle);

			GUI.Label(new Rect(50, 140,0,0),"名字：", fontstyleTitle);
			GUI.Label(new Rect(185, 145,360,36), GameStatus.preRecName, GameStatus.preRecName.Length>10?fontstyleUserText2:fontstyleInfo);

			GUI.Label(new Rect(50, 190,0,0),"作者：", fontstyleTitle);
			GUI.Label(new Rect(185, 195,360,36), GameStatus.preRecAuthorName, GameStatus.preRecAuthorName.Length>10?fontstyleUserText2:fontstyleInfo);

			GUI.Label(new Rect(50, 240,0,0),"备注：", fontstyleTitle);
			GUI.Label(new Rect(180, 245,0,0),"__________________",fontstyleUserText);
			// The comment is edited in place on the chosen record: TextField returns the string
			// after this pass's edits, limited to 12 characters, and text longer than 10
			// characters switches from the 32-point to the 28-point user style.
			GameRecordBank.recList[GameStatus.currentRecordPlayingId-1].comment = GUI.TextField(new Rect(185, 242,360,108),
			                                                                                    GameRecordBank.recList[GameStatus.currentRecordPlayingId-1].comment,12,
			                                                                                    GameRecordBank.recList[GameStatus.currentRecordPlayingId-1].comment.Length>10?fontstyleUserText2:fontstyleUserText);

			GUI.Label(new Rect(50, 340,0,0),"规则：", fontstyleTitle);
			GUI.Label(new Rect(180, 345,360,36), GameStatus.preRecRuleStr, fontstyleInfo);

			GUI.Label(new Rect(50, 390,0,0),"天数：", fontstyleTitle);
			GUI.Label(new Rect(180, 395,360,36), GameStatus.preRecDays.ToString(), fontstyleInfo);
			
			GUI.Label(new Rect(50, 440,0,0),"时长：", fontstyleTitle);
			GUI.Label(new Rect(180, 445,360,36), GameStatus.preRecTimeStr, fontstyleInfo);

			GUI.Label(new Rect(50, 490,0,0),"体积：", fontstyleTitle);
			GUI.Label(new Rect(180, 495,360,36), GameStatus.preRecSizeKB + "KB", fontstyleInfo);
			
			GUI.Label(new Rect(50, 540,0,0),"数据版本：", fontstyleTitle);
			GUI.Label(new Rect(250, 545,360,36), "Ver." + GameStatus.preRecBalanceVersion, fontstyleInfo);
			
			GUI.Label(new Rect(50, 590,0,0),"创建时间：", fontstyleTitle);
			GUI.Label(new Rect(250, 595,360,36), GameStatus.preRecDate, fontstyleInfo);

			GUI.Label(new Rect(55, 680,0,0),">> 播放", fontstyleTitle);
			
			GUI.Label(new Rect(55, 800,0,0),">> 返回列表", fontstyleTitle);
			
			GUI.Label(new Rect(55, 860,0,0),">> 按住这里不放3秒删除录像", fontstyleTitle);
			
			// Deletion progress assumes a three-second hold: clearRecordCD of 1.5 gives 1.5*100/3
			// = 50%. The line shows only while the press is held and the timer is past 0.01.
			if(GameStatus.clearRecordCD>=0.01f && GameStatus.isClearRecordPressDown){
				GUI.Label(new Rect(50, 900,0,0),"正在删除录像 " + Mathf.RoundToInt(GameStatus.clearRecordCD*100/3) + "%", fontstyleTitle);
			}
			break;

		case GameStatus.sceneState.stagePrepare:
			showStagePreInfo();
			break;
			
		case GameStatus.sceneState.rankList:
			GUI.Label(new Rect(136, 40,96,96),"无尽模式排行榜", fontstyleTitle);

			GUI.Label(new Rect(64, 128,96,96),"名次        生存天数       累积耗时", fontstyleInfo);
			// Ranks 1..10 sit at y=128+64i. The row matching currentRank is skipped here and
			// redrawn below in the flashing style; a currentRank above 10 skips nothing and draws
			// no highlight.
			for(int i=1;i<=10;i++){
				if(i==GameStatus.currentRank){
					continue;
				}
				GUI.Label(new Rect(80, 128+i*64,96,96), i.ToString(), fontstyleInfo);
				GUI.Label(new Rect(200, 128+i*64,96,96), GameStatus.slotStatus.bestDays[i-1].ToString(), fontstyleInfo);
				GUI.Label(new Rect(360,128+i*64,96,96), GameStatus.turnFloatToTime(GameStatus.slotStatus.bestTime[i-1],true), fontstyleInfo);
			}

			if(GameStatus.currentRank<=10){
				// The three channels use one 32 rad/s cosine offset by 1.56 and 2.34 rad, so each
				// stays between 0.7 and 0.9 and the highlight cycles through tints instead of
				// pulsing grey.
				fontstyleRankList.normal.textColor= new Color(0.8f+Mathf.Cos(Time.time*32+1.56f)*0.1f, 
				                                              0.8f+Mathf.Cos(Time.time*32+2.34f)*0.1f, 
				                                              0.8f+Mathf.Cos(Time.time*32)*0.1f);
				GUI.Label(new Rect(80, 128+GameStatus.currentRank*64,96,96), GameStatus.currentRank.ToString(), fontstyleRankList);
				GUI.Label(new Rect(200, 128+GameStatus.currentRank*64,96,96), GameStatus.slotStatus.bestDays[GameStatus.currentRank-1].ToString(), fontstyleRankList);
				GUI.Label(new Rect(360,128+GameStatus.currentRank*64,96,96), GameStatus.turnFloatToTime(GameStatus.slotStatus.bestTime[GameStatus.currentRank-1],true), fontstyleRankList);
			}
			GUI.Label(new Rect(172, 880,96,96),"（点击屏幕返回标题）", fontstyleTitle);
			break;

		case GameStatus.sceneState.authorInfo:
			GUI.Label(new Rect(172, 40,96,96)," 制 作 人 员 ", fontstyleTitle);
			GUI.Label(new Rect(30, 96,96,96),"成员甲: 主策划+界面。某主题游戏\n馆创始人。本游戏的核心玩法和早期界\n面都是他提出的。\n\n成员乙: 策划+特效。盛大资深游戏制\n作人。国内机战攻略第一人。本作石病\n怪的设定是他提出的。\n\n成员丙: 策划+音效。脑洞很大。阳光和\n水对称的设定是她提出的\n\n成员丁: 美术+界面。卡内基梅隆大学MoET\n在读硕士。前《奇迹暖暖》UI。\n\n成员戊: 程序+数值+关卡+文案+新功能设计\n+界面+部分美术。本游戏的制作人。\n\n特别感谢玩家子、玩家丑等人在配\n色上提供的建议。\n\n(部分音效资源来自aigei.com)\n\n >> 点击此处加入官方QQ群\n", fontstyleInfo);
			GUI.Label(new Rect(172, 880,96,96),"（点击屏幕返回）", fontstyleTitle);
			break;
			
		case GameStatus.sceneState.versionInfo:
			GUI.Label(new Rect(172, 40,96,96)," 版 本 信 息 ", fontstyleTitle);
			GUI.Label(new Rect(30, 96,96,96),"1.4版更新说明（2017.10.8）：\n添加了视频广告和代币系统；\n添加了官方录像商店；\n界面全面调整；\n修复了手动攻击序列错位BUG；\n修复录像档位错位BUG；\n\n1.3版更新说明（2017.10.6）：\n敌人信息界面下回合要分裂或释放技\n能的感叹号提示；\n全局预览界面全面优化；（晚上按住\n盘面不放可看到）\n增加可以选择放置砖块数量的设定；\n增加双指触屏进行攻击次序编辑的设定；\n添加了设置界面；\n添加了录像系统；\n长按手感优化；\n音效延迟优化等；\n\n……\n\n(更早的版本信息略）", fontstyleInfo);
			GUI.Label(new Rect(172, 880,96,96),"（点击屏幕返回）", fontstyleTitle);
			break;

		case GameStatus.sceneState.dictionaryList:
			GUI.Label(new Rect(160, 40,96,96)," 光与水的百科 ", fontstyleTitle);
			
			// Eight rows of two titles, 256 pixels apart; index (i-1)*2+(j-1) runs 0..15 left to
			// right and top to bottom, so the right entry of row 3 is index 5.
			for(int i=1;i<=8;i++){
				for(int j=1;j<=2;j++){
					GUI.Label(new Rect(30+(j-1)*256, 172+(i-1)*80,96,96),">>" + dictionaryTitleStr[(i-1)*2+(j-1)], fontstyleTitle);
				}
			}
			GUI.Label(new Rect(172, 880,96,96),"    >>返回      ", fontstyleTitle);
			break;
			
		case GameStatus.sceneState.dictionaryText:
			showDictionaryText();
			GUI.Label(new Rect(172, 880,96,96),"    >>返回      ", fontstyleTitle);
			break;
			
		case GameStatus.sceneState.day:
			displayCellEnergy();
			break;
			
		case GameStatus.sceneState.checkEnemy:
			// The value stored at the chosen 1-based row and column is passed as the type id that
			// picks the title and description, while the stats shown come from
			// currentChoiceBlockId, so both need to refer to the same block.
			showCurrentEnemyInfo(GameStatus.hasBlock[GameStatus.currentRow-1,GameStatus.currentCol-1]);
			displayTopBar();
			break;
			
		case GameStatus.sceneState.toAttackEnemy:
			showPlayerSkillInfo();
			displayTopBar();
			break;
			
		case GameStatus.sceneState.setSkillOrder:
			displaySkillOrderUI();
			// Brief type 2 is the order-editing card: grey text, raw progress sums, level and the
			// attack order number.
			displayEnemyBriefOnBoard(2);
			break;
			
		case GameStatus.sceneState.nightChoosing:
			displayTopBar();

			// Places the tool panel relative to the chosen row: rows 1..6 put it one row lower
			// (row 3 gives 4), rows 7 and up put it three rows higher (row 8 gives 5). The panel's
			// rows are then drawn at actualRow*96+48, +96 and +192.
			int actualRow;
			if(GameStatus.currentRow<=6){
				actualRow = GameStatus.currentRow+1;
			}else{
				actualRow = GameStatus.currentRow-3;
			}

			// The block-count slider appears from levelProgress 4, or on stage 21; its range is 1
			// to maxSigilCanPut() and the shown count is the slider value rounded. Below that
			// progress only a hint is shown and hSliderBlockNum is left untouched.
			if(GameStatus.slotStatus.levelProgress>=4 || GameStatus.currentStage==21){
				GUI.Label(new Rect(140, actualRow*96+48,0,0),"铺设数量", fontstyleTips);
				GUI.Label(new Rect(260, actualRow*96+48,0,0),Mathf.RoundToInt(GameStatus.hSliderBlockNum).ToString(), fontstyleTips);
				GameStatus.hSliderBlockNum = GUI.HorizontalSlider(new Rect(290, actualRow*96+48+10,115,60), GameStatus.hSliderBlockNum,1,
				                                                  GameStatus.maxSigilCanPut());
			}else{
				GUI.Label(new Rect(140, actualRow*96+48,0,0),"点击方块进行铺设", fontstyleTips);
			}

			GUI.Label(new Rect(60, actualRow*96+96,0,0),"重置", fontstyleCostTips);
			// Cost labels slide 10 pixels left per extra digit: the floor of Log10 of the scaled
			// price is the digit count minus one, so a cost of 250 (Log10 about 2.4) moves the
			// label from 166 to 146. The cost shown is lifeBlockPrice times the tree multiple,
			// rounded.
			GUI.Label(new Rect(166-Mathf.FloorToInt(Mathf.Log10(GameStatus.lifeBlockPrice[0]*GameStatus.playerStatus.TreeMultiple))*10, actualRow*96+96,0,0),"消耗" + Mathf.RoundToInt(GameStatus.lifeBlockPrice[0]*GameStatus.playerStatus.TreeMultiple), fontstyleCostTips);
			GUI.Label(new Rect(262-Mathf.FloorToInt(Mathf.Log10(GameStatus.lifeBlockPrice[1]*GameStatus.playerStatus.TreeMultiple))*10, actualRow*96+96,0,0),"消耗" + Mathf.RoundToInt(GameStatus.lifeBlockPrice[1]*GameStatus.playerStatus.TreeMultiple), fontstyleCostTips);
			// Slots 2, 3 and 4 each unlock once levelProgress reaches sigilOpenStage at the same
			// index; until then a lock is drawn in place of the cost.
			if(GameStatus.slotStatus.levelProgress>=GameStatus.sigilOpenStage[2]){
				GUI.Label(new Rect(358-Mathf.FloorToInt(Mathf.Log10(GameStatus.lifeBlockPrice[2]*GameStatus.playerStatus.TreeMultiple))*10, actualRow*96+96,0,0),"消耗" + Mathf.RoundToInt(GameStatus.lifeBlockPrice[2]*GameStatus.playerStatus.TreeMultiple), fontstyleCostTips);
			}else{
				GUI.DrawTexture(new Rect(343, actualRow*96+96+20,48, 48), lockTex);
			}
			GUI.Label(new Rect(444,actualRow*96+96,0,0),"提示", fontstyleCostTips);
			if(GameStatus.slotStatus.levelProgress>=GameStatus.sigilOpenStage[3]){
				GUI.Label(new Rect(166-Mathf.FloorToInt(Mathf.Log10(GameStatus.lifeBlockPrice[3]*GameStatus.playerStatus.TreeMultiple))*10, actualRow*96+192,0,0),"消耗" + Mathf.RoundToInt(GameStatus.lifeBlockPrice[3]*GameStatus.playerStatus.TreeMultiple), fontstyleCostTips);
			}else{
				GUI.DrawTexture(new Rect(151, actualRow*96+192+20,48, 48), lockTex);
			}
			if(GameStatus.slotStatus.levelProgress>=GameStatus.sigilOpenStage[4]){
				GUI.Label(new Rect(262-Mathf.FloorToInt(Mathf.Log10(GameStatus.lifeBlockPrice[4]*GameStatus.playerStatus.TreeMultiple))*10, actualRow*96+192,0,0),"消耗" + Mathf.RoundToInt(GameStatus.lifeBlockPrice[4]*GameStatus.playerStatus.TreeMultiple), fontstyleCostTips);
			}else{
				GUI.DrawTexture(new Rect(247, actualRow*96+192+20,48, 48), lockTex);
			}
			GUI.Label(new Rect(348,actualRow*96+192,0,0),"出售", fontstyleCostTips);
			break;
			
		case GameStatus.sceneState.night:
			displayTopBar();
			displayEnemyBriefOnNight();
			break;
			
		case GameStatus.sceneState.saveLayout:
			GUI.Label(new Rect(172, 40,0,0)," 保 存 布 局 ", fontstyleTitle);
			// Both layout screens draw the same title row, close mark and auto-slot note, then the
			// same slot grid.
			GUI.Label(new Rect(470, 30,0,0),"X", fontstyleBigTitle);
			GUI.Label(new Rect(360, 680,0,0),"（自动档）", fontstyleInfo);
			displayMyLayouts();
			break;
			
		case GameStatus.sceneState.loadLayout:
			GUI.Label(new Rect(172, 40,0,0)," 载 入 布 局 ", fontstyleTitle);
			GUI.Label(new Rect(470, 30,0,0),"X", fontstyleBigTitle);
			GUI.Label(new Rect(360, 680,0,0),"（自动档）", fontstyleInfo);
			displayMyLayouts();
			break;
			
		case GameStatus.sceneState.pause:
			GUI.Label(new Rect(172, 40,96,96)," 游 戏 暂 停 ", fontstyleTitle);
			// stageName is a two-column table per 1-based stage: column 0 and column 1 are printed
			// side by side.
			GUI.Label(new Rect(30, 120,96,96),"当前关卡：" + GameStatus.stageName[GameStatus.currentStage-1,0] + " " + GameStatus.stageName[GameStatus.currentStage-1,1], fontstyleTitle);

			GUI.Label(new Rect(30, 170,96,96),"当前天数：" + GameStatus.currentDay, fontstyleTitle);

			GUI.Label(new Rect(30, 220,96,96),"树等级：" + GameStatus.playerStatus.TreeLevel, fontstyleTitle);

			// Level 100 is treated as the cap, and expNeededToLevelUp is only asked for levels
			// below it.
			if(GameStatus.playerStatus.TreeLevel<100){
				GUI.Label(new Rect(30, 270,96,96),"树经验："+GameStatus.playerStatus.CurrentTreeLevelExp
				          +"/"+GameStatus.playerStatus.expNeededToLevelUp(GameStatus.playerStatus.TreeLevel), fontstyleTitle);
			}else{
				GUI.Label(new Rect(30, 270,96,96),"树经验：已达到最大等级", fontstyleTitle);
			}

			GUI.Label(new Rect(30, 320,96,96),"资源倍数：" + GameStatus.playerStatus.TreeMultiple, fontstyleTitle);
			GUI.Label(new Rect(30, 370,96,96),"关卡目标：\n" + stagePurpose(), fontstyleTitle);
			GUI.Label(new Rect(172, 552,96,96)," 继 续 游 戏 ", fontstyleTitle);
			GUI.Label(new Rect(172, 648,96,96)," 中 断 游 戏 ", fontstyleTitle);
			GUI.Label(new Rect(172, 744,96,96)," 重 新 开 始 ", fontstyleTitle);
			GUI.Label(new Rect(172, 840,96,96)," 百 科 图 鉴 ", fontstyleTitle);
			break;

		case GameStatus.sceneState.restartGame:
			// Endless stages get only a notice here, with none of the three restart choices.
			if(MapBank.myMap.stageList[GameStatus.currentStage-1].isEndlessMode){
				GUI.Label(new Rect(30, 380, 0,0),"无尽模式无法重新开始", fontstyleBigTitle);
			}else{
				GUI.Label(new Rect(100, 280, 0,0),"从哪里重新开始？", fontstyleBigTitle);
				GUI.Label(new Rect(55, 400, 0,0),">> 从本关之初开始", fontstyleTitle);
				GUI.Label(new Rect(55, 500, 0,0),">> 从当天晚上开始", fontstyleTitle);
				GUI.Label(new Rect(55, 600, 0,0),">> 不重新开始", fontstyleTitle);
			}
			break;
		case GameStatus.sceneState.areYouSureToQuit:
			GUI.Label(new Rect(100, 280,80,20),"选择退出方式：", fontstyleBigTitle);
			GUI.Label(new Rect(55, 400, 0,0),">> 返回标题", fontstyleTitle);
			GUI.Label(new Rect(55, 440, 0,0),"（本关进度将全部丢失）", fontstyleInfo);
			GUI.Label(new Rect(55, 500, 0,0),">> 中断游戏并退出", fontstyleTitle);
			GUI.Label(new Rect(55, 540, 0,0),"（下次打开游戏会从保存的地方继续）", fontstyleInfo);
			GUI.Label(new Rect(55, 600, 0,0),">> 返回游戏", fontstyleTitle);
			break;
		case GameStatus.sceneState.areYouSureToQuitGame:
			GUI.Label(new Rect(100, 530,0,0),"确认退出游戏？", fontstyleBigTitle);
			GUI.Label(new Rect(110, 660,0,0),"是", fontstyleBigTitle);
			GUI.Label(new Rect(350, 660,0,0),"否", fontstyleBigTitle);
			break;

		case GameStatus.sceneState.enemyList:
			GUI.Label(new Rect(172, 40,0,0)," 敌 人 列 表 ", fontstyleTitle);

			// Page p lists positions (p-1)*6+1 to min(p*6, getEnemyBlockCount(false));
			// enemyInfoList maps each listed position to a 1-based index into blockList, and rows
			// use (i-1)%6 so position 7 lands on row 0 of page 2.
			int myBegin = (GameStatus.currentEnemyInfoPage-1)*6+1;
			int myEnd = Mathf.Min((GameStatus.currentEnemyInfoPage-1)*6 + 6,GameStatus.getEnemyBlockCount(false));
			for(int i=myBegin;i<=myEnd;i++){
				string signAS = string.Empty;//分裂是否临界
				string signTK = string.Empty;//技能是否临界
				
				// Portraits use Type minus 6, the same offset as showCurrentEnemyInfo, while names
				// use Type minus 1 into blockName.
				GUI.DrawTexture(new Rect(12,120+((i-1)%6)*120, 96, 96), 
				                enemyList[(int)GameStatus.blockList[GameStatus.enemyInfoList[i-1]-1].Type-6]);
				GUI.Label(new Rect(120,120+((i-1)%6)*120,0,0),GameStatus.blockName[(int)GameStatus.blockList[GameStatus.enemyInfoList[i-1]-1].Type-1]
				          +"Lv."+GameStatus.blockList[GameStatus.enemyInfoList[i-1]-1].Level
				          +"   HP:"+GameStatus.blockList[GameStatus.enemyInfoList[i-1]-1].HP
				          +"/"+GameStatus.blockList[GameStatus.enemyInfoList[i-1]-1].Hpmax
				          , fontstyleInfo2);

				// The [!] mark appears when speed plus current progress reaches 100, for example
				// speed 15 with progress 90 gives 105; the skill line below applies the same rule.
				if(GameStatus.blockList[GameStatus.enemyInfoList[i-1]-1].DivideSpd +
				   GameStatus.blockList[GameStatus.enemyInfoList[i-1]-1].CurrentDivideBar >= 100){
					signAS = "【!】";
				}
				GUI.Label(new Rect(120,120+((i-1)%6)*120+36,0,0),"分裂速度:"+GameStatus.blockList[GameStatus.enemyInfoList[i-1]-1].DivideSpd 
				          +"   分裂进度:"+GameStatus.blockList[GameStatus.enemyInfoList[i-1]-1].CurrentDivideBar +"/100"+ signAS, fontstyleInfo2);
				
				if(GameStatus.blockList[GameStatus.enemyInfoList[i-1]-1].SkillSpd +
				   GameStatus.blockList[GameStatus.enemyInfoList[i-1]-1].CurrentSkillBar >= 100){
					signTK = "【!】";
				}
				GUI.Label(new Rect(120,120+((i-1)%6)*120+72,0,0), "技能速度:"+GameStatus.blockList[GameStatus.enemyInfoList[i-1]-1].SkillSpd
				          +"   技能进度:"+GameStatus.blockList[GameStatus.enemyInfoList[i-1]-1].CurrentSkillBar +"/100"+ signTK, fontstyleInfo2);

				//减速Debuff
				if(GameStatus.blockList[GameStatus.enemyInfoList[i-1]-1].SlowedLevel>0){
					// Slow and snow markers share the portrait's lower half, slow at x=12 and snow
					// at x=60, so both can show at once.
					GUI.DrawTexture(new Rect(12,120+((i-1)%6)*120+48, 48, 48), 
					                debuffTex[0]);
				}
				//下雪Debuff
				if(GameStatus.blockList[GameStatus.enemyInfoList[i-1]-1].IsInSnow){
					GUI.DrawTexture(new Rect(60,120+((i-1)%6)*120+48, 48, 48), 
					                debuffTex[1]);
				}
				//盖章
				if(GameStatus.blockList[GameStatus.enemyInfoList[i-1]-1].HasBeenAttacked){
					GUI.DrawTexture(new Rect(267,120+((i-1)%6)*120, 90, 90), 
					                hasAttackedMuskTex);
				}

				//BOSS标签
				if(GameStatus.blockList[GameStatus.enemyInfoList[i-1]-1].IsBoss){
					// Each channel runs at its own speed (8, 12 and 16 rad/s) with amplitude 0.5
					// around 0.1, so the BOSS tag flashes through changing colours rather than
					// cycling smoothly.
					fontstyleInfoShining.normal.textColor = new Color(0.1f+Mathf.Cos(Time.time*8)*0.5f,
					                                                  0.1f+Mathf.Cos(Time.time*12)*0.5f,
					                                                  0.1f+Mathf.Cos(Time.time*16)*0.5f, 0.8f);
					GUI.Label(new Rect(12,120+((i-1)%6)*120,0,0), "BOSS", fontstyleInfoShining);
				}


			}

			//神秘隐藏BOSS
			if(GameStatus.EnemyInfoPageCount==0 && GameStatus.currentStage==20){
				// With no enemy pages on stage 20 the list shows enemyList[7] large, with a
				// caption, in place of rows.
				GUI.DrawTexture(new Rect(110,220,320,320), 
				                enemyList[7]);
				GUI.Label(new Rect(50, 640,0,0),"“虽然我不是敌人，但我是BOSS哦”",fontstyleInfo);
				GUI.Label(new Rect(192, 700,0,0),"（阴笑）~",fontstyleInfo);
			}

			GUI.Label(new Rect(120, 832,0,0),"（当前页数：" + GameStatus.currentEnemyInfoPage + "/"
			          + GameStatus.EnemyInfoPageCount + "）", fontstyleTitle);
			GUI.Label(new Rect(20, 832,0,0),"<<", fontstyleTitle);
			GUI.Label(new Rect(460, 832,0,0),">>", fontstyleTitle);
			GUI.Label(new Rect(172, 890,0,0),">> 返回游戏 ", fontstyleTitle);
			
			break;
			
		case GameStatus.sceneState.dayConclusionGetResources:
			displayCellEnergy();
			displayTodayEnergy();
			break;
			
		case GameStatus.sceneState.dayConclusionWeatherBonus:
			displayWeatherBonus();
			break;
			
		case GameStatus.sceneState.dayConclusionEnemyAction:
			displayEnemyActions();
			break;
			
		case GameStatus.sceneState.dayConclusionIntrusionEvent:
			displayIntrusionEvents();
			break;
			
		case GameStatus.sceneState.finalConclusion:
			// The top bar is drawn only when the outcome screen appears at night.
			if(GameStatus.isNight){
				displayTopBar();
			}

			// Outcome text is chosen in a fixed order: endless mode, then day 255 or later, then
			// the boss, clear and resource goals, then plain survival. The first match wins, so a
			// boss stage that reaches day 255 shows the time-limit text.
			if(MapBank.myMap.stageList[GameStatus.currentStage-1].isEndlessMode){
				GUI.Label(new Rect(100, 430,80,20),"时间的尽头", fontstyleGameover);
				GUI.Label(new Rect(130, 580,80,20),"任何事物都有终结", fontstyleSummary);
				GUI.Label(new Rect(130, 630,80,20),"无尽模式也是如此", fontstyleSummary);
				GUI.Label(new Rect(130, 680,80,20),"至少时间仍能排名", fontstyleSummary);
				// In replay mode each ending offers leaving playback in place of the next step.
				if(GameStatus.isInRecordPlayingMode){
					GUI.Label(new Rect(112, 890,80,20),">> 点击退出录像播放", fontstyleSummary);
				}else{
					GUI.Label(new Rect(130, 890,80,20),">> 点击查看排行榜", fontstyleSummary);
				}
			}else if(GameStatus.currentDay >= 255){
				GUI.Label(new Rect(100, 430,80,20),"时间的尽头", fontstyleGameover);
				GUI.Label(new Rect(130, 580,80,20),"任何事物都有终结", fontstyleSummary);
				GUI.Label(new Rect(130, 630,80,20),"撑到现在也算本事", fontstyleSummary);
				GUI.Label(new Rect(130, 680,80,20),"因此只好算你过关", fontstyleSummary);
				if(GameStatus.isInRecordPlayingMode){
					GUI.Label(new Rect(112, 890,80,20),">> 点击退出录像播放", fontstyleSummary);
				}else{
					GUI.Label(new Rect(112, 890,80,20),">> 点击返回关卡列表", fontstyleSummary);
				}
			}else if(MapBank.myMap.stageList[GameStatus.currentStage-1].isForBoss){
				GUI.Label(new Rect(100, 430,80,20),"成功过关！", fontstyleGameover);
				GUI.Label(new Rect(76, 530,80,20),"【击败BOSS】目标达成", fontstyleSummary);
				if(GameStatus.isInRecordPlayingMode){
					GUI.Label(new Rect(112, 890,80,20),">> 点击退出录像播放", fontstyleSummary);
				}else{
					GUI.Label(new Rect(112, 890,80,20),">> 点击返回关卡列表", fontstyleSummary);
				}
			}else if(MapBank.myMap.stageList[GameStatus.currentStage-1].isForClear){
				GUI.Label(new Rect(100, 430,80,20),"成功过关！", fontstyleGameover);
				GUI.Label(new Rect(76, 530,80,20),"【清光怪物】目标达成", fontstyleSummary);
				if(GameStatus.isInRecordPlayingMode){
					GUI.Label(new Rect(112, 890,80,20),">> 点击退出录像播放", fontstyleSummary);
				}else{
					GUI.Label(new Rect(112, 890,80,20),">> 点击返回关卡列表", fontstyleSummary);
				}
			}else if(MapBank.myMap.stageList[GameStatus.currentStage-1].resourcesRequest>0){
				GUI.Label(new Rect(100, 430,80,20),"成功过关！", fontstyleGameover);
				GUI.Label(new Rect(130, 530,80,20),"成功积累" + 
				          MapBank.myMap.stageList[GameStatus.currentStage-1].resourcesRequest +
				          "资源", fontstyleSummary);
				if(GameStatus.isInRecordPlayingMode){
					GUI.Label(new Rect(112, 890,80,20),">> 点击退出录像播放", fontstyleSummary);
				}else{
					GUI.Label(new Rect(112, 890,80,20),">> 点击返回关卡列表", fontstyleSummary);
				}
			}else if(GameStatus.currentDay >= 255){
				GUI.Label(new Rect(100, 430,80,20),"时间的尽头", fontstyleGameover);
				GUI.Label(new Rect(130, 580,80,20),"任何事物都有终结", fontstyleSummary);
				GUI.Label(new Rect(130, 630,80,20),"撑到现在也算本事", fontstyleSummary);
				GUI.Label(new Rect(130, 680,80,20),"因此只好算你过关", fontstyleSummary);
				if(GameStatus.isInRecordPlayingMode){
					GUI.Label(new Rect(112, 890,80,20),">> 点击退出录像播放", fontstyleSummary);
				}else{
					GUI.Label(new Rect(112, 890,80,20),">> 点击返回关卡列表", fontstyleSummary);
				}
			}else{
				GUI.Label(new Rect(100, 430,80,20),"成功过关！", fontstyleGameover);
				GUI.Label(new Rect(130, 530,80,20),"成功撑过指定天数", fontstyleSummary);
				if(GameStatus.isInRecordPlayingMode){
					GUI.Label(new Rect(112, 890,80,20),">> 点击退出录像播放", fontstyleSummary);
				}else{
					GUI.Label(new Rect(112, 890,80,20),">> 点击返回关卡列表", fontstyleSummary);
				}
			}

			break;
			
		case GameStatus.sceneState.theEndOfGame:
			GUI.Label(new Rect(160, 280,80,20),"恭喜通关!", fontstyleBigTitle);
			
			GUI.Label(new Rect(30, 450,80,20),"您已打通了游戏的全部关卡！", fontstyleTitle);
			
			GUI.Label(new Rect(30, 520,80,20),"可继续在无尽模式里挑战排行", fontstyleTitle);
			
			GUI.Label(new Rect(40, 860,80,20),"（点击屏幕查看制作组信息）", fontstyleTitle);
			break;
			
		case GameStatus.sceneState.setting:
			displaySetting();
			break;
			
		case GameStatus.sceneState.settingInNight:
			displaySetting();
			break;
			
		case GameStatus.sceneState.gameover:
			// Nothing is drawn while a large load is under way, whatever the stage type.
			if(GameStatus.isInHugeLoad){
				
			}else if(MapBank.myMap.stageList[GameStatus.currentStage-1].isEndlessMode){
				GUI.Label(new Rect(100, 430,80,20),"游 戏 失 败", fontstyleGameover);
				
				GUI.Label(new Rect(130, 530,80,20),"所有空间被占满了", fontstyleSummary);
				
				GUI.Label(new Rect(40, 610,80,20),GameStatus.jokeStr, fontstyleSummary);
				
				if(GameStatus.isInRecordPlayingMode){
					GUI.Label(new Rect(112, 890,80,20),">> 点击退出录像播放", fontstyleSummary);
				}else{
					GUI.Label(new Rect(130, 890,80,20),">> 点击查看排行榜", fontstyleSummary);
				}
			}else if(
				MapBank.myMap.stageList[GameStatus.currentStage-1].isDaysDeadline &&
				GameStatus.currentDay >= MapBank.myMap.stageList[GameStatus.currentStage-1].days
				){
				// The day-limit failure: isDaysDeadline is set and currentDay has reached the
				// stage's days; any other non-endless loss falls to the board-full text below.
				GUI.Label(new Rect(100, 430,80,20),"游 戏 失 败", fontstyleGameover);
				
				GUI.Label(new Rect(76, 530,80,20),"限定天数内没有完成目标", fontstyleSummary);

				if(GameStatus.isInRecordPlayingMode){
					GUI.Label(new Rect(112, 890,80,20),">> 点击退出录像播放", fontstyleSummary);
				}else{
					// The guide entry appears only after at least two restarts of the stage.
					if(GameStatus.currentRestartCount >= 2){
						GUI.Label(new Rect(100, 690,80,20),">> 点击查看官方攻略", fontstyleSummary);
					}
					GUI.Label(new Rect(100, 790,80,20),">> 点击重新开始本关", fontstyleSummary);
					GUI.Label(new Rect(100, 890,80,20),">> 点击返回关卡列表", fontstyleSummary);
				}
			}else{
				GUI.Label(new Rect(100, 430,80,20),"游 戏 失 败", fontstyleGameover);
				
				GUI.Label(new Rect(130, 530,80,20),"所有空间被占满了", fontstyleSummary);
				
				GUI.Label(new Rect(40, 610,80,20),GameStatus.jokeStr, fontstyleSummary);
				if(GameStatus.isInRecordPlayingMode){
					GUI.Label(new Rect(112, 890,80,20),">> 点击退出录像播放", fontstyleSummary);
				}else{
					if(GameStatus.currentRestartCount >= 2){
						GUI.Label(new Rect(100, 690,80,20),">> 点击查看官方攻略", fontstyleSummary);
					}
					GUI.Label(new Rect(100, 790,80,20),">> 点击重新开始本关", fontstyleSummary);
					GUI.Label(new Rect(100, 890,80,20),">> 点击返回关卡列表", fontstyleSummary);
				}
			}
			break;
			
		case GameStatus.sceneState.mysteriousEvent:
			displayTopBar();
			showMysteriousEvent();

			break;
			
		case GameStatus.sceneState.mysteriousEventPrepare:
			displayTopBar();
			
			GUI.Label(new Rect(100, 430,0,0),"大树做了一个奇怪的梦", fontstyleSummary);

			GUI.Label(new Rect(50, 530,0,0),"命运的交易者向她走来……", fontstyleSummary);
			break;
			
		case GameStatus.sceneState.saveRecordOrNot:
			// Drawn only when at least one record exists; the three fields edit the newest entry,
			// the last one in recList.
			if(GameRecordBank.recList.Count>=1){
				GUI.Label(new Rect(128, 40,0,0)," 是否保存本关录像？ ", fontstyleTitle);
				GUI.Label(new Rect(50, 140,0,0),"名字：", fontstyleTitle);
				GUI.Label(new Rect(180, 145,0,0),"__________________",fontstyleUserText);
				// Each field is limited to 12 characters, and text over 10 characters switches to
				// the smaller user style so it stays inside the 360-wide rect.
				GameRecordBank.recList[GameRecordBank.recList.Count-1].recordName = GUI.TextField(new Rect(185, 142,360,36), GameRecordBank.recList[GameRecordBank.recList.Count-1].recordName,12,
				                                                                                  GameRecordBank.recList[GameRecordBank.recList.Count-1].recordName.Length>10?fontstyleUserText2:fontstyleUserText);
				GUI.Label(new Rect(50, 190,0,0),"作者：", fontstyleTitle);
				GUI.Label(new Rect(180, 195,0,0),"__________________",fontstyleUserText);
				GameRecordBank.recList[GameRecordBank.recList.Count-1].authorName = GUI.TextField(new Rect(185, 192,360,36), GameRecordBank.recList[GameRecordBank.recList.Count-1].authorName,12,
				                                                                                  GameRecordBank.recList[GameRecordBank.recList.Count-1].authorName.Length>10?fontstyleUserText2:fontstyleUserText);
				GUI.Label(new Rect(50, 240,0,0),"备注：", fontstyleTitle);
				GUI.Label(new Rect(180, 245,0,0),"__________________",fontstyleUserText);
				GameRecordBank.recList[GameRecordBank.recList.Count-1].comment = GUI.TextField(new Rect(185, 242,360,108),
				                                                                               GameRecordBank.recList[GameRecordBank.recList.Count-1].comment,12,
				                                                                               GameRecordBank.recList[GameRecordBank.recList.Count-1].comment.Length>10?fontstyleUserText2:fontstyleUserText);
				
				GUI.Label(new Rect(50, 340,0,0),"规则：", fontstyleTitle);
				GUI.Label(new Rect(180, 345,360,36),GameStatus.preRecRuleStr, fontstyleInfo);
				
				GUI.Label(new Rect(50, 390,0,0),"天数：", fontstyleTitle);
				GUI.Label(new Rect(180, 395,360,36),GameStatus.preRecDays.ToString(), fontstyleInfo);
				
				GUI.Label(new Rect(50, 440,0,0),"时长：", fontstyleTitle);
				GUI.Label(new Rect(180, 445,360,36),GameStatus.preRecTimeStr, fontstyleInfo);
				
				GUI.Label(new Rect(50, 490,0,0),"体积：", fontstyleTitle);
				GUI.Label(new Rect(180, 495,360,36),GameStatus.preRecSizeKB + "KB", fontstyleInfo);

				GUI.Label(new Rect(50, 615,0,0),"[仓库已用空间：" + GameRecordBank.trueCount
				          +"/" + GameRecordBank.maxCount + "]", fontstyleInfo);
		
				GUI.Label(new Rect(55, 700,0,0),">> 保存", fontstyleTitle);
				GUI.Label(new Rect(55, 800,0,0),">> 不保存", fontstyleTitle);

				GUI.Label(new Rect(320, 700,0,0),">> 清屏", fontstyleTitle);
			}
			break;
			
		default:
			break;
		}

		//录像模式UI
		if(GameStatus.isInRecordPlayingMode){
			// Drawn after the screen so the replay frame and prompts sit over it.
			displayRecordUI();
		}

		//屏幕弹幕
		displayTextBullet();
	}

	/// <summary>
	/// Builds the goal line for the current stage. Endless comes first, then the deadline goals
	/// (boss, clear, resources), then the open-ended goals ending in plain survival. A deadline
	/// stage with none of the three goals set returns the empty string.
	/// </summary>
	private string stagePurpose(){
		string info = string.Empty;
		if(MapBank.myMap.stageList[GameStatus.currentStage-1].isEndlessMode){
			info = "挑战排行榜记录";
		}else if(MapBank.myMap.stageList[GameStatus.currentStage-1].isDaysDeadline){
			if(MapBank.myMap.stageList[GameStatus.currentStage-1].isForBoss){
				info = MapBank.myMap.stageList[GameStatus.currentStage-1].days + "天内消灭BOSS";
			}else if(MapBank.myMap.stageList[GameStatus.currentStage-1].isForClear){
				info = 
					MapBank.myMap.stageList[GameStatus.currentStage-1].days + 
						"天内消灭所有怪";
			}else if(MapBank.myMap.stageList[GameStatus.currentStage-1].resourcesRequest > 0){
				info = 
					MapBank.myMap.stageList[GameStatus.currentStage-1].days + 
						"天内资源数量达到" + MapBank.myMap.stageList[GameStatus.currentStage-1].resourcesRequest;
			}
		}else{
			if(MapBank.myMap.stageList[GameStatus.currentStage-1].isForBoss){
				info = "消灭BOSS";
			}else if(MapBank.myMap.stageList[GameStatus.currentStage-1].isForClear){
				info = "消灭所有怪";
			}else if(MapBank.myMap.stageList[GameStatus.currentStage-1].resourcesRequest > 0){
				info = "资源数量达到" + MapBank.myMap.stageList[GameStatus.currentStage-1].resourcesRequest;
			}else{
				info = "存活" + MapBank.myMap.stageList[GameStatus.currentStage-1].days + "天";
			}
		}
		return info;
	}

	/// <summary>
	/// Same rules as stagePurpose, but it reads the rule stored with record i (1-based) instead of
	/// the current stage, so a replay's goal comes from the rule it was recorded under.
	/// </summary>
	private string recordStagePurpose(int i){
		string info = string.Empty;
		if(GameRecordBank.recList[i-1].rule.isEndlessMode){
			info = "挑战排行榜记录";
		}else if(GameRecordBank.recList[i-1].rule.isDaysDeadline){
			if(GameRecordBank.recList[i-1].rule.isForBoss){
				info = GameRecordBank.recList[i-1].rule.days + "天内消灭BOSS";
			}else if(GameRecordBank.recList[i-1].rule.isForClear){
				info = 
					GameRecordBank.recList[i-1].rule.days + 
					"天内消灭所有怪";
			}else if(GameRecordBank.recList[i-1].rule.resourcesRequest > 0){
				info = 
					GameRecordBank.recList[i-1].rule.days + 
					"天内资源数量达到" + GameRecordBank.recList[i-1].rule.resourcesRequest;
			}
		}else{
			if(GameRecordBank.recList[i-1].rule.isForBoss){
				info = "消灭BOSS";
			}else if(GameRecordBank.recList[i-1].rule.isForClear){
				info = "消灭所有怪";
			}else if(GameRecordBank.recList[i-1].rule.resourcesRequest > 0){
				info = "资源数量达到" + GameRecordBank.recList[i-1].rule.resourcesRequest;
			}else{
				info = "存活" + GameRecordBank.recList[i-1].rule.days + "天";
			}
		}
		return info;
	}
	/// <summary>
	/// Rows use (i-1)%6 so record 7 lands on row 0 of page 2. The brief text is read from
	/// preLoadBriefInListStr by row, not by record number, so that array has to hold the current
	/// page's briefs before this draws.
	/// </summary>
	private void showRecordListCenter(){
		int beginNum = (GameStatus.currentRecordListPage-1)*6+1;
		int endNum = Mathf.Min((GameStatus.currentRecordListPage-1)*6+6, GameRecordBank.trueCount);
		for(int i=beginNum;i<=endNum;i++){
			GUI.Label(new Rect(12,120+((i-1)%6)*120,0,0),i.ToString(),fontstyleInfo2);
			GUI.DrawTexture(new Rect(12,120+((i-1)%6)*120,96,96),videoIcon);
			GUI.Label(new Rect(120,120+((i-1)%6)*120,0,0),GameStatus.preLoadBriefInListStr[(i-1)%6],fontstyleInfo2);
		}
	}
	
	/// <summary>
	/// Shared by the day and night settings states. The name field and both sliders write straight
	/// back into GameStatus on every pass; the two-way choices only show check marks here.
	/// </summary>
	private void displaySetting(){
		GUI.Label(new Rect(172, 40,0,0)," 设 置 界 面 ", fontstyleTitle);
		GUI.Label(new Rect(50, 140,0,0),"玩家名字：", fontstyleTitle);
		// Input is limited to 10 characters, and names longer than 7 switch to the 28-point user
		// style.
		GameStatus.slotStatus.playerName = GUI.TextField(new Rect(250, 144,360,36), GameStatus.slotStatus.playerName,10,
		                                                 GameStatus.slotStatus.playerName.Length>7?fontstyleUserText2:fontstyleUserText);
		
		GUI.Label(new Rect(50, 190,0,0),"白天流逝速度：", fontstyleTitle);
		// The factor shown is 0.5/moveCD rounded to two decimals: moveCD 0.5 shows 1x, 0.25 shows
		// 2x and 0.2 shows 2.5x.
		GUI.Label(new Rect(300, 192,0,0)," " + Mathf.RoundToInt(0.5f/GameStatus.moveCD*100)/100f + "倍", fontstyleUserText);
		// The slider's left end is 0.5 and its right end 0.2, so dragging right shortens moveCD
		// and raises the factor shown above.
		GameStatus.moveCD = GUI.HorizontalSlider(new Rect(300, 245,200,50), GameStatus.moveCD,0.5f,0.2f);

		GUI.Label(new Rect(50, 290,0,0),"生命格样式：", fontstyleTitle);
		GUI.Label(new Rect(350, 292,0,0),"平面", fontstyleUserText);
		GUI.Label(new Rect(450, 292,0,0),"凹凸", fontstyleUserText);
		// blockPicType 0 checks the first option; any other value checks the second.
		if(GameStatus.blockPicType == 0){
			GUI.DrawTexture(new Rect(350, 292,36,36), 
			                hasAttackedMuskTex);
		}else{
			GUI.DrawTexture(new Rect(450, 292,36,36), 
			                hasAttackedMuskTex);
		}
		
		GUI.Label(new Rect(50, 390,0,0),"音量：", fontstyleTitle);
		GUI.Label(new Rect(170, 392,0,0)," " + Mathf.RoundToInt(GameStatus.soundVolume*100) + "%", fontstyleUserText);
		GameStatus.soundVolume = GUI.HorizontalSlider(new Rect(300, 405,200,50), GameStatus.soundVolume,0f,1f);
		
		GUI.Label(new Rect(50, 490,0,0),"是否显示FPS：", fontstyleTitle);
		GUI.Label(new Rect(350, 492,0,0),"是", fontstyleUserText);
		GUI.Label(new Rect(450, 492,0,0),"否", fontstyleUserText);
		if(GameStatus.isDisplayFPS){
			GUI.DrawTexture(new Rect(350, 492,36,36), 
			                hasAttackedMuskTex);
		}else{
			GUI.DrawTexture(new Rect(450, 492,36,36), 
			                hasAttackedMuskTex);
		}
		
		
		GUI.Label(new Rect(50, 590,0,0),">> 按住不放重置关卡进度", fontstyleTitle);
		// Reset progress assumes a three-second hold, like record deletion: resetProgressCD of 2.4
		// shows 80%.
		if(GameStatus.resetProgressCD>=0.01f && GameStatus.isResetProgressPressDown){
			GUI.Label(new Rect(50, 640,0,0),"正在重置关卡 " + Mathf.RoundToInt(GameStatus.resetProgressCD*100/3) + "%", fontstyleTitle);
		}

		GUI.Label(new Rect(50, 690,0,0),">> 清空弹幕", fontstyleTitle);
		
		GUI.Label(new Rect(172, 880,96,96),"    >>返回      ", fontstyleTitle);
	}

	/// <summary>
	/// Three sliders define the attack order: type 0..1 (direction), attribute 0..3 (what to sort
	/// by) and, only with two or more enemy types, a filter 0..Count where 0 means all. Every value
	/// is rounded before use, so the sliders behave as steps.
	/// </summary>
	private void displaySkillOrderUI(){
		//次序选择条
		GameStatus.hSliderOrderType = GUI.HorizontalSlider(new Rect(5, 50, 50, 50), GameStatus.hSliderOrderType,0,1);
		GameStatus.hSliderOrderAttribute = GUI.HorizontalSlider(new Rect(70, 50, 125, 50), GameStatus.hSliderOrderAttribute,0,3);
		if(GameStatus.enemyTypeList.Count >= 2)
			GameStatus.hSliderOrderEnemy = GUI.HorizontalSlider(new Rect(210, 50, 75, 50), GameStatus.hSliderOrderEnemy,
			                                                    0,GameStatus.enemyTypeList.Count);
		
		//进度TEXT
		switch(Mathf.RoundToInt(GameStatus.hSliderOrderAttribute)){
		case 0:
			GUI.Label(new Rect(92, 10,0,0),"按血量", fontstyleWhite3);
			break;
		case 1:
			GUI.Label(new Rect(82, 10,0,0),"按血量%", fontstyleWhite3);
			break;
		case 2:
			GUI.Label(new Rect(70, 10,0,0),"按分裂先后", fontstyleWhite3);
			break;
		case 3:
			GUI.Label(new Rect(70, 10,0,0),"按技能先后", fontstyleWhite3);
			break;
		default:
			break;
		}
		// Attributes 0 and 1 sort by a value, so the direction reads as ascending or descending; 2
		// and 3 sort by action order, so it reads as forward or reverse.
		if(Mathf.RoundToInt(GameStatus.hSliderOrderAttribute)<2){
			if(Mathf.RoundToInt(GameStatus.hSliderOrderType) == 0){
				GUI.Label(new Rect(5, 10,0,0),"升序", fontstyleWhite3);
			}else{
				GUI.Label(new Rect(5, 10,0,0),"降序", fontstyleWhite3);
			}
		}else{
			if(Mathf.RoundToInt(GameStatus.hSliderOrderType) == 0){
				GUI.Label(new Rect(5, 10,0,0),"正序", fontstyleWhite3);
			}else{
				GUI.Label(new Rect(5, 10,0,0),"逆序", fontstyleWhite3);
			}
		}
		if(GameStatus.enemyTypeList.Count >= 2){
			// Filter value k picks enemyTypeList[k-1], whose type minus 1 indexes blockName. With
			// a single type no slider is drawn and the label stays at all; with no types nothing
			// is drawn.
			if(Mathf.RoundToInt(GameStatus.hSliderOrderEnemy) == 0){
				GUI.Label(new Rect(222, 10,0,0),"全部", fontstyleWhite3);
			}else{
				GUI.Label(new Rect(210, 10,0,0), 
				          GameStatus.blockName[(int)GameStatus.enemyTypeList[Mathf.RoundToInt(GameStatus.hSliderOrderEnemy)-1]-1], fontstyleWhite3);
			}
		}else if(GameStatus.enemyTypeList.Count==1){
			GUI.Label(new Rect(222, 10,0,0),"全部", fontstyleWhite3);
		}
	}
	
	/// <summary>
	/// Draws each occupied cell's total for the day, sun plus water from resourceCollected. A
	/// positive total shows as +N in the shimmering cell style; a negative one shows as is in the
	/// robbed style, moved left by its digit count; a zero total draws nothing.
	/// </summary>
	private void displayCellEnergy(){
		fontstyleEnergyOfCell.normal.textColor = new Color(0.8f+Mathf.Cos(Time.time*32+1.56f)*0.1f, 
		                                                   0.8f+Mathf.Cos(Time.time*32+2.34f)*0.1f, 
		                                                   0.8f+Mathf.Cos(Time.time*32)*0.1f, 0.8f);
		fontstyleEnergyOfRob.normal.textColor = new Color(0.8f+Mathf.Cos(Time.time*32+1.56f)*0.1f, 
		                                                  0.8f+Mathf.Cos(Time.time*32+2.34f)*0.1f, 
		                                                  0.8f+Mathf.Cos(Time.time*32)*0.1f, 0.8f);
		
		// The board is 9 rows by 5 columns, the same shape read from hasBlock and
		// resourceCollected.
		for(int i=0;i<9;i++){
			for(int j=0;j<5;j++){
				// x is ((j-2)*96+248)*0.55+121.5 and y is
				// ((i-4.5)*96+564)*0.55+216+cellEnergyTextFixY. For i=4, j=2:
				// x=248*0.55+121.5=257.9 and y=516*0.55+216+92.5=592.3.
				if(GameStatus.hasBlock[i,j]>0){
					//全部的数字
					if(GameStatus.resourceCollected[i,j,0]+GameStatus.resourceCollected[i,j,1]>0){
						//打印数字
						GUI.Label(new Rect(((j-2)*96+270-40+18)*0.55f+121.5f, 
						                   ((i-4.5f)*96+48+480+36)*0.55f+216 + cellEnergyTextFixY, 
						                   39.6f, 19.8f),
						          "+" + (GameStatus.resourceCollected[i,j,0]+GameStatus.resourceCollected[i,j,1]),
						          fontstyleEnergyOfCell);
					}else if(GameStatus.resourceCollected[i,j,0]+GameStatus.resourceCollected[i,j,1]<0){
						//第二种情况：没资源。黑字方便一点。写法有变
						int realDigit = Mathf.FloorToInt(Mathf.Log10(-(GameStatus.resourceCollected[i,j,0]+GameStatus.resourceCollected[i,j,1])));
						// The base offset 123.75 loses 4 pixels per extra digit: -250 gives
						// realDigit 2, so the offset becomes 115.75.
						GUI.Label(new Rect(((j-2)*96+270-40+18)*0.55f+
						                   123.75f-(4)*realDigit, 
						                   ((i-4.5f)*96+48+480+36)*0.55f+216 + cellEnergyTextFixY, 
						                   39.6f, 19.8f),
						          (GameStatus.resourceCollected[i,j,0]+GameStatus.resourceCollected[i,j,1]).ToString(),
						          fontstyleEnergyOfRob);
						
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Every line adds cellEnergyTextFixY so the summary moves with the per-cell numbers; the
	/// totals and money are read from playerStatus, not recomputed here.
	/// </summary>
	private void displayTodayEnergy(){
		GUI.Label(new Rect(120, 240 + cellEnergyTextFixY, 200, 20), "第"+GameStatus.currentDay+"天总获取资源", 
		          fontstyleSummary);
		
		GUI.Label(new Rect(20, 300 + cellEnergyTextFixY, 200, 20), "     太阳 = "+GameStatus.playerStatus.resourceTodayNum[0]
		          +"    水 = "+GameStatus.playerStatus.resourceTodayNum[1], fontstyleSummary);
		
		GUI.Label(new Rect(20, 360 + cellEnergyTextFixY, 200, 20), "     总和 = "+GameStatus.playerStatus.TotalTodaySingle+
		          " X " + GameStatus.playerStatus.TreeMultiple +" = " + GameStatus.playerStatus.TotalTodayMultiple, fontstyleSummary);
		
		GUI.Label(new Rect(20, 420 + cellEnergyTextFixY, 200, 20), "  + 昨日 = " + GameStatus.playerStatus.YesterdayMoney, fontstyleSummary);
		
		GUI.Label(new Rect(20, 450 + cellEnergyTextFixY, 200, 20), 
		          "-----------------------------------------------------------",
		          fontstyleSummary);
		
		GUI.Label(new Rect(20, 480 + cellEnergyTextFixY, 200, 20), "     累积 = " + GameStatus.playerStatus.money, fontstyleSummary);
	}
	
	
	/// <summary>
	/// The weather message stays at a fixed y, unlike the two event screens below that move up with
	/// the line count.
	/// </summary>
	private void displayWeatherBonus(){
		GUI.Label(new Rect(20, 380, 200, 20), GameStatus.eventStr, fontstyleSummary2);
	}
	
	private void displayEnemyActions(){
		// Multi-line text grows upward: each line past the first moves the label 13 pixels higher,
		// so 5 lines start at 480-13*4 = 428.
		GUI.Label(new Rect(20, 480 - 13*(GameStatus.eventLines-1), 200, 20), GameStatus.eventStr, fontstyleSummary2);
	}
	
	private void displayIntrusionEvents(){
		GUI.Label(new Rect(20, 480 - 13*(GameStatus.eventLines-1), 200, 20), GameStatus.eventStr, fontstyleSummary2);
	}
	
	private void displayTopBar(){
		// Size is round(144/max(4, log10 money)): 36 up to 10000, 29 at 100000 and 24 at a
		// million. Money of 0 also gives 36, since Max picks 4 over the negative infinity from
		// Log10.
		fontstyleMoney.fontSize = Mathf.RoundToInt(36*4 / Mathf.Max(4, Mathf.Log10(GameStatus.playerStatus.money)));
		
		//天
		GUI.Label(new Rect(100, 20,0,0),"明日", fontstyleTopBarText);
		
		//天气
		try{
			// The icon is read at currentWeather-1; an out-of-range weather is caught and only
			// logged, so the rest of the bar still draws.
			GUI.DrawTexture(new Rect(180, 15,48,48),
			                weatherList[GameStatus.currentWeather-1]);
		}catch{
			Debug.Log(GameStatus.currentWeather);
		}
		
		//钱
		if(GameStatus.playerStatus.money>0){
			// Subtracting half the size centres the number on y=38 at any size: size 24 gives
			// y=26.
			GUI.Label(new Rect(400, 38-fontstyleMoney.fontSize*0.5f,0,0),GameStatus.playerStatus.money.ToString(), fontstyleMoney);
		}else{
			// Money of 0 also falls here and shows "< 0" in the fixed-size bar style.
			GUI.Label(new Rect(400, 20,0,0),"< 0", fontstyleTopBarText);
		}
		
		//大树等级
		if(GameStatus.playerStatus.TreeLevel <= 99){
			// Width is current experience over the requirement, times the screen width: 300 of
			// 1200 fills a quarter. Skipped from level 100, where no requirement is asked for.
			GUI.DrawTexture(new Rect(0,0,(float)GameStatus.playerStatus.CurrentTreeLevelExp/GameStatus.playerStatus.expNeededToLevelUp(GameStatus.playerStatus.TreeLevel)*TMConst.stdWidth,10),treeExpBar);
		}
	}
	
	/// <summary>
	/// The night board cards show only while GameStatus.isPushDownInNight is set.
	/// </summary>
	private void displayEnemyBriefOnNight(){
		if(GameStatus.isPushDownInNight){
			displayEnemyBriefOnBoard(1);
		}
	}
	
	/// <summary>
	/// Draws a stat card over every enemy on the board. Type 1 uses shimmering dark text, a
	/// tree-experience header, experience per enemy and worded warnings; type 2 uses grey text, the
	/// raw next-divide and next-skill sums, the level and the attack order number.
	/// </summary>
	private void displayEnemyBriefOnBoard(int briefType){
		if(briefType == 1){
			fontstyleEnergyOfRob.normal.textColor = new Color(0.1f+Mathf.Cos(Time.time*32+1.56f)*0.1f, 
			                                                  0.1f+Mathf.Cos(Time.time*32+2.34f)*0.1f, 
			                                                  0.1f+Mathf.Cos(Time.time*32)*0.1f, 0.8f);
			
		}else if(briefType == 2){
			fontstyleEnergyOfRob.normal.textColor = new Color(0.5f, 0.5f, 0.5f);
		}
		
		// Width estimate for the header: digits of the requirement plus 7, moving the label 10
		// pixels left per unit from x=270; a 4-digit requirement gives 11 and x=160.
		int auxiliaryDigit = Mathf.FloorToInt(Mathf.Log10(GameStatus.playerStatus.expNeededToLevelUp(GameStatus.playerStatus.TreeLevel)))+1 + 7;
		switch(briefType){
		case 1:
			GUI.Label(new Rect(270-auxiliaryDigit*10,0,0,0),
			          "（大树经验：" +
			          GameStatus.playerStatus.CurrentTreeLevelExp
			          +"/"+GameStatus.playerStatus.expNeededToLevelUp(GameStatus.playerStatus.TreeLevel) + ")",
			          fontstyleEnergyOfRob);
			break;
		case 2:
			
			break;
		default:
			break;
		}

		
		for(int i=1;i<=GameStatus.blockList.Count;i++){
			// Enemies are the block types ordered after purify in BlockInfo.blockType.
			if(GameStatus.blockList[i-1].Type>BlockInfo.blockType.purify){
				string signAS = string.Empty;//分裂是否临界
				string signTK = string.Empty;//技能是否临界
				
				// CenterPosition is rounded to a cell: column beginX puts the card at
				// x=30+(beginX-1)*96 and row beginY at y=beginY*96, so column 3, row 2 gives (222,
				// 192).
				int beginX = Mathf.RoundToInt(GameStatus.blockList[i-1].CenterPosition.x);
				int beginY = Mathf.RoundToInt(GameStatus.blockList[i-1].CenterPosition.y);
				GUI.DrawTexture(new Rect(30+(beginX-1)*96, 0+beginY*96,96,96),
				                cellBackTex);
				// The HP strip is HP/Hpmax of 96 pixels wide: 30 of 120 HP gives 24 pixels.
				GUI.DrawTexture(new Rect(30+(beginX-1)*96, 0+beginY*96,GameStatus.blockList[i-1].HP*96f/GameStatus.blockList[i-1].Hpmax,3),
				                enemyHpBar);

				if(briefType == 1){
					//signAS
					if(GameStatus.blockList[i-1].DivideSpd + GameStatus.blockList[i-1].CurrentDivideBar>=100){
						signAS = "将分裂";
					}
					
					//singTK
					if(GameStatus.blockList[i-1].SkillSpd + GameStatus.blockList[i-1].CurrentSkillBar>=100){
						signTK = "将释放技能";
					}
				}else if(briefType == 2){
					signAS = "N.D:" 
						+ (GameStatus.blockList[i-1].DivideSpd+GameStatus.blockList[i-1].CurrentDivideBar)
							+ "/100";
					signTK = "N.S:"
							+ (GameStatus.blockList[i-1].SkillSpd+GameStatus.blockList[i-1].CurrentSkillBar)
								+ "/100";
				}
				GUI.Label(new Rect(30+(beginX-1)*96,0+beginY*96+3,96,96),
				          "HP="+GameStatus.blockList[i-1].HP,fontstyleEnergyOfRob);

				GUI.Label(new Rect(30+(beginX-1)*96,0+beginY*96+20,96,96),
				          "HP%=" + (GameStatus.blockList[i-1].HP*100/GameStatus.blockList[i-1].Hpmax).ToString(),fontstyleEnergyOfRob);
				
				if(briefType == 1){
					GUI.Label(new Rect(30+(beginX-1)*96,0+beginY*96+37,96,96),
					          "EXP="+GameStatus.blockList[i-1].ContainExp,fontstyleEnergyOfRob);
				}else if(briefType == 2){
					GUI.Label(new Rect(30+(beginX-1)*96,0+beginY*96+37,96,96),
					          "LV=" + GameStatus.blockList[i-1].Level,fontstyleEnergyOfRob);
				}

				GUI.Label(new Rect(30+(beginX-1)*96,0+beginY*96+57,96,96),signAS,fontstyleEnergyOfRob);

				GUI.Label(new Rect(30+(beginX-1)*96,0+beginY*96+77,96,96),signTK,fontstyleEnergyOfRob);

				// Order numbers above 0 are drawn large over the card, in the dark style for
				// enemies not yet attacked and the light style for those already hit.
				if(briefType == 2 && GameStatus.blockList[i-1].OrderValue>0){
					if(GameStatus.blockList[i-1].HasBeenAttacked){
						GUI.Label(new Rect(30+(beginX-1)*96,0+beginY*96,96,96),
						          GameStatus.blockList[i-1].OrderValue.ToString(),fontStyleOrder2);
					}else{
						GUI.Label(new Rect(30+(beginX-1)*96,0+beginY*96,96,96),
						          GameStatus.blockList[i-1].OrderValue.ToString(),fontStyleOrder1);
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Shown only on the four night states. Replays show progress, endless stages show elapsed time
	/// with the second formatting flag false, and stages numbered below levelProgress show elapsed
	/// time; other stages show nothing.
	/// </summary>
	private void showCurrentThinkTime(){
		if(GameStatus.currentSceneState == GameStatus.sceneState.night ||
		   GameStatus.currentSceneState == GameStatus.sceneState.nightChoosing ||
		   GameStatus.currentSceneState == GameStatus.sceneState.checkEnemy ||
		   GameStatus.currentSceneState == GameStatus.sceneState.toAttackEnemy
		   ){
			if(GameStatus.isInRecordPlayingMode){
				GUI.Label(new Rect(192,64,96,96), "录像进度："+GameStatus.turnFloatToTime(GameStatus.currentThinkTime,true), fontStyleThinkTime);
			}else if(MapBank.myMap.stageList[GameStatus.currentStage-1].isEndlessMode){
				GUI.Label(new Rect(192,64,96,96), "累积耗时："+GameStatus.turnFloatToTime(GameStatus.currentThinkTime,false), fontStyleThinkTime);
			}else if(GameStatus.currentStage<GameStatus.slotStatus.levelProgress){
				//已过目的关卡（可能是回放）
				GUI.Label(new Rect(192,64,96,96), "累积耗时："+GameStatus.turnFloatToTime(GameStatus.currentThinkTime,true), fontStyleThinkTime);
			}			
		}
	}
	
	/// <summary>
	/// typeId picks the title and description, while the portrait, stats and buttons come from
	/// blockList[currentChoiceBlockId-1]; the fixed rects below keep every stat on its own 40-pixel
	/// row.
	/// </summary>
	private void showCurrentEnemyInfo(int typeId){
		//标题
		Rect titleRect = new Rect(150, 300, 200, 36);
		//怪物血量
		Rect infoLevelRect = new Rect(370, 300, 200, 36);
		Rect infoHpMaxRect = new Rect(230, 360, 200, 28);
		//技能数字
		Rect infoASRect = new Rect(230, 400, 200, 28);
		Rect infoADRect = new Rect(230, 440, 200, 28);
		Rect infoASorDTRect = new Rect(220, 435, 200, 28);
		Rect infoTKRect = new Rect(230, 480, 200, 28);
		Rect infoTDRect = new Rect(230, 520, 200, 28);
		Rect infoTYorTDTRect = new Rect(220, 515, 200, 28);
		//打印出的攻击技能描述（ifelse判断的内容）
		Rect infoWhichTKRect = new Rect(85, 560, 200, 28);
		
		// A typeId outside the eight types listed draws no title.
		switch((BlockInfo.blockType)typeId){
		case BlockInfo.blockType.wind:
			GUI.Label(titleRect, "风病怪 · 等级", fontstyleTitle);
			break;
		case BlockInfo.blockType.earth:
			GUI.Label(titleRect, "土病怪 · 等级", fontstyleTitle);
			break;
		case BlockInfo.blockType.rock:
			GUI.Label(titleRect, "石病怪 · 等级", fontstyleTitle);
			break;
		case BlockInfo.blockType.fire:
			GUI.Label(titleRect, "火病怪 · 等级", fontstyleTitle);
			break;
		case BlockInfo.blockType.water:
			GUI.Label(titleRect, "水病怪 · 等级", fontstyleTitle);
			break;
		case BlockInfo.blockType.holy:
			GUI.Label(titleRect, "圣病怪 · 等级", fontstyleTitle);
			break;
		case BlockInfo.blockType.dark:
			GUI.Label(titleRect, "暗病怪 · 等级", fontstyleTitle);
			break;
		case BlockInfo.blockType.friend:
			GUI.Label(titleRect, "益生怪 · 等级", fontstyleTitle);
			break;
		}
		
		//怪物小图案
		GUI.DrawTexture(new Rect(96, 360, 96, 96), 
		                enemyList[(int)GameStatus.blockList[GameStatus.currentChoiceBlockId-1].Type-6]);
		
		//减速信息
		if(GameStatus.blockList[GameStatus.currentChoiceBlockId-1].IsInSnow){
			// Snow takes the first debuff row and pushes slow to the second; without snow, slow
			// moves up to the first.
			GUI.Label(new Rect(80, 460, 400, 26), "DEBUFF:雪天", fontstyleDebuff);
			if(GameStatus.blockList[GameStatus.currentChoiceBlockId-1].SlowedLevel>0){
				GUI.Label(new Rect(80, 500, 400, 26), "DEBUFF:减速", fontstyleDebuff);
			}
		}else{
			if(GameStatus.blockList[GameStatus.currentChoiceBlockId-1].SlowedLevel>0){
				GUI.Label(new Rect(80, 460, 400, 26), "DEBUFF:减速", fontstyleDebuff);
			}
		}
		
		//是否BOSS
		if(GameStatus.blockList[GameStatus.currentChoiceBlockId-1].IsBoss){
			fontstyleInfoShining.normal.textColor = new Color(0.1f+Mathf.Cos(Time.time*8)*0.5f,
			                                                  0.1f+Mathf.Cos(Time.time*12)*0.5f,
			                                                  0.1f+Mathf.Cos(Time.time*16)*0.5f, 0.8f);
			GUI.Label(new Rect(210, 250, 200, 36), "(BOSS)", fontstyleInfoShining);
		}
		
		//敌人等级
		GUI.Label(infoLevelRect, 
		          GameStatus.blockList[GameStatus.currentChoiceBlockId-1].Level.ToString(), fontstyleTitle);

		//敌人HP
		GUI.Label(infoHpMaxRect, "生命值：", fontstyleInfo);

		// Size is round(252/max(9, floor(log10 Hpmax)+floor(log10 HP)+3)): 28 while that sum is at
		// most 9, and 5000/10000 gives 3+4+3=10, so 25.
		fontstyleHp.fontSize = Mathf.RoundToInt(36*7f/Mathf.Max(9, Mathf.FloorToInt(Mathf.Log10(GameStatus.blockList[GameStatus.currentChoiceBlockId-1].Hpmax)) +
		                                        Mathf.FloorToInt(Mathf.Log10(GameStatus.blockList[GameStatus.currentChoiceBlockId-1].HP)) + 3));

		// Subtracting half the size centres the HP text on y=374 as its size changes.
		GUI.Label(new Rect(342, 374-fontstyleHp.fontSize*0.5f, 200, 28), 
		          GameStatus.blockList[GameStatus.currentChoiceBlockId-1].HP
		          + "/" +
		          GameStatus.blockList[GameStatus.currentChoiceBlockId-1].Hpmax
		          ,
		          fontstyleHp);
		//分裂速度进度
		//1.被停止分裂了的
		if(GameStatus.blockList[GameStatus.currentChoiceBlockId-1].DivideSpd==0){
			// Divide speed 0 shows as stopped and 100 as every turn, with progress shown only
			// above 0; other speeds show speed and progress, plus a flashing ! when they add up to
			// 100 or more.
			GUI.Label(infoASRect, "（分裂被停止）", fontstyleInfo);
		}else if(GameStatus.blockList[GameStatus.currentChoiceBlockId-1].DivideSpd==100){
			//打印进度条
			GUI.Label(infoASRect, "（每回合都分裂）", fontstyleInfo);
			
			if(GameStatus.blockList[GameStatus.currentChoiceBlockId-1].CurrentDivideBar>0){
				GUI.Label(infoADRect, "分裂进度：" 
				          + GameStatus.blockList[GameStatus.currentChoiceBlockId-1].CurrentDivideBar +
				          "/100", 
				          fontstyleInfo);
			}
		}else{
			//2.正常的
			//打印速度
			GUI.Label(infoASRect, "分裂速度："
			          + GameStatus.blockList[GameStatus.currentChoiceBlockId-1].DivideSpd,
			          fontstyleInfo);
			
			//打印即将越过临界值
			if(GameStatus.blockList[GameStatus.currentChoiceBlockId-1].DivideSpd +
			   GameStatus.blockList[GameStatus.currentChoiceBlockId-1].CurrentDivideBar >= 100){
				fontstyleInfoShining.normal.textColor = new Color(0.1f+Mathf.Cos(Time.time*8)*0.5f,
				                                                  0.1f+Mathf.Cos(Time.time*12)*0.5f,
				                                                  0.1f+Mathf.Cos(Time.time*16)*0.5f, 0.8f);
				GUI.Label(infoASorDTRect, "!", fontstyleInfoShining);
			}
			//打印进度条
			GUI.Label(infoADRect, "分裂进度：" 
			          + GameStatus.blockList[GameStatus.currentChoiceBlockId-1].CurrentDivideBar +
			          "/100", 
			          fontstyleInfo);
		}
		
		//释放速度进度
		if(GameStatus.blockList[GameStatus.currentChoiceBlockId-1].SkillSpd==0){
			// With skill speed 0, earth, holy, dark and friend read as stopped, as these types
			// have an active skill; the rest read as having none.
			if(GameStatus.blockList[GameStatus.currentChoiceBlockId-1].Type == BlockInfo.blockType.earth ||
			   GameStatus.blockList[GameStatus.currentChoiceBlockId-1].Type == BlockInfo.blockType.holy ||
			   GameStatus.blockList[GameStatus.currentChoiceBlockId-1].Type == BlockInfo.blockType.dark ||
			   GameStatus.blockList[GameStatus.currentChoiceBlockId-1].Type == BlockInfo.blockType.friend){
				GUI.Label(infoTKRect, "（技能被停止）", fontstyleInfo);
			}else{
				GUI.Label(infoTKRect, "（无主动技能）", fontstyleInfo);
			}
		}else if(GameStatus.blockList[GameStatus.currentChoiceBlockId-1].SkillSpd==100){
			// Friend blocks use the skill bar as mutation progress, so their labels swap skill for
			// mutation; the thresholds are the same.
			if(typeId == (int)BlockInfo.blockType.friend){
				GUI.Label(infoTKRect, "（每回合都变异）", fontstyleInfo);
				
				if(GameStatus.blockList[GameStatus.currentChoiceBlockId-1].CurrentSkillBar>0){
					GUI.Label(infoTDRect, "变异进度：" 
					          + GameStatus.blockList[GameStatus.currentChoiceBlockId-1].CurrentSkillBar +
					          "/100", 
					          fontstyleInfo);
				}
				
			}else{
				GUI.Label(infoTKRect, "（每回合都释放）", fontstyleInfo);
				
				if(GameStatus.blockList[GameStatus.currentChoiceBlockId-1].CurrentSkillBar>0){
					GUI.Label(infoTDRect, "技能进度：" 
					          + GameStatus.blockList[GameStatus.currentChoiceBlockId-1].CurrentSkillBar +
					          "/100", 
					          fontstyleInfo);
				}
				
			}
		}else{
			if(typeId == (int)BlockInfo.blockType.friend){
				GUI.Label(infoTKRect, "变异速度："
				          + GameStatus.blockList[GameStatus.currentChoiceBlockId-1].SkillSpd, fontstyleInfo);
				//技能进度
				GUI.Label(infoTDRect, "变异进度："
				          + GameStatus.blockList[GameStatus.currentChoiceBlockId-1].CurrentSkillBar +
				          "/100", fontstyleInfo);
				//即将越过临界值
				if(GameStatus.blockList[GameStatus.currentChoiceBlockId-1].SkillSpd + GameStatus.blockList[GameStatus.currentChoiceBlockId-1].CurrentSkillBar >= 100){
					fontstyleInfoShining.normal.textColor = new Color(0.1f+Mathf.Cos(Time.time*8)*0.5f,
					                                                  0.1f+Mathf.Cos(Time.time*12)*0.5f,
					                                                  0.1f+Mathf.Cos(Time.time*16)*0.5f, 0.8f);
					GUI.Label(infoTYorTDTRect, "!", fontstyleInfoShining);
				}
				
			}else{
				GUI.Label(infoTKRect, "技能速度："
				          + GameStatus.blockList[GameStatus.currentChoiceBlockId-1].SkillSpd, fontstyleInfo);
				//技能进度
				GUI.Label(infoTDRect, "技能进度："
				          + GameStatus.blockList[GameStatus.currentChoiceBlockId-1].CurrentSkillBar +
				          "/100", fontstyleInfo);
				//即将越过临界值
				if(GameStatus.blockList[GameStatus.currentChoiceBlockId-1].SkillSpd + GameStatus.blockList[GameStatus.currentChoiceBlockId-1].CurrentSkillBar >= 100){
					fontstyleInfoShining.normal.textColor = new Color(0.1f+Mathf.Cos(Time.time*8)*0.5f,
					                                                  0.1f+Mathf.Cos(Time.time*12)*0.5f,
					                                                  0.1f+Mathf.Cos(Time.time*16)*0.5f, 0.8f);
					GUI.Label(infoTYorTDTRect, "!", fontstyleInfoShining);
				}
				
			}
		}
		
		//类型信息
		switch((BlockInfo.blockType)typeId){
		case BlockInfo.blockType.wind:
			GUI.Label(infoWhichTKRect, 
			          "风病怪没有主动技能，但是分裂" +
			          "\n速度极快。",
			          fontstyleInfo2);
			break;
		case BlockInfo.blockType.earth:
			GUI.Label(infoWhichTKRect, 
			          "土病怪的主动技能是自我恢复，" +
			          "\n技能积攒速度极快，每次皆可" +
			          "\n回复20%最大生命值。",
			          fontstyleInfo2);
			break;
		case BlockInfo.blockType.rock:
			GUI.Label(infoWhichTKRect, 
			          "石病怪能够阻挡能源。能量到了" +
			          "\n它这一格就消失。是个非常烦人" +
			          "\n的家伙。",
			          fontstyleInfo2);
			break;
		case BlockInfo.blockType.fire:
			GUI.Label(infoWhichTKRect, 
			          "火病怪能够掠夺我方的光能，以" +
			          "\n经过它的光能乘掠夺倍数得到。" +
			          "\n当前等级掠夺倍数为" + GameStatus.blockList[GameStatus.currentChoiceBlockId-1].RobMultiple,
			          fontstyleInfo2);
			break;
		case BlockInfo.blockType.water:
			GUI.Label(infoWhichTKRect, 
			          "水病怪能够掠夺我方的水能。以" +
			          "\n经过它的水能乘掠夺倍数得到。" +
			          "\n当前等级掠夺倍数为" + GameStatus.blockList[GameStatus.currentChoiceBlockId-1].RobMultiple,
			          fontstyleInfo2);
			break;
		case BlockInfo.blockType.holy:
			GUI.Label(infoWhichTKRect, 
			          "圣病怪的主动技能是圣光，能给" +
			          "\n敌方全体回复10%的最大生命值。" +
			          "\n成群结队时几乎无敌。",
			          fontstyleInfo2);
			break;
		case BlockInfo.blockType.dark:
			GUI.Label(infoWhichTKRect, 
			          "暗病怪的主动技能是绝症，能够" +
			          "\n将全场除暗病怪外的所有单位石" +
			          "\n化。并拉高低级怪等级。",
			          fontstyleInfo2);
			break;
		case BlockInfo.blockType.friend:
			GUI.Label(infoWhichTKRect, 
			          "益生怪能够把经过的能源转化为" +
			          "\n我方资源，是我方的好朋友。" +
			          "\n然而时间久了会变异成其它怪。",
			          fontstyleInfo2);
			break;
		}
		
		//攻击按钮
		if(GameStatus.blockList[GameStatus.currentChoiceBlockId-1].HasBeenAttacked){
			// An attacked enemy shows the greyed label where the attack button would be.
			GUI.Label(new Rect(205, 752, 200, 28), "[已攻击]", fontstyleDisable);
		}else{
			GUI.Label(new Rect(230, 752, 200, 28), "攻击", fontstyleTitle);
		}
		
		//打开数值图鉴按钮
		if(GameStatus.currentStage >= 5){
			GUI.Label(new Rect(40, 763, 200, 28), "敌人列表", fontstyleInfo2);
			GUI.Label(new Rect(400, 763, 200, 28), "数值图鉴", fontstyleInfo2);
		}
	}
	
	/// <summary>
	/// Lists the five player skills for the chosen enemy in 96-pixel rows from y=300. Level 0 means
	/// no matching cell and shows a notice; skill 5 also refuses friend blocks and any enemy
	/// canBePurify rejects at the current level.
	/// </summary>
	private void showPlayerSkillInfo(){
		//标题
		GUI.Label(new Rect(200, 150, 180, 36), "技能选择", fontstyleTitle);
		//敌人HP显示
		GUI.Label(new Rect(64, 195, 300, 26), "敌人当前生命：" + 
		          GameStatus.blockList[GameStatus.currentChoiceBlockId-1].HP + "/" + 
		          GameStatus.blockList[GameStatus.currentChoiceBlockId-1].Hpmax, fontstyleInfo2);
		// Stages before 8 show the two-gesture hint; from stage 8 the two-finger ordered attack is
		// added.
		if(GameStatus.currentStage<8){
			GUI.Label(new Rect(64, 223, 180, 26), "单击为攻击当前选中敌人；\n按住不放则为群攻", 
			          fontstyleInfo2);
		}else{
			GUI.Label(new Rect(64, 223, 180, 26), "单击=单攻；长按=群攻" +
			          "\n双指同时触屏=按指定次序攻击", 
			          fontstyleInfo2);
		}
		
		//5个技能的情况
		for(int i=1;i<=5;i++){
			if(GameStatus.playerStatus.skillLevel[i-1]>0){//生成这个技能
				//但如果是友化技能，需要判断目标是否能被净化（是否益生怪——连续做两个空格-是就不能被净化）
				if(i==5 && GameStatus.blockList[GameStatus.currentChoiceBlockId-1].Type == BlockInfo.blockType.friend){
					// The friend check comes first, so a friend block shows this line even if
					// canBePurify would accept it.
					GUI.Label(new Rect(96, 300+(i-1)*96, 300, 26), "(益生怪无法被继续友化)", fontstyleInfo2);
				}else if(i==5 && !GameStatus.blockList[GameStatus.currentChoiceBlockId-1].canBePurify(GameStatus.playerStatus.skillLevel[4])){
					GUI.Label(new Rect(96, 300+(i-1)*96, 300, 26), "(敌人剩余血量较高，无法\n施展友化)",
					          fontstyleInfo2);
				}else{
					//技能名字和花费
					GUI.Label(new Rect(80, 300+(i-1)*96, 300, 26), GameStatus.playerSkillName[i-1] + 
					          "Lv." + GameStatus.playerStatus.skillLevel[i-1], fontstyleInfo2);
					// Name, level and cost always show; when money is below the cost the
					// description turns into a notice, except for skill 2, which is always
					// described.
					GUI.Label(new Rect(270, 300+(i-1)*96, 300, 26), "消耗：" + 
					          GameStatus.getPlayerSkillCost(i,GameStatus.playerStatus.skillLevel[i-1]), fontstyleInfo2);
					//如果花费的部分不够，不能放技能（第二个技能不需要如此判断）
					if(GameStatus.playerStatus.money >= GameStatus.getPlayerSkillCost(i,GameStatus.playerStatus.skillLevel[i-1])||
					   i==2){
						//技能描述
						GUI.Label(new Rect(96, 300+(i-1)*96+40, 300, 26), GameStatus.getPlayerSkillDesc(i,GameStatus.playerStatus.skillLevel[i-1]), fontstyleInfo3);
					}else{
						GUI.Label(new Rect(96, 300+(i-1)*96+40, 300, 26), "(当前资源不够，不可释放技能)", fontstyleInfo3);
					}
				}
			}else{//没生成这个技能
				//没生成的技能统统显示：
				GUI.Label(new Rect(96, 300+(i-1)*96, 300, 26), "(当前没有" + i + "号生命格，无法\n施展对应技能)", 
				          fontstyleInfo2);
				
			}
		}
	}
	
	/// <summary>
	/// Scrolls each text bullet left by its speed in pixels per second, moving once per frame, and
	/// removes it once its right edge passes x=0.
	/// </summary>
	private void displayTextBullet(){
		// OnGUI repeats within a frame; only the first pass of a frame sees a new frameCount and
		// moves the bullets.
		bool isNewFrame = bulletFrame != Time.frameCount;
		bulletFrame = Time.frameCount;
		if(GameStatus.textBulletList.Count>0){
			// On the game-over screen bullets are near-white at 0.9 alpha; elsewhere each channel
			// swings between -0.1 and 0.1 around black at 0.6 alpha.
			if(GameStatus.currentSceneState == GameStatus.sceneState.gameover){
				fontstyleTextBullet.normal.textColor = new Color(0.9f+Mathf.Cos(Time.time*32+1.56f)*0.1f, 
				                                                 0.9f+Mathf.Cos(Time.time*32+2.34f)*0.1f, 
				                                                 0.9f+Mathf.Cos(Time.time*32)*0.1f, 0.9f);
			}else{
				fontstyleTextBullet.normal.textColor = new Color(Mathf.Cos(Time.time*32+1.56f)*0.1f, 
				                                                 Mathf.Cos(Time.time*32+2.34f)*0.1f, 
				                                                 Mathf.Cos(Time.time*32)*0.1f, 0.6f);
			}
			// Walked from the end so RemoveAt does not shift entries still to be visited.
			for(int i=GameStatus.textBulletList.Count;i>=1;i--){
				if(GameStatus.textBulletList[i-1].position.x+GameStatus.textBulletList[i-1].position.width < 0){
					GameStatus.textBulletList.RemoveAt(i-1);
				}else{
					// position.x is changed on the list element itself, which compiles only
					// because the elements are reference objects, so the move persists into the
					// next frame.
					if(isNewFrame)
						GameStatus.textBulletList[i-1].position.x -= GameStatus.textBulletList[i-1].speed*Time.deltaTime;
					GUI.Label(GameStatus.textBulletList[i-1].position, GameStatus.textBulletList[i-1].text, 
					          fontstyleTextBullet);
				}
			}
		}
	}
	
	/// <summary>
	/// Draws the title and body for currentDictId 1..16, then the pictures and simulators for that
	/// page. Every simulator writes GameStatus.hSliderScale, one value shared by all pages, so the
	/// level picked on one page carries over to the next.
	/// </summary>
	private void showDictionaryText(){
		// The title is centred by 18 pixels per character about x=270: a 4-character title starts
		// at 270-72 = 198.
		GUI.Label(new Rect(270-18*dictionaryTitleStr[GameStatus.currentDictId-1].Length, 40, 0,
		                   0), dictionaryTitleStr[GameStatus.currentDictId-1],
		          fontstyleTitle);

		GUI.Label(dictionaryTextRect1[GameStatus.currentDictId-1], 
		          dictionaryText1[GameStatus.currentDictId-1],
		          fontstyleInfo);
		
		
		switch(GameStatus.currentDictId){
		case 1:
			
			break;
		case 2:
			
			break;
		case 3:	//天气百科
			
			// Six icons lined up with the six headings of the weather body; each gets the olive
			// backing first and the picture on top.
			Rect WeatherTexRect1 = new Rect(30, 110, 56, 56);
			Rect WeatherTexRect2 = new Rect(30, 174, 56, 56);
			Rect WeatherTexRect3 = new Rect(30, 238, 56, 56);
			Rect WeatherTexRect4 = new Rect(30, 303, 56, 56);
			Rect WeatherTexRect5 = new Rect(30, 494, 56, 56);
			Rect WeatherTexRect6 = new Rect(30, 685, 56, 56);
			
			GUI.DrawTexture(WeatherTexRect1, weatherBack);
			GUI.DrawTexture(WeatherTexRect2, weatherBack);
			GUI.DrawTexture(WeatherTexRect3, weatherBack);
			GUI.DrawTexture(WeatherTexRect4, weatherBack);
			GUI.DrawTexture(WeatherTexRect5, weatherBack);
			GUI.DrawTexture(WeatherTexRect6, weatherBack);
			
			GUI.DrawTexture(WeatherTexRect1, dictionaryPicList[4]);
			GUI.DrawTexture(WeatherTexRect2, dictionaryPicList[5]);
			GUI.DrawTexture(WeatherTexRect3, dictionaryPicList[6]);
			GUI.DrawTexture(WeatherTexRect4, dictionaryPicList[7]);
			GUI.DrawTexture(WeatherTexRect5, dictionaryPicList[8]);
			GUI.DrawTexture(WeatherTexRect6, dictionaryPicList[9]);
			break;

		case 4:	//资源树升级速度
			// The level slider runs 1..99 and is rounded; level L reads index L-1 of
			// treeMultipleTable and expNeededToLevelUpTable, so both tables need at least 99
			// entries.
			GameStatus.hSliderScale = GUI.HorizontalSlider(new Rect(220, 626, 250, 50), GameStatus.hSliderScale,1f,99f);
			GUI.Label(new Rect(130, 620, 0,0),Mathf.RoundToInt(GameStatus.hSliderScale).ToString(), fontstyleInfo);
			GUI.Label(new Rect(180, 683, 0,0),PlayerStatus.treeMultipleTable[Mathf.RoundToInt(GameStatus.hSliderScale)-1].ToString(), fontstyleInfo);
			GUI.Label(new Rect(240, 716, 0,0),PlayerStatus.expNeededToLevelUpTable[Mathf.RoundToInt(GameStatus.hSliderScale)-1].ToString(), fontstyleInfo);
			break;

		case 5:	//释放技能模拟
			//为这页做一个滑块
			GameStatus.hSliderScale = GUI.HorizontalSlider(new Rect(250, 160, 250, 50), GameStatus.hSliderScale,1f,99f);
			// Values on this page are derived from the rounded slider level and the tree multiple
			// table, and are not stored.
			GUI.Label(new Rect(160, 150, 0,0),Mathf.RoundToInt(GameStatus.hSliderScale).ToString(), fontstyleInfo);
			
			// Level i damage is round(20*i*multiple) and cost round(1.5^(i-1)*10*multiple): at
			// multiple 1, level 4 deals 80 and costs 33.75, shown as 34.
			for(int i=1;i<=10;i++){
				//伤害
				GUI.Label(new Rect(260, 214+(i-1)*64, 0,0), 
				          Mathf.RoundToInt(20*i*PlayerStatus.treeMultipleTable[Mathf.RoundToInt(GameStatus.hSliderScale)-1]).ToString(), fontstyleInfo);
				//消耗
				GUI.Label(new Rect(200, 246+(i-1)*64, 0,0), 
				          Mathf.RoundToInt(Mathf.Pow(1.5f, i-1)*10*PlayerStatus.treeMultipleTable[Mathf.RoundToInt(GameStatus.hSliderScale)-1]).ToString(), fontstyleInfo);
			}
			break;

		case 6:	//吸能技能模拟
			//为这页做一个滑块
			GameStatus.hSliderScale = GUI.HorizontalSlider(new Rect(250, 160, 250, 50), GameStatus.hSliderScale,1f,99f);
			GUI.Label(new Rect(160, 150, 0,0),Mathf.RoundToInt(GameStatus.hSliderScale).ToString(), fontstyleInfo);

			// The amount drawn is round(4*i*multiple): 40 at level 10 with multiple 1. The cost
			// line stays as the body's free text.
			for(int i=1;i<=10;i++){
				//数值
				GUI.Label(new Rect(260, 214+(i-1)*64, 0,0), 
				          Mathf.RoundToInt(4*i*PlayerStatus.treeMultipleTable[Mathf.RoundToInt(GameStatus.hSliderScale)-1]).ToString(), fontstyleInfo);
				//消耗是免费的
			}
			break;
		
		case 7:	//减速技能模拟
			//为这页做一个滑块
			GameStatus.hSliderScale = GUI.HorizontalSlider(new Rect(250, 180, 250, 50), GameStatus.hSliderScale,1f,99f);
			GUI.Label(new Rect(160, 170, 0,0),Mathf.RoundToInt(GameStatus.hSliderScale).ToString(), fontstyleInfo);

			// Cost is round(2*2^i*multiple): 4, 8, 16, 32 and 64 for levels 1 to 5 at multiple 1.
			for(int i=1;i<=5;i++){
				//消耗
				GUI.Label(new Rect(200, 266+(i-1)*64, 0,0), 
				          Mathf.RoundToInt(2*Mathf.Pow(2,i)*PlayerStatus.treeMultipleTable[Mathf.RoundToInt(GameStatus.hSliderScale)-1]).ToString(), fontstyleInfo);
			}
			break;
			
		case 8:	//绝境杀技能模拟
			//为这页做一个滑块
			GameStatus.hSliderScale = GUI.HorizontalSlider(new Rect(250, 210, 250, 50), GameStatus.hSliderScale,1f,16f);
			// The slider runs 1..16, where 16 stands for more than 15 empty cells and is computed
			// as 15.
			if(Mathf.RoundToInt(GameStatus.hSliderScale)>15){
				GUI.Label(new Rect(160, 200, 0,0),">15", fontstyleInfo);
			}else{
				GUI.Label(new Rect(160, 200, 0,0),Mathf.RoundToInt(GameStatus.hSliderScale).ToString(), fontstyleInfo);
			}
			
			for(int i=1;i<=5;i++){
				//百分比
				int perX = 36 + i - Mathf.Min(15,Mathf.RoundToInt(GameStatus.hSliderScale));//剩余格子小于
				// The percentage is 36 + level - min(15, empty cells): with 10 empty cells level 1
				// gives 27% and level 5 gives 31%; the same number is shown for damage and for
				// cost.
				GUI.Label(new Rect(365, 266+(i-1)*64, 0,0), 
				          perX + "%的伤害，", fontstyleInfo);
				
				GUI.Label(new Rect(445, 300+(i-1)*64, 0,0), 
				          perX + "%", fontstyleInfo);
			}
			break;

		case 9:	//友化技能介绍
			break;

		case 10:	//风病怪
			// Monster sliders reach 100, which shows question marks; below that, level L reads row
			// L-1 of hpMaxByLevelTable in the monster's own column and row L-1 of expByLevelTable.
			GUI.DrawTexture(new Rect(150, 160, 240, 240),//width长度
			                dictionaryPicList[15]);
			//为这页做一个滑块
			GameStatus.hSliderScale = GUI.HorizontalSlider(new Rect(250, 620, 250, 50), GameStatus.hSliderScale,1f,100f);
			if(Mathf.RoundToInt(GameStatus.hSliderScale)>99){
				GUI.Label(new Rect(160, 610, 0,0),">99", fontstyleInfo);
				
				GUI.Label(new Rect(215, 671, 0,0),"?????", fontstyleInfo);
				
				GUI.Label(new Rect(215, 735, 0,0),"???", fontstyleInfo);
			}else{
				GUI.Label(new Rect(160, 610, 0,0),Mathf.RoundToInt(GameStatus.hSliderScale).ToString(), fontstyleInfo);
				
				GUI.Label(new Rect(215, 671, 0,0),BlockInfo.hpMaxByLevelTable[Mathf.RoundToInt(GameStatus.hSliderScale)-1,5].ToString(), fontstyleInfo);
				
				GUI.Label(new Rect(215, 735, 0,0),BlockInfo.expByLevelTable[Mathf.RoundToInt(GameStatus.hSliderScale)-1].ToString(), fontstyleInfo);
			}
			break;
		case 11:	//土病怪
			GUI.DrawTexture(new Rect(150, 160, 240, 240),//width长度
			                dictionaryPicList[16]);
			//为这页做一个滑块
			GameStatus.hSliderScale = GUI.HorizontalSlider(new Rect(250, 620, 250, 50), GameStatus.hSliderScale,1f,100f);
			if(Mathf.RoundToInt(GameStatus.hSliderScale)>99){
				GUI.Label(new Rect(160, 610, 0,0),">99", fontstyleInfo);
				
				GUI.Label(new Rect(215, 671, 0,0),"?????", fontstyleInfo);
				
				GUI.Label(new Rect(215, 769, 0,0),"???", fontstyleInfo);
			}else{
				GUI.Label(new Rect(160, 610, 0,0),Mathf.RoundToInt(GameStatus.hSliderScale).ToString(), fontstyleInfo);
				
				GUI.Label(new Rect(215, 671, 0,0),BlockInfo.hpMaxByLevelTable[Mathf.RoundToInt(GameStatus.hSliderScale)-1,6].ToString(), fontstyleInfo);
				
				GUI.Label(new Rect(215, 769, 0,0),BlockInfo.expByLevelTable[Mathf.RoundToInt(GameStatus.hSliderScale)-1].ToString(), fontstyleInfo);
			}
			break;
		case 12:	//石病怪
			GUI.DrawTexture(new Rect(150, 160, 240, 240),//width长度
			                dictionaryPicList[17]);
			//为这页做一个滑块
			GameStatus.hSliderScale = GUI.HorizontalSlider(new Rect(250, 620, 250, 50), GameStatus.hSliderScale,1f,100f);
			if(Mathf.RoundToInt(GameStatus.hSliderScale)>99){
				GUI.Label(new Rect(160, 610, 0,0),">99", fontstyleInfo);
				
				GUI.Label(new Rect(215, 671, 0,0),"?????", fontstyleInfo);
				
				GUI.Label(new Rect(215, 735, 0,0),"???", fontstyleInfo);
			}else{
				GUI.Label(new Rect(160, 610, 0,0),Mathf.RoundToInt(GameStatus.hSliderScale).ToString(), fontstyleInfo);
				
				GUI.Label(new Rect(215, 671, 0,0),BlockInfo.hpMaxByLevelTable[Mathf.RoundToInt(GameStatus.hSliderScale)-1,7].ToString(), fontstyleInfo);
				
				GUI.Label(new Rect(215, 735, 0,0),BlockInfo.expByLevelTable[Mathf.RoundToInt(GameStatus.hSliderScale)-1].ToString(), fontstyleInfo);
			}
			break;
		case 13:	//水/火病怪
			// Two pictures side by side, and an extra rob-multiple value at y=735 between the HP
			// and experience lines.
			GUI.DrawTexture(new Rect(15, 160, 240, 240),//width长度
			                dictionaryPicList[19]);
			GUI.DrawTexture(new Rect(285, 160, 240, 240),//width长度
			                dictionaryPicList[18]);
			//为这页做一个滑块
			GameStatus.hSliderScale = GUI.HorizontalSlider(new Rect(250, 620, 250, 50), GameStatus.hSliderScale,1f,100f);
			if(Mathf.RoundToInt(GameStatus.hSliderScale)>99){
				GUI.Label(new Rect(160, 610, 0,0),">99", fontstyleInfo);
				
				GUI.Label(new Rect(215, 671, 0,0),"?????", fontstyleInfo);
				
				GUI.Label(new Rect(215, 735, 0,0),"???", fontstyleInfo);
				
				GUI.Label(new Rect(215, 769, 0,0),"???", fontstyleInfo);
			}else{
				GUI.Label(new Rect(160, 610, 0,0),Mathf.RoundToInt(GameStatus.hSliderScale).ToString(), fontstyleInfo);
				
				GUI.Label(new Rect(215, 671, 0,0),BlockInfo.hpMaxByLevelTable[Mathf.RoundToInt(GameStatus.hSliderScale)-1,8].ToString(), fontstyleInfo);
				
				GUI.Label(new Rect(215, 735, 0,0),BlockInfo.robMultipleByLevelTable[Mathf.RoundToInt(GameStatus.hSliderScale)-1].ToString(), fontstyleInfo);
				
				GUI.Label(new Rect(215, 769, 0,0),BlockInfo.expByLevelTable[Mathf.RoundToInt(GameStatus.hSliderScale)-1].ToString(), fontstyleInfo);
			}
			break;
		case 14:	//圣病怪
			GUI.DrawTexture(new Rect(150, 160, 240, 240),//width长度
			                dictionaryPicList[20]);
			//为这页做一个滑块
			GameStatus.hSliderScale = GUI.HorizontalSlider(new Rect(250, 620, 250, 50), GameStatus.hSliderScale,1f,100f);
			if(Mathf.RoundToInt(GameStatus.hSliderScale)>99){
				GUI.Label(new Rect(160, 610, 0,0),">99", fontstyleInfo);
				
				GUI.Label(new Rect(215, 671, 0,0),"?????", fontstyleInfo);
				
				GUI.Label(new Rect(215, 769, 0,0),"???", fontstyleInfo);
			}else{
				GUI.Label(new Rect(160, 610, 0,0),Mathf.RoundToInt(GameStatus.hSliderScale).ToString(), fontstyleInfo);
				
				GUI.Label(new Rect(215, 671, 0,0),BlockInfo.hpMaxByLevelTable[Mathf.RoundToInt(GameStatus.hSliderScale)-1,10].ToString(), fontstyleInfo);
				
				GUI.Label(new Rect(215, 769, 0,0),BlockInfo.expByLevelTable[Mathf.RoundToInt(GameStatus.hSliderScale)-1].ToString(), fontstyleInfo);
			}
			break;
		case 15:	//暗病怪
			GUI.DrawTexture(new Rect(150, 160, 240, 240),//width长度
			                dictionaryPicList[21]);
			//为这页做一个滑块
			GameStatus.hSliderScale = GUI.HorizontalSlider(new Rect(250, 620, 250, 50), GameStatus.hSliderScale,1f,100f);
			if(Mathf.RoundToInt(GameStatus.hSliderScale)>99){
				GUI.Label(new Rect(160, 610, 0,0),">99", fontstyleInfo);
				
				GUI.Label(new Rect(215, 671, 0,0),"?????", fontstyleInfo);
				
				GUI.Label(new Rect(215, 769, 0,0),"???", fontstyleInfo);
			}else{
				GUI.Label(new Rect(160, 610, 0,0),Mathf.RoundToInt(GameStatus.hSliderScale).ToString(), fontstyleInfo);
				
				GUI.Label(new Rect(215, 671, 0,0),BlockInfo.hpMaxByLevelTable[Mathf.RoundToInt(GameStatus.hSliderScale)-1,11].ToString(), fontstyleInfo);
				
				GUI.Label(new Rect(215, 769, 0,0),BlockInfo.expByLevelTable[Mathf.RoundToInt(GameStatus.hSliderScale)-1].ToString(), fontstyleInfo);
			}
			break;
		case 16:	//益生怪
			GUI.DrawTexture(new Rect(150, 160, 240, 240),//width长度
			                dictionaryPicList[22]);
			//为这页做一个滑块
			GameStatus.hSliderScale = GUI.HorizontalSlider(new Rect(250, 620, 250, 50), GameStatus.hSliderScale,1f,100f);
			if(Mathf.RoundToInt(GameStatus.hSliderScale)>99){
				GUI.Label(new Rect(160, 610, 0,0),">99", fontstyleInfo);
				
				GUI.Label(new Rect(215, 671, 0,0),"?????", fontstyleInfo);
				
				GUI.Label(new Rect(215, 769, 0,0),"???", fontstyleInfo);
			}else{
				GUI.Label(new Rect(160, 610, 0,0),Mathf.RoundToInt(GameStatus.hSliderScale).ToString(), fontstyleInfo);
				
				GUI.Label(new Rect(215, 671, 0,0),BlockInfo.hpMaxByLevelTable[Mathf.RoundToInt(GameStatus.hSliderScale)-1,12].ToString(), fontstyleInfo);
				
				GUI.Label(new Rect(215, 769, 0,0),BlockInfo.expByLevelTable[Mathf.RoundToInt(GameStatus.hSliderScale)-1].ToString(), fontstyleInfo);
			}
			break;
			
		default:
			break;
		}
	}
	
	/// <summary>
	/// Nine slots in a 3x3 grid, 160 pixels apart across and 285 down. The frame is drawn on every
	/// slot; the layout preview, inset by 5 pixels, only where the slot holds anything.
	/// </summary>
	private void displayMyLayouts(){
		//界面
		for(int i = 1;i<=9;i++){
			//布局背景
			GUI.DrawTexture(new Rect(55+(i-1)%3*160,100+Mathf.FloorToInt((i-1)/3)*285+50, 110, 190),
			                frameOfLayout);
			//画面
			if(GameStatus.myLayouts[i-1].Count>0){
				// Slot 5 (i=5) is column 1, row 1: (4%3)*160 = 160 and (4/3)*285 = 285 with
				// integer division, so the frame sits at (215, 435) and the preview at (220, 440).
				GUI.DrawTexture(new Rect(60+(i-1)%3*160,105+Mathf.FloorToInt((i-1)/3)*285+50, 100, 180),
				                GameStatus.myLayouts[i-1].BriefTex);
			}
		}
	}
	
	/// <summary>
	/// Shows both parts of the stage name, the goal from stagePurpose and the stage tip; the second
	/// name part is centred by 32 pixels per character about x=270.
	/// </summary>
	private void showStagePreInfo(){
		GUI.Label(new Rect(218, 180,80,20), GameStatus.stageName[GameStatus.currentStage-1,0], fontstyleHugeTitle);

		GUI.Label(new Rect(270-32*GameStatus.stageName[GameStatus.currentStage-1,1].Length, 280,80,20), 
		          GameStatus.stageName[GameStatus.currentStage-1,1],
		          fontstyleHugeTitle);
		GUI.Label(new Rect(30, 450, 80,20),"关卡目标：\n" + stagePurpose(), fontstyleBigTitle2);
		GUI.Label(new Rect(30, 600, 80,20),"提示：\n" + GameStatus.preStageTips[GameStatus.currentStage-1], fontstyleInfo);
	}
	
	/// <summary>
	/// Spawns particles once per frame while a day state is showing, then moves and draws every
	/// particle on each pass. Particles keep falling and drawing on any screen until they pass the
	/// bottom.
	/// </summary>
	private void showWeatherEffect(){
		// As with the bullets, only the first pass of a frame may spawn or move.
		bool isNewFrame = weatherFrame != Time.frameCount;
		weatherFrame = Time.frameCount;
		if(isNewFrame && (GameStatus.currentSceneState == GameStatus.sceneState.day ||
		   GameStatus.currentSceneState == GameStatus.sceneState.dayConclusionGetResources ||
		   GameStatus.currentSceneState == GameStatus.sceneState.dayConclusionWeatherBonus ||
		   GameStatus.currentSceneState == GameStatus.sceneState.dayConclusionEnemyAction ||
		   GameStatus.currentSceneState == GameStatus.sceneState.dayConclusionIntrusionEvent)){
			// Weather 4 adds one rain drop every second frame, weather 5 adds three per frame,
			// weather 6 adds one snowflake every tenth frame, and other weathers add nothing.
			if(GameStatus.currentWeather == 4){	//多云3个 暴晒1个 下雨3个 暴雨10个 雪天5个
				rainDelay ++;
				if(rainDelay >= 2){
					GameStatus.weatherBulletList.Add(new WeatherEffectBullet(1,new Rect(UnityEngine.Random.Range(0,TMConst.stdWidth),
					                                                                    0,10,10),
					                                                         0.2f,200f));
					rainDelay = 0;
				}
			}else if(GameStatus.currentWeather == 5){
				GameStatus.weatherBulletList.Add(new WeatherEffectBullet(1,new Rect(UnityEngine.Random.Range(0,TMConst.stdWidth),
				                                                                    0,10,10),
				                                                         0.2f,200f));
				GameStatus.weatherBulletList.Add(new WeatherEffectBullet(1,new Rect(UnityEngine.Random.Range(0,TMConst.stdWidth),
				                                                                    0,10,10),
				                                                         0.2f,200f));
				GameStatus.weatherBulletList.Add(new WeatherEffectBullet(1,new Rect(UnityEngine.Random.Range(0,TMConst.stdWidth),
				                                                                    0,10,10),
				                                                         0.2f,200f));
			}else if(GameStatus.currentWeather == 6){
				snowDelay ++;
				if(snowDelay >= 10){
					// Snowflakes get a random size of 16 to 47 pixels (the upper bound is
					// exclusive) and start 64 pixels above the top so they slide in.
					int pixelLength = UnityEngine.Random.Range(16,48);
					
					GameStatus.weatherBulletList.Add(new WeatherEffectBullet(2,new Rect(UnityEngine.Random.Range(0,TMConst.stdWidth),
					                                                                    -64,pixelLength,pixelLength),
					                                                         0f,40f));
					snowDelay = 0;
				}
			}
		}
		
		if(GameStatus.weatherBulletList.Count>0){
			for(int i=GameStatus.weatherBulletList.Count;i>=1;i--){
				// A particle is removed once its top passes stdHeight; walking backwards keeps
				// removal from skipping entries.
				if(GameStatus.weatherBulletList[i-1].position.y>TMConst.stdHeight){
					GameStatus.weatherBulletList.RemoveAt(i-1);
				}else{
					if(isNewFrame){
						// y grows by startSpeed times the frame time, then startSpeed grows by g,
						// so particles gain g of speed per frame rather than per second.
						GameStatus.weatherBulletList[i-1].position.y += GameStatus.weatherBulletList[i-1].startSpeed*Time.deltaTime;

						GameStatus.weatherBulletList[i-1].startSpeed += GameStatus.weatherBulletList[i-1].g;
					}

					// pId 1 uses the generated rain streak and pId 2 uses weatherEffectTex[1].
					GUI.DrawTexture(GameStatus.weatherBulletList[i-1].position,weatherEffectTex[GameStatus.weatherBulletList[i-1].pId-1]);
				}
			}
		}
	}

	/// <summary>
	/// Covers the whole standard screen with the overlay for the current weather, index
	/// currentWeather-1.
	/// </summary>
	private void showWeatherFrontMusk(){
		GUI.DrawTexture(new Rect(0, 0, TMConst.stdWidth, TMConst.stdHeight),
		                weatherMuskTex[GameStatus.currentWeather-1]);
	}

	/// <summary>
	/// Lists five events with costs from getMysteriousEventCost(1..5). Three show a dash instead:
	/// experience at tree level 100 or more, the nine-day skip from day 244, and snow when weather
	/// is already 6.
	/// </summary>
	private void showMysteriousEvent(){
		GUI.Label(new Rect(200, 150,180,36),"？？？？？", fontstyleInfo);

		GUI.Label(new Rect(64, 192,180,36),"命运的交易……", fontstyleTitle);
		
		GUI.Label(new Rect(64, 243,300,26),"点击按钮购买事件，点击周围退出", fontstyleInfo);

		//事件1 快速升大树等级
		if(GameStatus.playerStatus.TreeLevel >= 100){
			GUI.Label(new Rect(96, 300,300,26),"（当前已经是最大等级）", fontstyleInfo2);
			GUI.Label(new Rect(96, 340,300,26),"消耗：---", fontstyleInfo2);
		}else{
			// The offer is twice expByLevelTable at index currentDay, so that table has to cover
			// every day the event can occur on.
			GUI.Label(new Rect(96, 300,300,26),">> 获得经验值"
			          +(BlockInfo.expByLevelTable[GameStatus.currentDay]*2).ToString(), fontstyleInfo2);
			GUI.Label(new Rect(96, 340,300,26),"消耗：" + GameStatus.getMysteriousEventCost(1).ToString(), fontstyleInfo2);
		}
		
		//事件2 加速
		if(GameStatus.currentDay >= 244){
			GUI.Label(new Rect(96, 396,300,26),"（当前已接近时间的尽头）", fontstyleInfo2);
			GUI.Label(new Rect(96, 436,300,26),"消耗：---", fontstyleInfo2);
		}else{
			GUI.Label(new Rect(96, 396,300,26),">> 时间前进9天", fontstyleInfo2);
			GUI.Label(new Rect(96, 436,300,26),"消耗：" + GameStatus.getMysteriousEventCost(2).ToString(), fontstyleInfo2);
		}
		
		//事件3 暴晒暴雨
		GUI.Label(new Rect(96, 492,300,26),">> 召唤暴晒或暴雨天气", fontstyleInfo2);
		GUI.Label(new Rect(96, 532,300,26),"消耗：" + GameStatus.getMysteriousEventCost(3).ToString(), fontstyleInfo2);
		
		//事件4 召唤雪天
		if(GameStatus.currentWeather == 6){
			GUI.Label(new Rect(96, 588,300,26),"（当前已经是雪天）", fontstyleInfo2);
			GUI.Label(new Rect(96, 628,300,26),"消耗：---", fontstyleInfo2);
		}else{
			GUI.Label(new Rect(96, 588,300,26),">> 召唤雪天", fontstyleInfo2);
			GUI.Label(new Rect(96, 628,300,26),"消耗：" + GameStatus.getMysteriousEventCost(4).ToString(), fontstyleInfo2);
		}
		
		//事件5 召唤淡天气
		GUI.Label(new Rect(96, 684,300,26),">> 召唤晴、雨或多云天气", fontstyleInfo2);
		GUI.Label(new Rect(96, 724,300,26),"消耗：" + GameStatus.getMysteriousEventCost(5).ToString(), fontstyleInfo2);
	}

	/// <summary>
	/// Drawn after the screen: a continue prompt on the four day-conclusion states, the replay
	/// caption and the four corner frames.
	/// </summary>
	private void displayRecordUI(){
		//播放过程中的UI
		if(GameStatus.currentSceneState == GameStatus.sceneState.dayConclusionEnemyAction ||
		   GameStatus.currentSceneState == GameStatus.sceneState.dayConclusionGetResources ||
		   GameStatus.currentSceneState == GameStatus.sceneState.dayConclusionIntrusionEvent ||
		   GameStatus.currentSceneState == GameStatus.sceneState.dayConclusionWeatherBonus
		   ){
			// Shown only on the day-conclusion states, where the replay waits at each step.
			GUI.Label(new Rect(60, 860, 0,0),"（点击屏幕继续播放……）", fontstyleTitle);
		}

		//显示录像UI
		GUI.Label(new Rect(162,920,0,0),"【录像模式】", fontstyleTitle);
		GUI.DrawTexture(new Rect(0,0,90,90),recordModeCorner[0]);
		GUI.DrawTexture(new Rect(450,0,90,90),recordModeCorner[1]);
		GUI.DrawTexture(new Rect(0,870,90,90),recordModeCorner[2]);
		GUI.DrawTexture(new Rect(450,870,90,90),recordModeCorner[3]);

		//按住3秒退出录像模式的UI
		if(GameStatus.quitRecordProgressCD>0.05f){
			// The exit progress assumes a two-second hold: quitRecordProgressCD of 1 shows 50%. It
			// appears only once the hold passes 0.05 s.
			GUI.Label(new Rect(20, 880, 180, 36), "按住不放退出录像模式，退出中……" 
			          + Mathf.RoundToInt(GameStatus.quitRecordProgressCD*100/2) + "%", 
			          fontstyleInfo);
		}
	}
}
