/*
 * Emitter whose spawn points are the children of parent. At the start of each cycle it turns
 * parent's yaw toward the player, which swings every child point, then fires num rounds from the
 * projected points.
 */
using UnityEngine;
using System.Collections;

public class Flower04 : FlowerAttribute 
{

    private Quaternion angle;
    public Transform parent;


    void Start()
    {
        Init();

        // Replaces the inspector bulletPos with parent's children in child order; this local num
        // is the child count and shadows the round-count field.
        int num = parent.GetChildCount();
        bulletPos = new Transform[num];
        for (int i = 0; i < num; i++)
        {
            bulletPos[i] = parent.GetChild(i);
        }
    }


    new public void Update()
    {
        if (isShoot)
        {
            isShoot = false;
            StartCoroutine(Flower());
        }
    }


    IEnumerator Flower()
    {
        yield return new WaitForSeconds(0);


        // With no player, the previous aim is reused.
        if (PCManager.PCManagerScript.pcObj)
        {
            angle = Quaternion.LookRotation(PCManager.PCManagerScript.pcObj.position - CountTarget(parent));
        }

        parent.eulerAngles = new Vector3(0, angle.eulerAngles.y, 0);

        for (int i = 0; i < num; i++)
        {
            for (int p = 0; p < bulletPos.Length; p++)
            {
                if (enabled)
                {
                    ObjectBuffer.InstantiateObject(bullet, CountTarget(bulletPos[p]), Quaternion.Euler(0, bulletPos[p].eulerAngles.y, 0));
                }
            }
            yield return new WaitForSeconds(numTime);
        }

        yield return new WaitForSeconds(intervalTime);
        isShoot = true;

    }
}
