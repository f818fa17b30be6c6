/*
 * Emitter that fires rings. Each of num rounds spawns 18 bullets from the projected first point at
 * yaw p*20, covering 0 to 340 degrees, with one effect per bullet at that point.
 */
using UnityEngine;
using System.Collections;

public class Flower07 : FlowerAttribute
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


        yield return new WaitForSeconds(shootTime);
        shootTime = 0;

        for (int i = 0; i < num; i++)
        {

            // Only bulletPos[0] is read, so other points change nothing.
            for (int p = 0; p < 18; p++)
            {

                if (enabled)
                {
                    if (effects)
                    {
                        Instantiate(effects, bulletPos[0].position, Quaternion.identity);
                    }
                    ObjectBuffer.InstantiateObject(bullet, CountTarget(bulletPos[0]), Quaternion.Euler(0, p * 20, 0));
                }


            }
            yield return new WaitForSeconds(numTime);
        }

        yield return new WaitForSeconds(intervalTime);
        isShoot = true;

    }
}
