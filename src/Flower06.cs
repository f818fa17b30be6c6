/*
 * Emitter that sweeps a fan. Each round fires all points at one shared yaw, which starts num*5
 * degrees to one side of the first point's yaw and moves by a growing step each round.
 */
using UnityEngine;
using System.Collections;

public class Flower06 : FlowerAttribute
{

    public bool invert;//朝左发射子弹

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

    float angle;
    IEnumerator Flower()
    {
        yield return new WaitForSeconds(shootTime);
        shootTime = 0;

        if (invert)
        {
            // Example with num 3, base yaw 0 and invert off: the start is -15, then i adds 0, 5
            // and 10, giving -15, -10 and 0. Invert mirrors this to 15, 10 and 0.
            angle = bulletPos[0].eulerAngles.y + num * 5;
        }
        else
        {
            angle = bulletPos[0].eulerAngles.y - num * 5;
        }
        for (int i = 0; i < num; i++)
        {
            if (invert)
            {
                angle += -(i * 5);
            }
            else
            {
                angle += (i * 5);
            }

            for (int p = 0; p < bulletPos.Length; p++)
            {
                if (enabled)
                {
                    if (effects)
                    {
                        Instantiate(effects, bulletPos[p].position, Quaternion.identity);
                    }
                    ObjectBuffer.InstantiateObject(bullet, CountTarget(bulletPos[p]), Quaternion.Euler(0, angle, 0));
                }
            }
            yield return new WaitForSeconds(numTime);
        }

        yield return new WaitForSeconds(intervalTime);
        isShoot = true;

    }
}
