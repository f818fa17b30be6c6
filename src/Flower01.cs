/*
 * Enemy emitter that repeatedly fires num rounds, one bullet per point in bulletPos with that
 * point's yaw, then waits intervalTime. Update starts the coroutine only while isShoot is set, and
 * the coroutine sets it again at the end, so only one cycle runs at a time.
 */
using UnityEngine;
using System.Collections;

public class Flower01 : FlowerAttribute
{


    void Start()
    {
        Init();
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

        for (int i = 0; i < num; i++)
        {
            for (int p = 0; p < bulletPos.Length; p++)
            {
                if (enabled)
                {
                    ObjectBuffer.InstantiateObject(bullet, bulletPos[p].position, Quaternion.Euler(0, bulletPos[p].eulerAngles.y, 0));
                }
            }
            yield return new WaitForSeconds(numTime);
        }

        yield return new WaitForSeconds(intervalTime);
        isShoot = true;

    }
}
