/*
 * Self-clearing message: callers set the TextMesh text and show_time. Once the countdown drops
 * below zero, the text is cleared, type 0 also opens the gold panel and disables the collision
 * collider, and type returns to -1.
 */
using UnityEngine;

public class Show_A_Moment : MonoBehaviour
{
    [HideInInspector] public float show_time;
    private MenuController cc;
    [HideInInspector]public int type = -1;
	// Use this for initialization
	void Start ()
    {
        GetComponent<TextMesh>().text = "";
        cc=GameObject.FindGameObjectWithTag("GameController").GetComponent<MenuController>();
	}
	
	// Update is called once per frame
	void Update () {
	    if(show_time>0){
	        show_time-=Time.deltaTime;
	    }else if(show_time<0){
	        show_time=0;
	        GetComponent<TextMesh>().text = "";
		    if (type==0)
		    {
			    cc.fx_jinbi.SetActive(true);
			    cc.GUI_AddGold.SetActive(true);
				cc.collision.GetComponent<BoxCollider>().enabled=false;
		    }
		    type=-1;
	    }
	}
}
