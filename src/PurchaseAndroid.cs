/*
 * Routes in-app purchases between the game and the Android activity. Start publishes the static
 * Instance, names the object "Purchase" and, by scene name, binds either the menu's MenuController
 * (cc) or the race's MainController (mc). Purchase(type) blocks input, with GAMESTATE 3 in a race
 * or the collision BoxCollider in the menu, and calls the activity's "Buy" with a product code. In
 * debug mode it calls AndroidCallback directly with an id string instead. AndroidCallback grants
 * the matching reward, saves through GameDatas.SaveFile, refreshes the UI and lifts the block.
 * AndroidCallbackAgain grants the same rewards but leaves Purchase.m_stateID alone.
 */
using UnityEngine;

public class PurchaseAndroid : MonoBehaviour {
	
	public enum PurchaseType{
		Buy_Fuhuo,		//0,复活
		Buy_UnlockCar,	//1
		Buy_Gold_1	,	//购买1000金币
		Buy_Gold_2	,	//购买10000金币
		Buy_Gold_3	,	//购买100000金币
		Buy_Power	,	//购买无限体力
		Buy_Lightning	,//购买3次闪电
		Buy_Libao1	,	//购买物品1礼包
	};
	/// <summary>
	/// Set only when running on Android.
	/// </summary>
	public static UnityEngine.AndroidJavaObject activity;
	public static PurchaseAndroid Instance;
	private MainController mc;
	/// <summary>
	/// Start sets only one of mc and cc, and the callbacks for menu items look cc up again before
	/// using it.
	/// </summary>
	private MenuController cc;
	// Use this for initialization
	void Start () {
		// Native code that sends a message to a Unity object by name finds this one as "Purchase".
		gameObject.name = "Purchase";
		
		Instance = this;
		
		if(Application.platform == RuntimePlatform.Android)
		{
			AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			activity = jc.GetStatic<AndroidJavaObject>("currentActivity");
		}
		// The scene name decides which controller is looked up, so the scene needs a
		// GameController-tagged object carrying that component.
		if(Application.loadedLevelName == "GameMenu")
		{
			cc = GameObject.FindGameObjectWithTag("GameController").GetComponent<MenuController>();
		}
		else
		{
			mc = GameObject.FindGameObjectWithTag("GameController").GetComponent<MainController>();
		}
	}
	
	// Update is called once per frame
	void Update () {
		//特定情况下物理返回有额外功能
		//当前场景是主界面
		if(Application.loadedLevelName == "GameMenu")
		{
		//主界面，没有按下button打开GUI
			if(cc.gui_main.activeSelf && !cc.GUI_Renwu.activeSelf 
				&& !cc.gui_libao.activeSelf && !cc.GUI_AddGold.activeSelf
				&& !cc.GUI_QuitWindow.activeSelf && !cc.GUI_SettingWindow.activeSelf
				&& !cc.Button_Return.activeSelf && Input.GetKeyDown(KeyCode.Escape))
			{
				//开启退出窗口
				cc.GUI_QuitWindow.SetActive(true);
				// Escape opens the quit window only on the bare main menu: gui_main must be active
				// and every listed panel, plus Button_Return, inactive.
				ScendToAndroid.Instance.scend(ScendToAndroid.Instance.menuPhysicalBack);
			}
		}
		
	}
	
	/// <summary>
	/// When true no native call is made, and rewards are granted at once through AndroidCallback.
	/// </summary>
	public static bool IsPurchaseDebug = false;
	private static int[] price = new int[]{6, 6, 2, 5, 10, 30, 30, 5, 10, 15, 30};
	
	
	//购买选中的道具，传入参数，指定这是在购买一个什么道具
	public void Purchase(PurchaseType type)
	{
		int pid = 0;
		switch(type)
		{
		// Codes passed to Buy are: lightning 0, power 1, revive 2, the three gold packs 3 to 5 and
		// the gift pack 6.
		case PurchaseType.Buy_Lightning:		//购买3次闪电
			if(IsPurchaseDebug)
			{
				AndroidCallback("com.Jalrerix.bbracing.lightning");
			}
			else
			{
				activity.Call("Buy",0);
				// Race-scene purchases set GAMESTATE 3, which stops the in-race buttons that need
				// state 1 until a callback sets it back.
				MainController.GAMESTATE = 3;
			}
			break;
		case PurchaseType.Buy_Power:		//购买无限体力
			if(IsPurchaseDebug)
			{
				AndroidCallback("com.Jalrerix.bbracing.power");
			}
			else
			{
				activity.Call("Buy",1);
				// Menu purchases enable the collision object's BoxCollider, and each menu callback
				// branch, as well as BuyError, disables it again.
				cc.collision.GetComponent<BoxCollider>().enabled = true;
			}
			break;
		case PurchaseType.Buy_Fuhuo:		//购买复活
			if(IsPurchaseDebug)
			{
				AndroidCallback("com.Jalrerix.bbracing.fuhuo");
			}
			else
			{
				activity.Call("Buy",2);
				MainController.GAMESTATE = 3;
			}
			break;
		case PurchaseType.Buy_Gold_1:	//购买1000金币
			if(IsPurchaseDebug)
			{
				AndroidCallback("com.Jalrerix.bbracing.money0");
			}
			else
			{
				activity.Call("Buy",3);
				cc.collision.GetComponent<BoxCollider>().enabled = true;
			}
			break;
		case PurchaseType.Buy_Gold_2:	//10000
			if(IsPurchaseDebug)
			{
				AndroidCallback("com.Jalrerix.bbracing.money1");
			}
			else
			{
				activity.Call("Buy",4);
				cc.collision.GetComponent<BoxCollider>().enabled = true;
			}
			break;
		case PurchaseType.Buy_Gold_3:	//100000
			if(IsPurchaseDebug)
			{
				AndroidCallback("com.Jalrerix.bbracing.money2");
			}
			else
			{
				activity.Call("Buy",5);
				cc.collision.GetComponent<BoxCollider>().enabled = true;
			}
			break;
		case PurchaseType.Buy_Libao1:	//购买礼包
			if(IsPurchaseDebug)
			{
				AndroidCallback("com.Jalrerix.bbracing.libao");
			}
			else
			{
				activity.Call("Buy",6);
				cc.collision.GetComponent<BoxCollider>().enabled = true;
			}
			break;
		case PurchaseType.Buy_UnlockCar:	//解锁新车，购买
			if(IsPurchaseDebug)
			{
				AndroidCallback("com.Jalrerix.bbracing.unlockcar");
			}
			else
			{
				// The car unlock code is 6 plus the selected car index, so car 2 gives 8.
				activity.Call("Buy",6+MenuController.select_car_index);
				cc.collision.GetComponent<BoxCollider>().enabled = true;
			}
			break;
		default:
			break;

		}
	}
	
	
	//消费完毕或是消费错误会产生回调，回调函数名称必须是AndroidCallback,回调至游戏程序，根据msg类型进行道具增加
	public void AndroidCallback(string msg)
	{
		//有了回答就关闭购买等待界面
		global::Purchase.m_stateID = global::Purchase.StateID.MAIN;
		// Purchase.m_stateID is set to MAIN first, so the spinner closes for any message,
		// including errors and unknown ids.
		switch(msg)
		{
		case "com.Jalrerix.bbracing.lightning":
			// Lightning adds 3 charges, updates the counter and button icon, shows its glow and
			// resumes play. It uses mc, so it works only in the race scene.
			GameDatas.lightning_num += 3;
			mc.LightningNum.GetComponent<TextMesh>().text = GameDatas.lightning_num.ToString();
			mc.gui_button_lightning.GetComponent<MeshRenderer>().material.mainTexture = mc.gui_button_lightning.GetComponent<spt_Game_Button_CarWeapon>().weaponicon;
			mc.gui_button_lightning.GetComponent<spt_Game_Button_CarWeapon>().glow.SetActive(true);
			MainController.GAMESTATE = 1;
			break;
		case "com.Jalrerix.bbracing.power":
			cc = GameObject.FindGameObjectWithTag("GameController").GetComponent<MenuController>();
			// Power is refilled to Max_User_Power rather than increased by a fixed amount.
			GameDatas.USER_Power = GameDatas.Max_User_Power;
			GameDatas.SaveFile();
			cc.ResetUI();
			cc.collision.GetComponent<BoxCollider>().enabled = false;
			break;
		case "com.Jalrerix.bbracing.fuhuo":
			// Revive hides the revive prompt, restores the run through GameRecover and resumes
			// play.
			mc.pre_fuhuo.SetActive(false);
			mc.GameRecover();
			MainController.GAMESTATE = 1;
			break;
		case "com.Jalrerix.bbracing.money0":
			cc = GameObject.FindGameObjectWithTag("GameController").GetComponent<MenuController>();
			// The three gold packs add 1000, 10000 and 100000.
			GameDatas.USER_MONEY += 1000;
			GameDatas.SaveFile();
			cc.ResetUI();
			cc.collision.GetComponent<BoxCollider>().enabled = false;
			break;
		case "com.Jalrerix.bbracing.money1":
			cc = GameObject.FindGameObjectWithTag("GameController").GetComponent<MenuController>();
			GameDatas.USER_MONEY += 10000;
			GameDatas.SaveFile();
			cc.ResetUI();
			cc.collision.GetComponent<BoxCollider>().enabled = false;
			break;
		case "com.Jalrerix.bbracing.money2":
			cc = GameObject.FindGameObjectWithTag("GameController").GetComponent<MenuController>();
			GameDatas.USER_MONEY += 100000;
			GameDatas.SaveFile();
			cc.ResetUI();
			cc.collision.GetComponent<BoxCollider>().enabled = false;
			break;
		case "com.Jalrerix.bbracing.libao"://购买礼包1，获得试锋战士金币，就直接把它放进去，不需要等玩家进入场景了
			// The gift pack unlocks car 4, adds 1000 gold and marks the pack claimed, using the cc
			// found in Start without a fresh lookup.
			GameDatas.CAR_LOCK[4] = 1;
			GameDatas.USER_MONEY += 1000;
			GameDatas.libao_hasLingqu = true;
			cc.ResetUI();
			//如果当前游戏正处于试锋战士上，则卸掉锁和按钮，解锁按钮，显示神器，使用车序号为4
			if(MenuController.select_car_index==4)
			{
				// When car 4 is the selected car, its lock and price displays give way to the play
				// buttons and it becomes the car in use.
				cc.car_unlock.SetActive(false);
				cc.car_price.SetActive(false);
				cc.car_price_buy.SetActive(false);
				cc.button_wujing.SetActive(true);
				cc.button_bisai.SetActive(true);
				cc.shenji.SetActive(true);
				GameDatas.USING_CAR_INDEX = MenuController.select_car_index;
				
			}
			GameDatas.SaveFile();
			// The gift panel is closed after the save.
			cc.gui_libao.SetActive(false);
			cc.collision.GetComponent<BoxCollider>().enabled = false;
			break;
		case "com.Jalrerix.bbracing.unlockcar"://解锁新车
			cc = GameObject.FindGameObjectWithTag("GameController").GetComponent<MenuController>();
			// Unlocks and selects the car chosen in the menu, and unlocking car 4 this way also
			// marks the gift pack claimed.
			GameDatas.CAR_LOCK[MenuController.select_car_index] = 1;
			GameDatas.USING_CAR_INDEX =  MenuController.select_car_index;
			cc.car_unlock.SetActive(false);
			cc.car_price.SetActive(false);
			cc.car_price_buy.SetActive(false);
			cc.button_wujing.SetActive(true);
			cc.button_bisai.SetActive(true);
			cc.shenji.SetActive(true);
			if(GameDatas.USING_CAR_INDEX == 4)
			{
				GameDatas.libao_hasLingqu = true;
				cc.ResetUI();
			}
			GameDatas.SaveFile();
			cc.collision.GetComponent<BoxCollider>().enabled = false;
			break;
		case "BuyError":
				// In the menu a failed purchase lifts the collider block. In the race it resumes
				// play only if the revive prompt is hidden; otherwise GAMESTATE stays 3 with the
				// prompt still up.
				if(cc)
				{
					cc.collision.GetComponent<BoxCollider>().enabled = false;
				}
				else if(!mc.pre_fuhuo.activeSelf)
				{
					MainController.GAMESTATE = 1;
				}	
			break;
		default:
			break;
		}
		
	}
	public void AndroidCallbackAgain(string msg)
	{
		// Uses the same per-id handling as AndroidCallback, but Purchase.m_stateID is not reset,
		// so a spinner left in Processing keeps running.
		switch(msg)
		{
		case "com.Jalrerix.bbracing.lightning":
			GameDatas.lightning_num += 3;
			mc.LightningNum.GetComponent<TextMesh>().text = GameDatas.lightning_num.ToString();
			mc.gui_button_lightning.GetComponent<MeshRenderer>().material.mainTexture = mc.gui_button_lightning.GetComponent<spt_Game_Button_CarWeapon>().weaponicon;
			mc.gui_button_lightning.GetComponent<spt_Game_Button_CarWeapon>().glow.SetActive(true);
			MainController.GAMESTATE = 1;
			break;
		case "com.Jalrerix.bbracing.power":
			cc = GameObject.FindGameObjectWithTag("GameController").GetComponent<MenuController>();
			GameDatas.USER_Power = GameDatas.Max_User_Power;
			GameDatas.SaveFile();
			cc.ResetUI();
			cc.collision.GetComponent<BoxCollider>().enabled = false;
			break;
		case "com.Jalrerix.bbracing.fuhuo":
			mc.pre_fuhuo.SetActive(false);
			mc.GameRecover();
			MainController.GAMESTATE = 1;
			break;
		case "com.Jalrerix.bbracing.money0":
			cc = GameObject.FindGameObjectWithTag("GameController").GetComponent<MenuController>();
			GameDatas.USER_MONEY += 1000;
			GameDatas.SaveFile();
			cc.ResetUI();
			cc.collision.GetComponent<BoxCollider>().enabled = false;
			break;
		case "com.Jalrerix.bbracing.money1":
			cc = GameObject.FindGameObjectWithTag("GameController").GetComponent<MenuController>();
			GameDatas.USER_MONEY += 10000;
			GameDatas.SaveFile();
			cc.ResetUI();
			cc.collision.GetComponent<BoxCollider>().enabled = false;
			break;
		case "com.Jalrerix.bbracing.money2":
			cc = GameObject.FindGameObjectWithTag("GameController").GetComponent<MenuController>();
			GameDatas.USER_MONEY += 100000;
			GameDatas.SaveFile();
			cc.ResetUI();
			cc.collision.GetComponent<BoxCollider>().enabled = false;
			break;
		case "com.Jalrerix.bbracing.libao"://购买礼包1，获得试锋战士金币，就直接把它放进去，不需要等玩家进入场景了
			GameDatas.CAR_LOCK[4] = 1;
			GameDatas.USER_MONEY += 1000;
			GameDatas.libao_hasLingqu = true;
			cc.ResetUI();
			//如果当前游戏正处于试锋战士上，则卸掉锁和按钮，解锁按钮，显示神器，使用车序号为4
			if(MenuController.select_car_index==4)
			{
				cc.car_unlock.SetActive(false);
				cc.car_price.SetActive(false);
				cc.car_price_buy.SetActive(false);
				cc.button_wujing.SetActive(true);
				cc.button_bisai.SetActive(true);
				cc.shenji.SetActive(true);
				GameDatas.USING_CAR_INDEX = MenuController.select_car_index;
				
			}
			GameDatas.SaveFile();
			cc.gui_libao.SetActive(false);
			cc.collision.GetComponent<BoxCollider>().enabled = false;
			break;
		case "com.Jalrerix.bbracing.unlockcar"://解锁新车
			cc = GameObject.FindGameObjectWithTag("GameController").GetComponent<MenuController>();
			GameDatas.CAR_LOCK[MenuController.select_car_index] = 1;
			GameDatas.USING_CAR_INDEX =  MenuController.select_car_index;
			cc.car_unlock.SetActive(false);
			cc.car_price.SetActive(false);
			cc.car_price_buy.SetActive(false);
			cc.button_wujing.SetActive(true);
			cc.button_bisai.SetActive(true);
			cc.shenji.SetActive(true);
			if(GameDatas.USING_CAR_INDEX == 4)
			{
				GameDatas.libao_hasLingqu = true;
				cc.ResetUI();
			}
			GameDatas.SaveFile();
			cc.collision.GetComponent<BoxCollider>().enabled = false;
			break;
		case "BuyError":
			if(cc)
			{
				cc.collision.GetComponent<BoxCollider>().enabled = false;
			}
			else if(!mc.pre_fuhuo.activeSelf)
			{
				MainController.GAMESTATE = 1;
			}	
			break;
		default:
			break;
		}
		
	}
	//退出游戏
	public void QuitGame()
	{
		// Application.Quit ends the player and does nothing inside the editor.
		Application.Quit();
	}
	
}
