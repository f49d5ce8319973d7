using UnityEngine;

/// <summary>
/// Draws a fixed label 20 px above the bottom-left of the screen.
/// </summary>
public class UI_Test : MonoBehaviour
{
	
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	}

	void OnGUI()
	{ 
		GUI.Label(new Rect(20,Screen.height-20,500f,20f),"Example Studio");
	}
}
