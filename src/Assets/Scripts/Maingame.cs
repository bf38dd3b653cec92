/*
 * Sets up and drives the main game object. Start fixes the screen resolution and clears the
 * per-cell flags and block maps in GameStatus. It then builds the lookup tables, default layouts
 * and book bank, loads the saved slot, checks for an interrupted recording and initialises the
 * display. Update runs logicUpdate before displayUpdate each frame. LoadOutside is a coroutine
 * that fetches the shop XML from streaming assets and opens the coin shop once it parses.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Xml;

public partial class Maingame : MonoBehaviour
{
    //游戏物体
    public GameObject[] preList = new GameObject[2];		//缓存游戏物体
    public GameObject[] blockList = new GameObject[26];		//基础块游戏物体
    public GameObject[] markList = new GameObject[3];		//普攻标记游戏物体
    /// <summary>
    /// Its third size matches the 13 cell flags that Start clears for each grid cell, just as marks
    /// matches the 3 attack-mark flags.
    /// </summary>
    private GameObject[, ,] cells = new GameObject[9, 5, 13];	//格子游戏物体
    private GameObject[, ,] marks = new GameObject[9, 5, 3];	//普攻标记游戏物体
    public GameObject[] titleUI = new GameObject[6];		//标题计页面的UI
    public GameObject[] stageListUI = new GameObject[22];	//新冒险计页面的UI
    public GameObject[] dictionaryListUI = new GameObject[18];//手册 UI
    public GameObject[] weatherBackPic = new GameObject[6];	//背景图片 UI
    public GameObject shineCell, choosePad;
    public GameObject enemyInfo;//方块详细信息显示界面
    private Vector2 screenMiddle = new Vector2(270, 480);

    //xml
    private XmlDocument xd1 = new XmlDocument();
    private IEnumerator loadOutsideRoutine;//正在读取商店文件的协程
    public GameObject mainCamera, myCamera;//游戏内画面和自己画面
    /// <summary>
    /// Indexed [ball, flow, type], 0-based. moveEnergy and doubleDivide reach it with 1-based
    /// numbers minus one, and each flow of a type has 512 ball slots.
    /// </summary>
    private GameObject[, ,] energyBall = new GameObject[512, 5, 2];//能量球
    float choosePadPressDownCD = 1;
    float skillPressDownCD = 1;

    //图标资产
    public GameObject day, night;

    public GameObject settingBtnUI;

    float dayStartTime;
    public GameObject hugeLoadMusk;

    //others
    float CD;
    int cameraTransId = 0;
    Texture2D backTex;
    GameObject backLayer;
    private void Start()
    {

        // Windows runs windowed at the standard size; every other OS family goes fullscreen at
        // that size.
        if (SystemInfo.operatingSystemFamily == OperatingSystemFamily.Windows)
        {
            Screen.SetResolution(TMConst.stdWidth, TMConst.stdHeight, false);
        }
        else
        {
            Screen.SetResolution(TMConst.stdWidth, TMConst.stdHeight, true);
        }




        //初始化各个游戏变量
        for (int i = 0; i < 9; i++)
        {
            // Clear every add/remove flag and empty the block and uid maps for all 9×5 cells
            // before the save slot is loaded.
            for (int j = 0; j < 5; j++)
            {
                for (int k = 0; k < 13; k++)
                {
                    GameStatus.isToAddCell[i, j, k] = false;
                    GameStatus.isToRemoveCell[i, j, k] = false;
                }
                for (int k = 0; k < 3; k++)
                {
                    GameStatus.isToAddAttackMark[i, j, k] = false;
                    GameStatus.isToRemoveAttackMark[i, j, k] = false;
                }
                GameStatus.hasBlock[i, j] = 0;
                GameStatus.blockUid[i, j] = 0;
            }
        }

        //读取基本配置文件
        BlockInfo.generateNumberTable();


        //设置背包
        for (int i = 1; i <= 9; i++)
        {
            // Each of the nine layout slots gets a fresh BlockLayout.
            GameStatus.myLayouts[i - 1] = new BlockLayout(true);
        }

        //产生明日更新表
        GameBookBank.initGameBookBank();



        //载入本地存档
        GameStatus.loadCurrentGameSlotState();

        //如果发现游戏途中退出，并中断了录像，则将玩家扔回主页面
        checkTempRecordErrorAndQuit();

        //初始化界面
        GameStatus.isToHideShineCell = true;
        // Display setup runs last, after the save slot is loaded and the shine cell is flagged
        // hidden.
        initDisplay();
    }
    IEnumerator LoadOutside()
    {

        // Set while the request is pending and cleared after both the success path and the handled
        // failure paths.
        GameStatus.isInHugeLoad = true;
        string path = string.Empty;
        // Windows reads the file by file URL under the data folder, and Android uses
        // streamingAssetsPath directly.
        if (SystemInfo.operatingSystemFamily == OperatingSystemFamily.Windows)
        {
            path = "file://" + Application.dataPath + "/StreamingAssets/shop_records.xml";
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            path = Application.streamingAssetsPath + "/shop_records.xml";
        }
        WWW www = new WWW(path);
        // The coroutine pauses here until the download finishes.
        yield return www;

        if (www != null && string.IsNullOrEmpty(www.error))
        {
            print("load outside success");
            string shopXml = www.text;
            try
            {
                ShopBank.loadFromXml(shopXml);
                print("1st success");
                GameStatus.hasLoadShopFile = true;
                GameStatus.currentSceneState = GameStatus.sceneState.vCoinShop;
            }
            catch (System.Xml.XmlException e)
            {
                print(e.Message);
                GameStatus.printErrorInfoBullet(e.Message);
                // If parsing fails, retry once with the first character of the text removed, so
                // one leading character that breaks the XML does not stop the shop from loading.
                try
                {
                    ShopBank.loadFromXml(shopXml.Remove(0, 1));
                    print("2nd success");
                    GameStatus.hasLoadShopFile = true;
                    GameStatus.currentSceneState = GameStatus.sceneState.vCoinShop;
                }
                catch (System.Xml.XmlException e2)
                {
                    print(e2.Message);
                    GameStatus.printErrorInfoBullet(e2.Message);
                }
            }
        }
        else
        {
            print("load outside failed");
            GameStatus.printErrorInfoBullet("load outside failed");
        }
        www.Dispose();
        GameStatus.isInHugeLoad = false;

    }



    // Update is called once per frame
    void Update()
    {
        // Logic runs before display, so each frame draws the state updated in that same frame.
        logicUpdate();
        displayUpdate();



    }


}
