using UnityEngine;

/// <summary>
/// Controller of the play scene, on its "GameController" object. While GAMESTATE is 1 the car
/// drives on: drived_mile grows, and the same distance adds to the using car's CAR_MOVED_DISTANCE.
/// </summary>
public class MainController : MonoBehaviour
{
	public static int GAMESTATE;	//1是游戏中，3是等待购买的回答

	public Camera guiCamera;
	public GameObject Info;
	public spt_PlayerGame sp;
	public GameObject LightningNum;
	public GameObject gui_button_lightning;
	public GameObject pre_fuhuo;	//复活面板
	public float drived_mile;
	public float speed = 20;	//每秒行驶的距离

	// Use this for initialization
	void Start ()
	{
		GAMESTATE = 1;
		LightningNum.GetComponent<TextMesh>().text = GameDatas.lightning_num.ToString();
	}

	// Update is called once per frame
	void Update ()
	{
		if (GAMESTATE == 1)
		{
			float distance = speed * Time.deltaTime;
			drived_mile += distance;
			GameDatas.CAR_MOVED_DISTANCE[GameDatas.USING_CAR_INDEX] += distance;
		}
	}

	public void DecreaseUserPower ()
	{
		GameDatas.USER_Power--;
		GameDatas.SaveFile();
	}

	//复活：血加满，车闪烁
	public void GameRecover ()
	{
		sp.car_real_hp = sp.car_basic_hp;
		sp.gameObject.AddComponent<MakeAlpha>();
	}
}
