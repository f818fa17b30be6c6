/*
 * Enemy bullet that flies straight along its starting facing at speed plus a fixed 6 units per
 * second, and is removed early when PCManager.destroyNpcBullet is set.
 */
using UnityEngine;

public class Bullet02 : BulletAttribute
{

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
            thisTrans.Translate(Vector3.forward * 6 * Time.deltaTime);
            thisTrans.Translate(Vector3.forward * Time.deltaTime * speed);
        }

    }



}
