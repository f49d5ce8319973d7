/*
 * One menu button script whose effect is chosen by buttonType in the Inspector. Pressing plays a
 * sound and swaps in the pressed texture. Releasing arms a 0.1 s timer; when Update sees it
 * expire, ButtonActive switches on buttonType to open or close MenuController panels, change and
 * save GameDatas values, start the Game scene, or hand off to PurchaseAndroid and ScendToAndroid.
 * ButtonReset puts the released texture back. The MenuController is found by tag in Start, and
 * state shared with other screens lives in static GameDatas fields.
 */
using UnityEngine;

public class NewButton : MonoBehaviour
{
	public Texture2D	tex_pressed_button;
	public Texture2D	tex_released_button;
	public AudioClip	ds_pressed;
	private float		delay_time;
    private float tt;
	private MenuController	cc;
	/// <summary>
	/// Unity stores an enum field as its integer value, so inserting or reordering members here
	/// shifts the buttonType already set on scene objects. Each member has a case in ButtonActive,
	/// and Default does nothing.
	/// </summary>
	public enum ButtonType																						//按钮类型
	{
        Cheku,
        Wujing,
        Bisai,
        Return,
        AddStar,
        AddGold,
        Shenji,
        GarageLeft,
        GarageRight,
        UnlockCar,
        Renwu,
        Renwu_Close,
        Renwu_Lingqu,
        Quit,
        Quit_Confirm,
        Quit_Close,
        Setting,
        Setting_Close,
        Setting_About,
        Setting_About_Close,
        Map_Next,
        Map_Prev,
        Map_Return,
        Default,
        Map_Level_Close,
        Map_Level_Start,
        Sign_Lingqu,
        Buy_Gold,
        Buy_Gold_Close,
        Libao_Lingqu,
        Libao_Close,
        Libao_Open,
        Map_Lock,
        MoreGame,
        Paihang
	}


	public ButtonType buttonType;
	// Use this for initialization
	void Start ()
	{
		cc=GameObject.FindGameObjectWithTag("GameController").GetComponent<MenuController>();
		delay_time = 0;
        tt = 0;
	}
	
	// Update is called once per frame
	void Update ()
    {
        if (delay_time > 0)
        {
            delay_time -= Time.deltaTime;
            if (delay_time <= 0)
            {
                ButtonActive();
            }
        }
	}
	//按下
	public void ButtonDown()
	{
		cc.PlaySoundOneShot(ds_pressed);
		
		// The pressed texture stays until ButtonReset restores the released one.
		renderer.material.mainTexture=tex_pressed_button;
	}
	//释放
	public void ButtonUp()
	{
            // This only arms the timer. ButtonActive runs from Update about 0.1 s later, and only
            // once even if the button is released again in that window, because each release just
            // restarts the countdown.
            delay_time = 0.1f;
	}
	//复位
	public void ButtonReset()
	{
		renderer.material.mainTexture=tex_released_button;
	}

	//点击
	public void ButtonActive ()
	{
		switch(buttonType)
		{
		case ButtonType.Default:
			break;
		case ButtonType.Cheku:
                ScendToAndroid.Instance.scend(ScendToAndroid.Instance.garageButton);
			// Enabling the collider and giving Show_A_Moment_New a show_time of 1 with type 0
			// makes that component disable the collider again once the second has run out.
			cc.collision.GetComponent<BoxCollider>().enabled=true;
			cc.collision.GetComponent<Show_A_Moment_New>().show_time=1;
			cc.collision.GetComponent<Show_A_Moment_New>().type=0;
			cc.Button_Return.SetActive(true);
			cc.OpenGarage(true);
                // When the car in use has lock flag 1, the unlock, price and buy objects are
                // hidden.
                if (GameDatas.CAR_LOCK[GameDatas.USING_CAR_INDEX] == 1)
                {
                    cc.car_unlock.SetActive(false);
                    cc.car_price.SetActive(false);
                    cc.car_price_buy.SetActive(false);
                }
                break;
		case ButtonType.Quit:
                ScendToAndroid.Instance.scend(ScendToAndroid.Instance.menuBack);
			cc.GUI_QuitWindow.SetActive(true);
			break;
		case ButtonType.Return:
                ScendToAndroid.Instance.scend(ScendToAndroid.Instance.garageBackButton);
			cc.Button_Return.SetActive(false);
			cc.OpenGarage(false);
			cc.collision.GetComponent<BoxCollider>().enabled=true;
			cc.collision.GetComponent<Show_A_Moment_New>().show_time=1;
			cc.collision.GetComponent<Show_A_Moment_New>().type=0;
                // If the car browsed in the garage does not have lock flag 1, the selection falls
                // back to the car in use before the data is saved.
                if (GameDatas.CAR_LOCK[MenuController.select_car_index] != 1)
                {
                    cc.SetNewCar(GameDatas.USING_CAR_INDEX);
                    MenuController.select_car_index = GameDatas.USING_CAR_INDEX;
                }
                cc.car_unlock.SetActive(false);
                GameDatas.SaveFile();
                cc.button_wujing.SetActive(true);
                cc.button_bisai.SetActive(true);
                cc.button_buyCar.SetActive(false);
                cc.ResetUI();

                break;
            //设置界面
            case ButtonType.Setting:
                ScendToAndroid.Instance.scend(ScendToAndroid.Instance.setButton);
                cc.GUI_SettingWindow.SetActive(true);
                break;
            case ButtonType.Setting_Close:
                ScendToAndroid.Instance.scend(ScendToAndroid.Instance.setBackButton);
                cc.GUI_SettingWindow.SetActive(false);
                break;
            case ButtonType.Setting_About:
                cc.GUI_Setting_About.SetActive(true);
                break;
            case ButtonType.Setting_About_Close:
                cc.GUI_Setting_About.SetActive(false);
                break;
            //无尽模式
            case ButtonType.Wujing:
                // With no power left, only a localized message is shown for a second. Otherwise
                // one power is spent and the Game scene loads asynchronously in endless mode.
                if (GameDatas.USER_Power == 0)
                {
                    cc.Info.GetComponent<TextMesh>().text = X_ReadXml.getInstance().getString("notenoughgpower1");
                    cc.Info.GetComponent<Show_A_Moment>().show_time = 1.0f;
                }
                else
                {
                    ScendToAndroid.Instance.scend(ScendToAndroid.Instance.endlessButton);
                    GameDatas.currentGameType = GameDatas.GameType.EndlessTime;
                    cc.DecreaseUserPower();
                    GameDatas.loading.SetActive(true);
                    Application.LoadLevelAsync("Game");
                    GameDatas.canFuhuo = true;
                }
			    break;
		case ButtonType.GarageLeft:
			cc.SetCar(false);
			cc.ResetUI();
			break;
		case ButtonType.GarageRight:
			cc.SetCar(true);
			cc.ResetUI();
			break;
		case ButtonType.UnlockCar:
                PurchaseAndroid.Instance.Purchase(PurchaseAndroid.PurchaseType.Buy_UnlockCar);
			break;
		case ButtonType.Shenji:
			cc.collision.GetComponent<BoxCollider>().enabled=true;
			cc.AddCarLevel();
			break;
		case ButtonType.AddStar:
                // This return leaves ButtonActive without spending anything when power is already
                // at its maximum.
                if (GameDatas.USER_Power == GameDatas.Max_User_Power)
                {
                    return;
                }
                // Buying power costs 300 money, which is saved at once. The power itself is
                // granted through PurchaseAndroid.AndroidCallback with a fixed product identifier,
                // and the collision collider is turned off first. Without 300 money the add-gold
                // panel opens instead.
                if (GameDatas.USER_MONEY >= 300)
                {
                    GameDatas.USER_MONEY -= 300;

                    GameDatas.SaveFile();
                    cc.ResetUI();
                    cc.collision.GetComponent<BoxCollider>().enabled = false;
                    PurchaseAndroid.Instance.AndroidCallback("com.Jalrerix.bbracing.power");
                }
                else
                {
                    cc.GUI_AddGold.SetActive(true);
                    cc.fx_jinbi.SetActive(true);
                }
                break;
		case ButtonType.AddGold:
			cc.GUI_AddGold.SetActive(true);
			cc.fx_jinbi.SetActive(true);
                ScendToAndroid.Instance.scend(ScendToAndroid.Instance.goldBuyButton);
			break;
		case ButtonType.Renwu:
			cc.GUI_Renwu.SetActive(true);
                ScendToAndroid.Instance.scend(ScendToAndroid.Instance.taskButton);
			break;
		case ButtonType.Renwu_Close:
			cc.GUI_Renwu.SetActive(false);
			ScendToAndroid.Instance.scend(ScendToAndroid.Instance.closeTaskButton);
			break;
		case ButtonType.Renwu_Lingqu:
			// The reward is paid only when all three task counters equal their targets and it has
			// not yet been claimed. Setting renwu_hasGetJinbi first sends any later tap to the
			// message branch.
			if (GameDatas.renwu_num_wujing_current == GameDatas.renwu_num_wujing && GameDatas.renwu_num_level_current == GameDatas.renwu_num_level 
                && GameDatas.renwu_num_score_current==GameDatas.renwu_num_score  &&!GameDatas.renwu_hasGetJinbi)
			{
				GameDatas.renwu_hasGetJinbi = true;
				GameDatas.USER_MONEY+=GameDatas.renwu_getJinbi;
				GameDatas.SaveFile();
				cc.Renwu_Lingqu.SetActive(false);
				cc.Renwu_finish.SetActive(true);
				cc.ResetUI();
			}
			else
			{
				// Type 1 stops Show_A_Moment from opening the gold panel when the message expires,
				// since it does that only for type 0.
				cc.Info.GetComponent<TextMesh>().text = GameDatas.info1;
				cc.Info.GetComponent<Show_A_Moment>().show_time=1.0f;
				cc.Info.GetComponent<Show_A_Moment>().type=1;
			}
			break;
		case ButtonType.Quit_Confirm:
                Application.Quit();
			break;
		case ButtonType.Quit_Close:
			cc.GUI_QuitWindow.SetActive(false);
			break;
		case ButtonType.Bisai:
                ScendToAndroid.Instance.scend(ScendToAndroid.Instance.gameModeButton);
			// Switches from the 3D menu to the map screen, hides every map, then shows only the
			// one at currentMapIndex.
			cc.camera3d.camera.enabled =false;
			cc.gui_main.SetActive(false);
			cc.gui_other.SetActive(false);
			cc.gui_map.SetActive(true);
			cc.gui_garage.SetActive(false);
			cc.OpenGarage(false);
			for (int i=0;i<cc.mapNums;i++)
			{
				cc.Map[i].SetActive(false);
			}
			cc.Map[GameDatas.currentMapIndex].SetActive(true);
			cc.map_unlock.SetActive(false);
			// The lock overlay shows when currentLevel is below currentMapIndex*10. For example,
			// map index 2 with currentLevel 15 gives 25 < 30, so it shows; map index 0 never shows
			// it for a non-negative level.
			if (GameDatas.currentLevel+10<(GameDatas.currentMapIndex+1)*10)
			{
				cc.map_unlock.SetActive(true);
			}
			break;
		case ButtonType.Map_Next:
			cc.Map[GameDatas.currentMapIndex].SetActive(false);
			// The map index wraps from the last map back to 0.
			if (GameDatas.currentMapIndex+1>=cc.mapNums)
			{
				GameDatas.currentMapIndex=0;
			}
			else
			{
				GameDatas.currentMapIndex++;
			}
			cc.Map[GameDatas.currentMapIndex].SetActive(true);
			cc.map_unlock.SetActive(false);
			if (GameDatas.currentLevel+10<(GameDatas.currentMapIndex+1)*10)
			{
				cc.map_unlock.SetActive(true);
			}
                ScendToAndroid.Instance.scend(ScendToAndroid.Instance.leveRight);
			break;
		case ButtonType.Map_Prev:
			cc.Map[GameDatas.currentMapIndex].SetActive(false);
			// The map index wraps from 0 to the last map, mapNums - 1.
			if (GameDatas.currentMapIndex-1<0)
			{
				GameDatas.currentMapIndex=cc.mapNums-1;
			}
			else
			{
				GameDatas.currentMapIndex--;
			}
			cc.Map[GameDatas.currentMapIndex].SetActive(true);
			cc.map_unlock.SetActive(false);
			if (GameDatas.currentLevel+10<(GameDatas.currentMapIndex+1)*10)
			{
				cc.map_unlock.SetActive(true);
			}
                ScendToAndroid.Instance.scend(ScendToAndroid.Instance.leveLeft);
			break;
		case ButtonType.Map_Return:
			cc.gui_map.SetActive(false);
			cc.gui_main.SetActive(true);
			cc.gui_other.SetActive(true);
			cc.camera3d.camera.enabled =true;
			cc.gui_garage.SetActive(true);
			cc.Button_Return.SetActive(false);
                ScendToAndroid.Instance.scend(ScendToAndroid.Instance.leveBack);
			break;
		case ButtonType.Map_Level_Close:
			// A value of -1 marks that no level is selected; Level_Button.ButtonActive sets the
			// real index.
			GameDatas.selectLVIndex=-1;
			cc.GUI_LevelStart.SetActive(false);
                ScendToAndroid.Instance.scend(ScendToAndroid.Instance.closeSelectLeve);
			break;
		case ButtonType.Map_Level_Start:
			// Same flow as Wujing, but in OneTime mode for the level Level_Button stored in
			// selectLVIndex.
			if (GameDatas.USER_Power==0)
			{
				cc.Info.GetComponent<TextMesh>().text =X_ReadXml.getInstance().getString("notenoughgpower1");
				cc.Info.GetComponent<Show_A_Moment>().show_time=1.0f;
			}
			else
			{
                ScendToAndroid.Instance.scend(ScendToAndroid.Instance.challengeButton);
				GameDatas.currentGameType=GameDatas.GameType.OneTime;
				cc.DecreaseUserPower();
                GameDatas.canFuhuo = true;
				GameDatas.loading.SetActive(true);
				Application.LoadLevelAsync("Game");
			}
			break;
            case  ButtonType.Map_Lock:
                Debug.Log("lock");
                break;
		case ButtonType.Sign_Lingqu:
			cc.gui_sign.SetActive(false);
			// An index above 6 is only logged; sign_money is still read at that index.
			if (GameDatas.sign_day_index>6)
			{
                Debug.Log("error");
			}
			GameDatas.USER_MONEY+=GameDatas.sign_money[GameDatas.sign_day_index];
			GameDatas.sign_day_index++;
			// Today's date is kept as a short date string in the current culture's format and
			// saved together with the advanced day index.
			GameDatas.sign_date = System.DateTime.Now.ToShortDateString();
			cc.ResetUI();
			GameDatas.SaveFile();
                break;

            case ButtonType.Buy_Gold:
                // Which gold pack is bought depends on the GameObject's name; any name other than
                // the three below buys nothing.
                string button_name = this.gameObject.name;
                switch (button_name)
                {

                    case "Button_Buy_1":
                        PurchaseAndroid.Instance.Purchase(PurchaseAndroid.PurchaseType.Buy_Gold_1);
                        break;
                    case "Button_Buy_2":
                        PurchaseAndroid.Instance.Purchase(PurchaseAndroid.PurchaseType.Buy_Gold_2);
                        break;
                    case "Button_Buy_3":
                        PurchaseAndroid.Instance.Purchase(PurchaseAndroid.PurchaseType.Buy_Gold_3);
                        break;
                }
                break;
            case ButtonType.Buy_Gold_Close:
                cc.GUI_AddGold.SetActive(false);
                cc.fx_jinbi.SetActive(false);
                ScendToAndroid.Instance.scend(ScendToAndroid.Instance.goldBuyCloseButton);
                break;
            case ButtonType.Libao_Lingqu:
                PurchaseAndroid.Instance.Purchase(PurchaseAndroid.PurchaseType.Buy_Libao1);                
                break;
            case ButtonType.Libao_Close:
                cc.gui_libao.SetActive(false);               
                break;
            case ButtonType.Libao_Open:
                cc.gui_libao.SetActive(true);               
                break;
                //更多游戏
            case ButtonType.MoreGame:
                Application.OpenURL("http://play.cn/"); 
                break;
                //排行榜
            case ButtonType.Paihang:
                ScendToAndroid.Instance.scend(ScendToAndroid.Instance.paihang);
                Debug.Log("dianji  paihang");
                break;

		}
	}
}
