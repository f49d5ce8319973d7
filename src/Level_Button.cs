/*
 * Level-select button for the menu map: pressing plays a sound, releasing starts a 0.1 s timer,
 * and when that runs out ButtonActive fills MenuController's level-start panel with the data for
 * level LV_Index and shows it. Separately, Update pulses the button's scale in an endless loop.
 * The MenuController reference is found by the GameController tag in Start, so the press callbacks
 * rely on Start having run first.
 */
using UnityEngine;

public class Level_Button : MonoBehaviour
{
	public int LV_Index;
	public AudioClip ds_pressed;
	private float delay_time;
    private MenuController cc;
    private Vector3 target_scale;
    private Vector3 origin_scale;
    private float time;
    private float time_scale = 1.5f;

	// Use this for initialization
	void Start ()
	{
        cc=GameObject.FindGameObjectWithTag("GameController").GetComponent<MenuController>();
		delay_time = 0;
        origin_scale = this.transform.localScale;
        // This is the shrunken scale the pulse eases toward: 10 units smaller in x and 13.75
        // smaller in y, with z unchanged.
        target_scale = new Vector3(origin_scale.x - 10, origin_scale.y - 13.75f, origin_scale.z);
        time = time_scale;
	}
	
	// Update is called once per frame
	void Update ()
    {
        if (delay_time > 0)
        {
            delay_time -= Time.deltaTime;
            if (delay_time <= 0)
            {
                ButtonActive();
            }
        }
        // time counts down from 1.5. While it is above 0 the button eases toward the shrunken
        // scale, and from 0 to -1.5 it eases back toward the original. It then resets, so one
        // pulse lasts about 3 s. Lerp by deltaTime closes that fraction of the remaining gap each
        // frame, so neither scale is reached exactly.
        time -= Time.deltaTime;
        if (time > 0)
        {
            this.transform.localScale = Vector3.Lerp(this.transform.localScale, target_scale, 1 * Time.deltaTime);
        }
        else
        {
            this.transform.localScale = Vector3.Lerp(this.transform.localScale, origin_scale, 1 * Time.deltaTime);
            if (time < -1 * time_scale)
            {
                time = time_scale;
            }
            
        }
	}
	//按下
	public void ButtonDown()
	{
		cc.PlaySoundOneShot(ds_pressed);
	}
	//释放
	public void ButtonUp()
	{
		delay_time = 0.1f;
	}
	//复位
	public void ButtonReset()
	{
	}

	//点击
	public void ButtonActive ()
	{
		// LV_Index is 1-based, so level 1 maps to index 0 in the LevelData and GameDatas arrays.
		GameDatas.selectLVIndex = LV_Index - 1;
        cc.Level_Name.text = LevelData.Level_Name[GameDatas.selectLVIndex];
        cc.Level_Description.text = LevelData.Level_Description[GameDatas.selectLVIndex];
        cc.Level_Jiangli_jinbi.text = LevelData.Level_Jiangli_Jinbi[GameDatas.selectLVIndex].ToString();
        cc.Level_TargetDescription.text = "Finish in " + LevelData.Level_FinishedTime[GameDatas.selectLVIndex].ToString() + "s";
        if (GameDatas.currentLevel > GameDatas.selectLVIndex)
        {
            cc.Level_Tiaozhan.SetActive(false);
            cc.Level_TiaozhanAgain.SetActive(true);
        }
        else
        {
            cc.Level_Tiaozhan.SetActive(true);
            cc.Level_TiaozhanAgain.SetActive(false);
        }

        // The star count sets that many of the three stars to mapStar_huang and the rest to
        // mapStar_hui; any other value, such as 0, greys all three.
        if (GameDatas.Level_Star[GameDatas.selectLVIndex] == 3)
        {
            cc.Level_Start_Star[0].material = cc.mapStar_huang;
            cc.Level_Start_Star[1].material = cc.mapStar_huang;
            cc.Level_Start_Star[2].material = cc.mapStar_huang;
        }
        else if (GameDatas.Level_Star[GameDatas.selectLVIndex] == 2)
        {
            cc.Level_Start_Star[0].material = cc.mapStar_huang;
            cc.Level_Start_Star[1].material = cc.mapStar_huang;
            cc.Level_Start_Star[2].material = cc.mapStar_hui;
        }
        else if (GameDatas.Level_Star[GameDatas.selectLVIndex] == 1)
        {
            cc.Level_Start_Star[0].material = cc.mapStar_huang;
            cc.Level_Start_Star[1].material = cc.mapStar_hui;
            cc.Level_Start_Star[2].material = cc.mapStar_hui;
        }
        else
        {
            cc.Level_Start_Star[0].material = cc.mapStar_hui;
            cc.Level_Start_Star[1].material = cc.mapStar_hui;
            cc.Level_Start_Star[2].material = cc.mapStar_hui;
        }
        ScendToAndroid.Instance.scend(ScendToAndroid.Instance.selectLeve);
        cc.GUI_LevelStart.SetActive(true);
       
	}
}
