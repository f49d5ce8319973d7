using UnityEngine;

/// <summary>
/// One day cell of the sign-in panel. SetActive shows the active look, and SetDeActive shows the
/// day info and the deactive look.
/// </summary>
public class UI_Sign : MonoBehaviour
{
	public GameObject active;
	public GameObject deactive;

	public GameObject dayInfo;


	public void SetActive()
	{
		dayInfo.SetActive(false);
		deactive.SetActive(false);
		active.SetActive(true);
	}
	public void SetDeActive()
	{
		active.SetActive(false);
		dayInfo.SetActive(true);
		deactive.SetActive(true);
	}

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
