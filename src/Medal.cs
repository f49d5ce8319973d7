using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// textures needs at least 3 entries, since index 2 is read.
/// </summary>
public class Medal : MonoBehaviour {

	//公共变量
	public List<Texture> textures;	//每个progress都需要3个指示奖牌的图片，0是暗的，1是中的（铜色），2是亮的（金色）
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		//如果金奖已经达成，会删除指示奖牌
		if(GameDatas.CAR_MOVED_DISTANCE[GameDatas.USING_CAR_INDEX] > 50000.0f)
		{
			// Above 50000 the indicator is destroyed. Above 10000 it uses index 2, and above 5000
			// index 1. At 5000 or below the texture is left unchanged.
			Destroy(gameObject);
		}
		//如果中级奖牌已经达成，则颜色变为金色
		else if(GameDatas.CAR_MOVED_DISTANCE[GameDatas.USING_CAR_INDEX] > 10000.0f)
		{
			renderer.material.mainTexture = textures[2];
		}
		//如果低级奖牌已经达成，则颜色变为铜色
		else if(GameDatas.CAR_MOVED_DISTANCE[GameDatas.USING_CAR_INDEX] > 5000.0f)
		{
			renderer.material.mainTexture = textures[1];
		}
		//否则为暗色
	}
}
