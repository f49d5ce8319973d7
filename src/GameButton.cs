/*
 * End-of-run button whose action is picked by buttonType. A press inside its bounds, with no
 * margin, shows tex_pressed. A release inside them acts only if the press began on this button and
 * GameDatas.currentGameType is EndlessTime. Acting first sends the againbutton statistic through
 * ScendToAndroid, then starts an async scene load and leaves its handle and isLoading in
 * GameDatas. A release anywhere restores tex_released.
 */
using UnityEngine;

public class GameButton : MonoBehaviour {
	
	//公共变量
	public Texture2D tex_pressed;
	public Texture2D tex_released;
	private bool pressed;
	private MainController mc;
	
	//类型
	public GameButtonType buttonType;
	public enum GameButtonType{
		chongxintiaozhan,		//重新挑战
		toMainMenu,		//返回主菜单
	};
	
	// Use this for initialization
	void Start () {
		pressed = false;
		mc = GameObject.FindWithTag("GameController").GetComponent<MainController>();
	}
	
	// Update is called once per frame
	void Update () {
		//当按键按下
		if(Input.GetMouseButtonDown(0))
		{
			//检测正在同时进行的触摸动作
			Vector2 v = mc.guiCamera.ScreenToWorldPoint(Input.mousePosition);
			//判断触电是不是按下按钮的位置
			if(v.x > transform.position.x-transform.lossyScale.x/2 
				&& v.x < transform.position.x+transform.lossyScale.x/2)
			{
				if( v.y > transform.position.y-transform.lossyScale.y/2 
				&& v.y < transform.position.y+transform.lossyScale.y/2)
				{
					//设置纹理为按钮按下的样子
					if(!pressed)
					{
						pressed = true;
						if(tex_pressed)
						{
							renderer.material.mainTexture = tex_pressed;
						}
					}
					
				}
			}
		}
		//当按键放开时
		else if(Input.GetMouseButtonUp(0))
		{
			//检测正在同时进行的触摸动作
			Vector2 v = mc.guiCamera.ScreenToWorldPoint(Input.mousePosition);
			//判断触电是不是放开按钮的位置
			if(v.x > transform.position.x-transform.lossyScale.x/2 
				&& v.x < transform.position.x+transform.lossyScale.x/2)
			{
				if( v.y > transform.position.y-transform.lossyScale.y/2 
				&& v.y < transform.position.y+transform.lossyScale.y/2)
				{								
					//进入进一步处理放开按钮的位置
					if(pressed && GameDatas.currentGameType == GameDatas.GameType.EndlessTime)
					{
						ScendToAndroid.Instance.scend(ScendToAndroid.Instance.againbutton);
						//转变按钮功能
						switch(buttonType)
						{
							//返回主界面
						case GameButtonType.toMainMenu:
							// The loading overlay is shown only if one is assigned, and the load
							// starts either way.
							if(GameDatas.loading)
					        {
								GameDatas.loading.SetActive(true);
					        }
							GameDatas.isLoading = true;
					        // Returning to the main menu loads levelName[0] and also sets
					        // needToMap.
					        GameDatas.async = Application.LoadLevelAsync(GameDatas.levelName[0]);
							GameDatas.needToMap = true;
							break;
						//重新挑战
						case GameButtonType.chongxintiaozhan:
							//没体力不给跳转，这里不弹窗，在返回主界面的时候会弹窗
							if(GameDatas.USER_Power == 0)
							{
								// With zero power a message shows on mc.Info for 1 s, and the
								// break leaves the switch before any power is spent or any load
								// starts.
								mc.Info.GetComponent<TextMesh>().text = "体力值不足，需要去主界面购买!";
								mc.Info.GetComponent<Show_A_Moment>().show_time = 1.0f;
								break;
							}
							
							//先减掉体力
							mc.DecreaseUserPower();
							if(GameDatas.loading)
					        {
								GameDatas.loading.SetActive(true);
					        }
					        // Power is spent before the "Game" scene is reloaded, so a retry that
					        // reaches this point always costs power.
					        GameDatas.async = Application.LoadLevelAsync("Game");
							GameDatas.isLoading = true;
							
							break;
						}//end switch
						
					}//end if
					
				}//end if
			}//end if
			//如果原来是按下的状态，回到原来的样子
			if(pressed)
			{
				if(tex_released)
				{
					renderer.material.mainTexture = tex_released;
				}
				// Clearing pressed means a later release without a new press on this button does
				// nothing.
				pressed = false;
			}
		}//end if
	}
}
