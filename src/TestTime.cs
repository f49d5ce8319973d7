using UnityEngine;
using System;

/// <summary>
/// Power regenerates by one every 70 seconds, up to 10, and the remaining time is shown in its
/// TextMesh.
/// </summary>
public class TestTime : MonoBehaviour
{
    private DateTime powerLastSaveTime;
    private DateTime targetTime;
    private int currentPower=5;
    private int maxPower=10;
    private int powerUpdateTime=70;//以秒为单位
	// Use this for initialization
	void Start ()
    {
        powerLastSaveTime = DateTime.Now;
	}
	
	// Update is called once per frame
	void Update () {
        if (currentPower < maxPower)
        {
            targetTime = powerLastSaveTime.AddSeconds(powerUpdateTime);
            // Takes five characters from index 3 of the TimeSpan string, which is the "mm:ss" part
            // of "hh:mm:ss". Once the target time has passed, the span is zero, not negative.
            String str = (DateTime.Now >= targetTime ? TimeSpan.Zero : targetTime.Subtract(DateTime.Now)).ToString().Substring(3,5);

            if (DateTime.Now >= targetTime)
            {
                // The timer restarts from now rather than from targetTime, so any frame overshoot
                // is lost.
                powerLastSaveTime = DateTime.Now;
                currentPower += 1;
            }

            this.gameObject.GetComponent<TextMesh>().text = str;
          
        }else{
            Debug.Log("体力值已经最大");
        }
	    
	}
}
