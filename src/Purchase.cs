/*
 * Purchase-wait spinner driven by the static m_stateID. PurchaseItem sets Processing, then either
 * hands the id straight to PurchaseAndroid.AndroidCallback in debug mode or asks the Android
 * activity to "Buy" a pid mapped from four id strings. While Processing, Update shows the next of
 * 12 frames every 0.05 s. Once AndroidCallback sets MAIN, Update destroys the parent object.
 */
using UnityEngine;

public class Purchase : MonoBehaviour {
	public enum StateID {
		MAIN,
		Processing,
	}; 
	
	public static  StateID m_stateID;
	int counter=0;
	public Texture2D[] tex_loading_image;
	
	/// <summary>
	/// The first frame appears after 1 s and later ones every 0.05 s.
	/// </summary>
	private float timercount=1f;
	void Start () {
		
	}
	
	void Update () 
	{
		if(m_stateID == StateID.Processing)
		{
			timercount -= Time.deltaTime;
			if(timercount < 0f)
			{	
				timercount = 0.05f;
				this.renderer.material.mainTexture = tex_loading_image[counter];
				counter++;
				// Wrapping at 12 needs tex_loading_image to hold at least 12 textures.
				if(counter >= 12)
				{
					counter =0;
				}
			}
		}
		else if(m_stateID == StateID.MAIN)
		{
			GameObject.Destroy(this.transform.parent.gameObject);
		}
	}
		
	private AndroidJavaObject activity1 = null;
	public void PurchaseItem(string id)
	{
			m_stateID = StateID.Processing;
			int cash = 0;
			int diamond = 0;
			int pid = -1;
			if(id == "com.Jalrerix.bbracing.diamond1")
			{
				cash = 200;
				diamond = 0;
				pid = 0;
			}
			else if (id == "com.Jalrerix.bbracing.money1")
			{
				cash = 200;
				diamond = 0;
				pid = 2;
			}
			else if(id == "com.Jalrerix.bbracing.diamond2")
			{
				cash = 600;
				diamond = 0;
				pid = 1;
			}
			else if(id == "com.Jalrerix.bbracing.money2")
			{
				cash = 600;
				diamond = 0;
				pid = 3;
			}
		
		if(PurchaseAndroid.IsPurchaseDebug){
			PurchaseAndroid.Instance.AndroidCallback(id);		
		}
		else
		{

			// An id matching none of the four leaves pid at -1, and no Buy call is made.
			if(pid!=-1)
			{
				PurchaseAndroid.activity.Call("Buy",pid);
			}
		}			
	}

}
