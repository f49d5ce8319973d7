/*
 * Makes the renderer's materials blink for InvincibleTime seconds, then restores alpha 1 and
 * removes itself. About every 0.1 s it adds alphaStep to each cached colour and flips the step's
 * sign. The timers are static, so a newly started instance resets the timing it shares with any
 * others.
 */
using UnityEngine;
using System.Collections.Generic;
public class MakeAlpha : MonoBehaviour {

	//私有成员
	private static float timerBegin;
	private static float timerEnd;
	private List<Material> mats;
	private Color[] colors;
	private float alphaStep=-0.99f;
	
	//公共成员
	public float InvincibleTime = 1.5f;
	
	// Use this for initialization
	void Start () {
		timerBegin = Time.time;
		timerEnd = Time.time + InvincibleTime;
		colors=new Color[renderer.materials.Length];
		mats=new List<Material>();
		for(int i=0;i<renderer.materials.Length;i++)
		{
			mats.Add(renderer.materials[i]);
			colors[i]=renderer.materials[i].color;
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		//如果时间还未超出开始计时时间和持续时间之和
		if(Time.time < timerEnd)
		{
			//如果持续时间大于等于动画时间长度+开始计时时间
			if(Time.time > timerBegin + 0.1f)
			{
				//修改Alpha的值实现闪烁
				for(int i=0;i<mats.Count;i++)
				{
					// Starting from alpha 1, the alpha goes 1 - 0.99 = 0.01, then back to 1.0, and
					// so on.
					colors[i].a += alphaStep;
					mats[i].color = colors[i];
				}
				timerBegin = Time.time;
				alphaStep = -alphaStep;
			}
		}
		else
		{
			for(int i=0;i<mats.Count;i++)
			{
				colors[i].a = 1.0f;
				mats[i].color = colors[i];
			}
			
			// This removes only the component, and the object stays.
			Destroy(this);
		}
		
	}
}
