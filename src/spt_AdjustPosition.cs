using UnityEngine;

/// <summary>
/// Centers this object in the view of the camera tagged "guiCamera" once, keeping its current z as
/// the depth.
/// </summary>
public class spt_AdjustPosition : MonoBehaviour
{
    private Camera guiCamera;

    // Use this for initialization
    void Start()
    {

        guiCamera = GameObject.FindWithTag("guiCamera").GetComponent<Camera>();
        if (guiCamera)
        {
            transform.position = guiCamera.ScreenToWorldPoint(new Vector3(Screen.width / 2, Screen.height / 2, transform.position.z));

        }


    }

    // Update is called once per frame
    void Update()
    {

    }
}
