using UnityEngine;

/// <summary>
/// The player's car, tagged "Player". It drives in one of 3 lanes, starting in the middle one;
/// its HP grows with the using car's level.
/// </summary>
public class spt_PlayerGame : MonoBehaviour
{
	public int car_basic_hp;
	public int car_real_hp;
	public float lane_width = 100;
	private int lane = 1;	//0左，1中，2右

	// Use this for initialization
	void Start ()
	{
		car_basic_hp = 80 + 20 * GameDatas.CAR_LEVEL[GameDatas.USING_CAR_INDEX];
		car_real_hp = car_basic_hp;
	}

	//1向左换道，2向右换道
	public void ChangeLane (int direction)
	{
		int move = direction == 1 ? -1 : 1;
		if (lane + move < 0 || lane + move > 2)
		{
			return;
		}
		lane += move;
		transform.position = new Vector3(transform.position.x + move * lane_width, transform.position.y, transform.position.z);
	}
}
