using UnityEngine;

/// <summary>
/// Persistent singleton that forwards statistic codes and game-over data to the Android activity.
/// Off Android, every call does nothing.
/// </summary>
public class ScendToAndroid : MonoBehaviour {
	
	public static ScendToAndroid Instance;
	
	/// <summary>
	/// These codes are public fields, so inspector values override the defaults. Callers pass the
	/// field, not a literal number.
	/// </summary>
	public int teach = 0;//教学关
	public int menu = 1;//主界面
	public int menuPhysicalBack = 2;//安卓物理返回
	public int menuBack = 3;//主界面返回
	public int endlessButton = 4;//无尽模式
	public int gameModeButton = 5;//关卡模式
	public int goldBuyButton = 6;//金币购买界面按钮
	public int goldBuyCloseButton = 7;//金币购买界面关闭按钮
	public int taskButton = 8;//任务按钮
	public int closeTaskButton = 9;//任务界面关闭按钮
	public int garageButton = 10;//车库按钮
	public int garageBackButton =11;//车库返回按钮
	public int setButton = 12;//设置按钮
	public int setBackButton = 13;//设置返回按钮
	public int leveBack = 14;//关卡模式返回
	public int leveLeft = 15;//关卡模式左箭头
	public int leveRight = 16;//关卡模式右箭头
	public int selectLeve = 17;//每个关卡的选中按钮
	public int closeSelectLeve = 18;//关卡模式的选中返回按钮
	public int challengeButton = 19;//关卡模式的挑战按钮
	public int pause = 20;//暂停按钮
	public int pauseToContinue = 21;//暂停的ta继续的按钮
	public int pauseReplay = 22;//暂停菜单的重玩按钮
	public int pauseExit = 23;//暂停菜单的退出按钮
	public int fuhuo = 24;//死亡的复活按钮
	public int fuhuoCancle = 25;//死亡的取消（放弃）按钮
	public int againbutton = 26;//无尽模式死亡菜单的重玩
	public int paihang = 27;//排行榜按钮
	
	public AndroidJavaClass jc;
	public AndroidJavaObject activity;
	
	void Awake(){
		Instance=this;
		// Kept across scene loads. Any instance that wakes later still overwrites Instance.
		DontDestroyOnLoad(this);
		//获取安卓类
		if(Application.platform == RuntimePlatform.Android)
		{
			// The lookup is skipped when both references are already set.
			if(jc == null || activity == null)
			{
				jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
				activity = jc.GetStatic<AndroidJavaObject>("currentActivity");
			}
		}
	}

	// Use this for initialization
	void Start () {
		
	}
	
	public void scend(int stat){//ta统计方法
		if(Application.platform == RuntimePlatform.Android)
		{
			// The method names must match the activity's Java methods: statistical here and
			// GameOver below.
			activity.Call("statistical",stat);
		}
	}
	
	public void scendGameOver(string str1,string str2,int i1,int i2,int i3,int i4){//死亡统计
		if(Application.platform == RuntimePlatform.Android)
		{
			activity.Call("GameOver",str1,str2,i1,i2,i3,i4);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
