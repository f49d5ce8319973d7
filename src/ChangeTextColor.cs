using UnityEngine;

/// <summary>
/// Applies the inspector colour once in Start; later changes to the field are not picked up.
/// </summary>
public class ChangeTextColor : MonoBehaviour {
	
	//公共变量
	public Color color;
	
	// Use this for initialization
	void Start () {
		//改变字体为当前颜色
		renderer.material.color = color;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
