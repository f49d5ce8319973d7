/*
 * Marker for one level on the menu map, painted with materials held by MenuController.Instance.
 * SetRed applies the red dot and button. SetGreen applies the green ones and turns as many of the
 * three stars yellow as GameDatas.Level_Star stores at mapindex.
 */
using UnityEngine;

public class UI_Level : MonoBehaviour
{
    public MeshRenderer dot;
    public MeshRenderer button;

    public MeshRenderer[] star;

    private float rotateTime=1;//无旋转时间
    private float rotateSpeedMax=5;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void SetRed()
    {
        dot.material = MenuController.Instance.dotRed;
        button.material = MenuController.Instance.mapButtonRed;
    }

    public void SetGreen(int mapindex)
    {
        dot.material = MenuController.Instance.dotGreen;
        button.material = MenuController.Instance.mapButtonGreen;
        if (GameDatas.Level_Star[mapindex] == 3)
        {
            star[0].material = MenuController.Instance.starHuang;
            star[1].material = MenuController.Instance.starHuang;
            star[2].material = MenuController.Instance.starHuang;
        }
        else if (GameDatas.Level_Star[mapindex] == 2)
        {
            star[0].material = MenuController.Instance.starHuang;
            star[1].material = MenuController.Instance.starHuang;          
        }
        else if (GameDatas.Level_Star[mapindex] == 1)
        {
            star[0].material = MenuController.Instance.starHuang;      
        }
    }
}
