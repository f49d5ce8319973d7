using UnityEngine;

/// <summary>
/// Forces the camera aspect to screenWidth / screenHeight, by default 960 / 640 = 1.5.
/// </summary>
public class SetResolution : MonoBehaviour {
	
	//公共变量
	public float screenWidth = 960.0f;
	public float screenHeight = 640.0f;
	
	// Use this for initialization
	void Start () {
		
		//计算宽度比
		float targetAspect = screenWidth / screenHeight;
		
		//设置摄像头的宽度比，才能得到正常缩放的Orthographic
		camera.aspect = targetAspect;
		
	}
	
	// Update is called once per frame
	void Update () {

	}
}
