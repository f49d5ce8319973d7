/*
 * Lane-change touch button that works only while MainController.GAMESTATE is 1. A press is
 * hit-tested in GUI-camera world space against the object's position and lossyScale, and the first
 * hit swaps in the pressed texture and calls spt_PlayerGame.ChangeLane. A release anywhere
 * restores the released texture and clears the pressed flag, so holding a finger down gives one
 * lane change, not one per frame.
 */
using UnityEngine;

public class ButtonMove : MonoBehaviour {
	
	//公共变量
	public Texture2D tex_pressed;
	public Texture2D tex_released;
	private bool pressed;
	private MainController mc;
	private spt_PlayerGame sp;
	
	//移动方向
	public int type=0;
	// Use this for initialization
	void Start () {
		pressed = false;
		mc = GameObject.FindWithTag("GameController").GetComponent<MainController>();
		sp = GameObject.FindGameObjectWithTag("Player").GetComponent<spt_PlayerGame>();
	}
	
	// Update is called once per frame
	void Update () {
		//当按键按下
		if(Input.GetMouseButtonDown(0) && MainController.GAMESTATE == 1)
		{
			//检测正在同时进行的触摸动作
			Vector2 v = mc.guiCamera.ScreenToWorldPoint(Input.mousePosition);
			//判断触电是不是按下按钮的位置
			if(v.x > transform.position.x-transform.lossyScale.x/2-transform.lossyScale.x*0.3f 
				&& v.x < transform.position.x+transform.lossyScale.x/2+transform.lossyScale.x*0.3f)
			{
				// The press area is widened by 30% of the scale on each side, making it 1.6 times
				// the scale overall: at x 0 with scale 2 it accepts -1.6 to 1.6.
				if( v.y > transform.position.y-transform.lossyScale.y/2-transform.lossyScale.y*0.3f 
				&& v.y < transform.position.y+transform.lossyScale.y/2+transform.lossyScale.y*0.3f)
				{
					//设置纹理为按钮按下的样子
					if(!pressed)
					{
						pressed = true;
						if(tex_pressed)
						{
							renderer.material.mainTexture = tex_pressed;
						}
						//开启汽车变换方向
						if(type==0)
						{
							// Type 0 passes 1 and every other type value passes 2.
							sp.ChangeLane(1);
						}
						else
						{
							sp.ChangeLane(2);
						}
					}
					
				}
			}
		}
		//当按键放开时
		else if(Input.GetMouseButtonUp(0) && MainController.GAMESTATE == 1)
		{
			//检测正在同时进行的触摸动作
			Vector2 v = mc.guiCamera.ScreenToWorldPoint(Input.mousePosition);
			//判断触电是不是放开按钮的位置
			if(v.x > transform.position.x-transform.lossyScale.x/2 
				&& v.x < transform.position.x+transform.lossyScale.x/2)
			{
				// The release test uses the unwidened bounds, and its branch is empty, so the
				// reset below runs wherever the finger lifts.
				if( v.y > transform.position.y-transform.lossyScale.y/2 
				&& v.y < transform.position.y+transform.lossyScale.y/2)
				{
					//进入进一步处理放开按钮的位置
					if(pressed)
					{
						
					}
					
				}
			}
			//如果原来是按下的状态，回到原来的样子
			if(pressed)
			{
				if(tex_released)
				{
					renderer.material.mainTexture = tex_released;
				}
				pressed = false;
			}
		}
	}
}
