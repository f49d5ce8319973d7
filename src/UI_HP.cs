using UnityEngine;

/// <summary>
/// Health bar. It shows strW minus one character per percent of HP left, plus the "life" label with
/// the current and base HP.
/// </summary>
public class UI_HP : MonoBehaviour
{
	private MainController mc;
	public TextMesh text;
	public TextMesh hptext;

	// Use this for initialization
	void Start ()
	{
		mc=GameObject.FindGameObjectWithTag("GameController").GetComponent<MainController>();
        text.text = "";
	}
	
	// Update is called once per frame
	void Update () {
        // Example: 30 of 120 HP gives hpPercent 25, so 75 characters are shown. HP above base or
        // below 0 would push Substring out of range.
        int hpPercent = (int)(((float)mc.sp.car_real_hp / mc.sp.car_basic_hp) * 100);
        text.text = GameDatas.strW.Substring(0, 100 - hpPercent);
		hptext.text=X_ReadXml.getInstance().getString("life")+"           "+mc.sp.car_real_hp+"/"+mc.sp.car_basic_hp;
	}
}
