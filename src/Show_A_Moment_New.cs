/*
 * Countdown with no text: once show_time drops below zero, type 0 disables the collision
 * BoxCollider and type resets to -1. A show_time of exactly 0 stays idle.
 */
using UnityEngine;

public class Show_A_Moment_New : MonoBehaviour
{
	[HideInInspector] public float show_time;
	private MenuController cc;
	[HideInInspector]public int type = -1;

	// Use this for initialization
	void Start ()
	{
		cc=GameObject.FindGameObjectWithTag("GameController").GetComponent<MenuController>();
	}
	
	// Update is called once per frame
	void Update () {
		if(show_time>0){
			show_time-=Time.deltaTime;
		}else if(show_time<0){
			show_time=0;
			if (type==0)
			{
				cc.collision.GetComponent<BoxCollider>().enabled=false;
			}
			type=-1;
		}
	}
}
