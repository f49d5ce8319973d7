using UnityEngine;

/// <summary>
/// The lightning weapon button of the play scene: its icon once lightning is bought, and its glow.
/// </summary>
public class spt_Game_Button_CarWeapon : MonoBehaviour
{
	public Texture2D weaponicon;
	public GameObject glow;
}
