/*
 * Level progress display, hidden in endless and training modes. Each frame, progress is
 * drived_mile over the level's distance, capped at 1. The text keeps (1 - progress)*100 characters
 * of strW, and the bar moves right by up to 235 units; at 0.5 that is 50 characters and 117.5
 * units.
 */
using UnityEngine;

public class UI_Distance : MonoBehaviour
{
	public TextMesh blackText;
	public GameObject moveBar;
	private MainController mc;
	private Vector3 originPos;
	private float moveBarPosX=235;

	// Use this for initialization
	void Start ()
	{
		mc=GameObject.FindGameObjectWithTag("GameController").GetComponent<MainController>();
		if (GameDatas.currentGameType==GameDatas.GameType.EndlessTime||GameDatas.currentGameType==GameDatas.GameType.Training)
		{
			gameObject.SetActive(false);
		}
		blackText.text=GameDatas.strW;
		originPos=moveBar.transform.position;
	}
	
	// Update is called once per frame
	void Update ()
	{
		float progress=mc.drived_mile/LevelData.Level_Distance[GameDatas.selectLVIndex];
        if (progress > 1)
        {
            progress = 1;
        }
		blackText.text=GameDatas.strW.Substring(0,(int)((1-progress)*100));
		float barOffset=moveBarPosX*progress;
        if (barOffset > moveBarPosX)
        {
            barOffset = moveBarPosX;
        }
		moveBar.transform.position=new Vector3(originPos.x+barOffset-3,originPos.y,originPos.z);
	}
}
