/*
 * Emitter that fires one point at a time with intervalTime between points, also firing the same
 * index of bulletPos1 when that array is not empty. The cycle restarts right after the last
 * point's wait.
 */
using UnityEngine;
using System.Collections;

public class Flower08 : FlowerAttribute 
{
    public Transform[] bulletPos1;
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

        for (int p = 0; p < bulletPos.Length; p++)
        {
            if (enabled)
            {
                ObjectBuffer.InstantiateObject(bullet, bulletPos[p].position, Quaternion.Euler(0, bulletPos[p].eulerAngles.y, 0));
                // A non-empty bulletPos1 needs at least as many entries as bulletPos.
                if (bulletPos1.Length != 0)
                {
                    ObjectBuffer.InstantiateObject(bullet, bulletPos1[p].position, Quaternion.Euler(0, bulletPos1[p].eulerAngles.y, 0));
                }
            }
            yield return new WaitForSeconds(intervalTime);
        }

        isShoot = true;
    }
}
