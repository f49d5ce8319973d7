using UnityEngine;

/// <summary>
/// Flickers the object by moving it in y every 0.1 s, then puts y back to originPositionY and
/// removes itself.
/// </summary>
public class MakeInvincibleAnimate : MonoBehaviour {

	//公共变量
	[HideInInspector]	//在面板上隐藏
	public float originPositionY;	//物体原始位置
	
	
	//私有变量
	private float tempPositionY;
	
	//公共变量
	public float invincibleTime;
	
	//静态变量
	private static float timerBegin;
	/// <summary>
	/// The timers are static and shared by every instance; each Start restarts the window.
	/// </summary>
	private static float timerEnd;
	
	// Use this for initialization
	void Start () {
		timerBegin = Time.time;
		timerEnd = timerBegin + invincibleTime;
		// Start sets this to 0. The restore uses whatever value it holds at the end.
		originPositionY = 0.0f;
		// The sign flips each tick, so y alternates between 100 - 100 = 0 and 100 + 100 = 200.
		tempPositionY = -100.0f;
	}
	
	// Update is called once per frame
	void Update () {
		//如果时间还小于开始计时时间+持续时间
		if(Time.time < timerEnd)
		{
			//如果时间大于计时时间+0.1，即表明该切换物体的y值,target1覆盖will_Machine物体，飞走
			if(Time.time > (timerBegin+0.1f))
			{
				Vector3 v;
				//设置机器的位置来实现”消失“
				v = new Vector3(transform.position.x,100.0f+tempPositionY,transform.position.z);
				transform.position = v;
				timerBegin = Time.time;
				tempPositionY =-tempPositionY;
			}
		}
		else
		{
			//设置物体回到原来位置
			Vector3 v = new Vector3(transform.position.x,originPositionY,transform.position.z);
			transform.position = v;
			Destroy(this);
		}
		
	}
}
