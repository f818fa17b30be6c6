/*
 * Shared settings and helpers for the emitters derived from it: prefabs and spawn points, round
 * count and timings, and a projection of spawn points along the camera sightline. isShoot starts
 * true, so each derived emitter launches its first cycle on its first Update.
 */
using UnityEngine;


public class FlowerAttribute : MonoBehaviour
{
    static public bool isStartEnable = true;

    public GameObject bullet;
    public GameObject bullet2;
    public Transform[] bulletPos;//发射子弹的位置
    public float shootTime;      //发射子弹的时间（相对于编辑开始时间）
    public float intervalTime;   //相邻两次连续发射的间隔时间
    public int num = 1;          //发射子弹数目
    public float numTime;        //发射子弹的间隔时间


    public GameObject effects;

    protected Transform thisTrans;
    protected GameObject thisObj;
    protected bool isShoot = true;

    protected GameObject curBullet;



    // Use this for initialization
    public void Init()
    {
        if (thisTrans == null)
        {
            thisTrans = transform;
        }
        if (thisObj == null)
        {
            thisObj = thisTrans.gameObject;
        }
    }


    public void OnEnable()
    {
    }

    /// <summary>
    /// 计算目标点
    /// </summary>
    /// <param name="tra"></param>
    /// <returns></returns>
    Ray ray;//跟踪方式，从摄像机跟踪
    float a;//相机向下的倾斜角度
    public Vector3 CountTarget(Transform tra)
    {
        ray = new Ray(UIManager.UIManagerScript.gameCameraTrans.position, tra.position - UIManager.UIManagerScript.gameCameraTrans.position);//从相机发射射线
        a = Vector3.Angle(ray.direction, Vector3.down);//通过射线方向与地面的夹角，获得射线与相机到玩家连线的夹角
        // Moves the point along the camera ray to UIManager.h below the camera, at a length of
        // h/cos a. With h 15 and a 60°, that is 30 units.
        return ray.GetPoint(UIManager.h / Mathf.Cos(a / 180 * Mathf.PI));//获取指定距离射线上的点
    }
}
