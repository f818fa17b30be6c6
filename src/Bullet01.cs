/*
 * Enemy bullet that flies forward and, during part of its life, turns its heading toward the
 * player. The turning window is timed by the inherited t counter, which the base class resets on
 * each enable. The death effect is placed on the camera sightline through the bullet rather than
 * at its raw position.
 */
using UnityEngine;

public class Bullet01 : BulletAttribute
{

    public Transform obj;//需要跟随的对象
    public float time1;//开始跟随时间
    public float time2;//跟踪时间

    private bool target = false;//是否跟随
    private Ray ray;//跟踪方式，从摄像机跟踪
    private float a;//相机向下的倾斜角度
    private float h;//抛物线算法里面的高度，抛物线应该是摄像机与玩家的垂直距离*n

    void Start()
    {
        Init();
    }


    /// <summary>
    /// 凸显透视目标
    /// </summary>
    public Vector3 Perspective(Vector3 targetPos)
    {
        // Returns the point on the camera-to-target line that lies 15 units below the camera. The
        // ray's downward part is cos a, so a length of 15/cos a drops exactly 15. With a = 60°,
        // that length is 30.
        ray = new Ray(UIManager.UIManagerScript.gameCameraTrans.position, targetPos - UIManager.UIManagerScript.gameCameraTrans.position);//从相机发射射线
        a = Vector3.Angle(ray.direction, Vector3.down);//通过射线方向与地面的夹角，获得射线与相机到玩家连线的夹角
        return ray.GetPoint(15 / Mathf.Cos(a / 180 * Mathf.PI));//获取指定距离射线上的点
    }

    new void Update()
    {
        if (PCManager.destroyNpcBullet)
        {
            DestroyObj();
            return;
        }


        if (UIManager.UIManagerScript.uiState == UIManager.UISTATE.GameRun)
        {


            if (PCManager.PCManagerScript.pcState != PCManager.PCSTATE.death)
            {
                // t only advances while the player lives. Tracking turns on once t passes time1
                // and off after time2, and the Lerp at rate 2 turns only the yaw, part of the way
                // each frame.
                t += Time.deltaTime;
                if (t > time2)
                {
                    target = false;
                }
                else if (t > time1)
                {
                    target = true;
                }
                if (target && PCManager.PCManagerScript.pcObj)
                {
                    Quaternion targetRoation = Quaternion.LookRotation(PCManager.PCManagerScript.pcObj.position - thisTrans.position);
                    thisTrans.rotation = Quaternion.Lerp(thisTrans.rotation, Quaternion.Euler(0, targetRoation.eulerAngles.y, 0), Time.deltaTime * 2);
                }
            }


            thisTrans.Translate(Vector3.forward * Time.deltaTime * 6);
            thisTrans.Translate(Vector3.forward * Time.deltaTime * speed);
        }
    }


    //销毁自己
    public override void DestroyObj()
    {
        ObjectBuffer.DestroyBufferObject(gameObject);
        if (destroyParticle)
        {
            Instantiate(destroyParticle, Perspective(thisTrans.position), thisTrans.rotation);
        }
    }
}
