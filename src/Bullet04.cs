/*
 * Enemy bullet moving forward at speed that, between time1 and time2 of its life, turns its yaw
 * toward the player.
 */
using UnityEngine;

public class Bullet04 : BulletAttribute
{

    public float time1;//开始跟随时间
    public float time2;//跟踪时间

    bool target = false;//是否跟随

    void Start()
    {
        Init();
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
                // Once t passes time2, the flag clears and the bullet keeps its last heading; t
                // pauses while the player is dead.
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
                    // At rate 8 it turns four times faster than at rate 2; at 60 fps each frame
                    // covers about 13% of the remaining yaw.
                    thisTrans.rotation = Quaternion.Lerp(thisTrans.rotation, Quaternion.Euler(0, targetRoation.eulerAngles.y, 0), Time.deltaTime * 8);
                }
            }

            thisTrans.Translate(Vector3.forward * Time.deltaTime * speed);
        }
    }
}
