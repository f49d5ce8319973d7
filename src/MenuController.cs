/*
 * Runs the menu scene from its controller object. Awake publishes the instance. Start loads the
 * save, shows the car in use, fills the texts, colours each level and decides whether the sign-in
 * panel opens. Update turns the host's touch into messages: a press sends ButtonDown to the button
 * under it, and a release sends ButtonUp only over that same button, then ButtonReset. The public
 * methods change the car, money or power; those that spend save at once and call ResetUI.
 */
using UnityEngine;
using System;

/// <summary>
/// Controller of the menu scene, on its "GameController" object. It loads the save, shows the
/// player's money, power and car, colours the level map, offers the daily sign-in, and routes
/// touches to the menu buttons (NewButton, Level_Button) through their ButtonDown, ButtonUp and
/// ButtonReset.
/// </summary>
public class MenuController : MonoBehaviour
{
	/// <summary>
	/// Set in Awake, so it points to the latest menu controller.
	/// </summary>
	public static MenuController Instance;
	/// <summary>
	/// Can rest on a locked car while USING_CAR_INDEX keeps the last owned one.
	/// </summary>
	public static int select_car_index;	//车库里选中的车

	//摄像机
	public Camera guiCamera;
	public GameObject camera3d;
	//界面
	public GameObject gui_main;
	public GameObject gui_other;
	public GameObject gui_garage;
	public GameObject gui_map;
	public GameObject gui_sign;
	public GameObject gui_libao;
	public GameObject GUI_AddGold;
	public GameObject GUI_Renwu;
	public GameObject GUI_QuitWindow;
	public GameObject GUI_SettingWindow;
	public GameObject GUI_Setting_About;
	public GameObject GUI_LevelStart;
	public GameObject garage_panel;	//车库打开时的面板和左右箭头
	public GameObject loading;
	public GameObject collision;	//挡住所有按钮
	public GameObject Info;
	public GameObject fx_jinbi;
	//按钮
	public GameObject[] buttons;	//所有接收触摸的按钮
	public GameObject Button_Return;
	public GameObject button_wujing;
	public GameObject button_bisai;
	public GameObject button_buyCar;
	public GameObject button_libao;
	public GameObject shenji;
	public GameObject Renwu_Lingqu;
	public GameObject Renwu_finish;
	//车
	public GameObject[] cars;
	public GameObject car_unlock;
	public GameObject car_price;
	public GameObject car_price_buy;
	public int shenji_price = 200;	//升级一次的金币
	//文字
	public TextMesh text_money;
	public TextMesh text_power;
	public TextMesh text_carLevel;
	//地图
	public int mapNums = 3;
	public GameObject[] Map;
	public GameObject map_unlock;
	public UI_Level[] levels;
	public UI_Sign[] signs;
	public Material dotRed;
	public Material dotGreen;
	public Material mapButtonRed;
	public Material mapButtonGreen;
	public Material starHuang;
	//关卡面板
	public TextMesh Level_Name;
	public TextMesh Level_Description;
	public TextMesh Level_Jiangli_jinbi;
	public TextMesh Level_TargetDescription;
	public GameObject Level_Tiaozhan;
	public GameObject Level_TiaozhanAgain;
	public MeshRenderer[] Level_Start_Star;
	public Material mapStar_huang;
	public Material mapStar_hui;

	/// <summary>
	/// Held from the frame of the press to the frame of the release.
	/// </summary>
	private GameObject pressed;	//按下的按钮

	void Awake ()
	{
		Instance = this;
	}

	// Use this for initialization
	void Start ()
	{
		// Loads first, so everything below shows saved values.
		GameDatas.LoadFile();
		GameDatas.loading = loading;
		select_car_index = GameDatas.USING_CAR_INDEX;
		SetNewCar(select_car_index);
		ResetUI();
		//已通过的关卡和下一关是绿色，其余是红色
		for (int i = 0; i < levels.Length; i++)
		{
			// With currentLevel 2, levels 0 to 2 are green and level 3 onward is red.
			if (i <= GameDatas.currentLevel)
			{
				levels[i].SetGreen(i);
			}
			else
			{
				levels[i].SetRed();
			}
		}
		//每日签到：今天还没签，七天还没签完
		gui_sign.SetActive(GameDatas.sign_date != DateTime.Now.ToShortDateString() && GameDatas.sign_day_index < 7);
		for (int i = 0; i < signs.Length; i++)
		{
			if (i < GameDatas.sign_day_index)
			{
				signs[i].SetActive();
			}
			else
			{
				signs[i].SetDeActive();
			}
		}
		//从游戏返回时直接打开地图
		if (GameDatas.needToMap)
		{
			button_bisai.GetComponent<NewButton>().ButtonActive();
			GameDatas.needToMap = false;
		}
	}

	// Update is called once per frame
	void Update ()
	{
		// While blocked, a release goes unseen and pressed stays set until a later release.
		if (collision.GetComponent<BoxCollider>().enabled)
		{
			return;
		}
		if (Input.GetMouseButtonDown(0))
		{
			pressed = ButtonAt(Input.mousePosition);
			if (pressed)
			{
				pressed.SendMessage("ButtonDown");
			}
		}
		else if (Input.GetMouseButtonUp(0) && pressed)
		{
			// Sliding off the button before release cancels its ButtonUp, but ButtonReset is sent
			// either way and pressed is cleared.
			if (ButtonAt(Input.mousePosition) == pressed)
			{
				pressed.SendMessage("ButtonUp");
			}
			pressed.SendMessage("ButtonReset");
			pressed = null;
		}
	}

	//触点下的按钮，只看显示着的
	private GameObject ButtonAt (Vector3 touch)
	{
		Vector2 v = guiCamera.ScreenToWorldPoint(touch);
		foreach (GameObject button in buttons)
		{
			Transform t = button.transform;
			// Inactive buttons are skipped and edges are excluded: a button at (30, 30) scaled 40
			// takes touches with x and y strictly between 10 and 50.
			if (button.activeInHierarchy
				&& v.x > t.position.x-t.lossyScale.x/2 && v.x < t.position.x+t.lossyScale.x/2
				&& v.y > t.position.y-t.lossyScale.y/2 && v.y < t.position.y+t.lossyScale.y/2)
			{
				return button;
			}
		}
		return null;
	}

	public void PlaySoundOneShot (AudioClip clip)
	{
		GetComponent<AudioSource>().PlayOneShot(clip);
	}

	public void OpenGarage (bool open)
	{
		garage_panel.SetActive(open);
	}

	//显示第index辆车，没有的车显示解锁和价格
	public void SetNewCar (int index)
	{
		for (int i = 0; i < cars.Length; i++)
		{
			cars[i].SetActive(i == index);
		}
		// An unowned car shows its unlock art and price and hides the play and upgrade buttons.
		bool locked = GameDatas.CAR_LOCK[index] != 1;
		car_unlock.SetActive(locked);
		car_price.SetActive(locked);
		car_price_buy.SetActive(locked);
		button_wujing.SetActive(!locked);
		button_bisai.SetActive(!locked);
		shenji.SetActive(!locked);
	}

	//下一辆或上一辆车，拥有的车就换上
	public void SetCar (bool next)
	{
		// Adding Length - 1 steps back without going negative: with 5 cars, back from 0 gives 4
		// and on from 4 gives 0.
		select_car_index = (select_car_index + (next ? 1 : cars.Length - 1)) % cars.Length;
		SetNewCar(select_car_index);
		if (GameDatas.CAR_LOCK[select_car_index] == 1)
		{
			GameDatas.USING_CAR_INDEX = select_car_index;
		}
	}

	public void ResetUI ()
	{
		text_money.text = GameDatas.USER_MONEY.ToString();
		text_power.text = GameDatas.USER_Power + "/" + GameDatas.Max_User_Power;
		text_carLevel.text = "Lv " + GameDatas.CAR_LEVEL[GameDatas.USING_CAR_INDEX];
		Renwu_Lingqu.SetActive(!GameDatas.renwu_hasGetJinbi);
		Renwu_finish.SetActive(GameDatas.renwu_hasGetJinbi);
		button_libao.SetActive(!GameDatas.libao_hasLingqu);
	}

	//升级使用中的车，金币不够就提示，然后打开金币商店
	public void AddCarLevel ()
	{
		// Exactly the price is enough: 200 coins buy one level.
		if (GameDatas.USER_MONEY >= shenji_price)
		{
			GameDatas.USER_MONEY -= shenji_price;
			GameDatas.CAR_LEVEL[GameDatas.USING_CAR_INDEX]++;
			GameDatas.SaveFile();
			ResetUI();
			collision.GetComponent<BoxCollider>().enabled = false;
		}
		else
		{
			// The message text is looked up by key through X_ReadXml.
			Info.GetComponent<TextMesh>().text = X_ReadXml.getInstance().getString("notenoughmoney");
			Info.GetComponent<Show_A_Moment>().show_time = 1.0f;
			Info.GetComponent<Show_A_Moment>().type = 0;
		}
	}

	public void DecreaseUserPower ()
	{
		GameDatas.USER_Power--;
		GameDatas.SaveFile();
		ResetUI();
	}
}
