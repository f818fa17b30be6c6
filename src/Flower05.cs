/*
 * Emitter that fires each point in turn, shotTime apart, from the projected position, and switches
 * between bullet and bullet2 after every cycle.
 */
using UnityEngine;
using System.Collections;

public class Flower05 : FlowerAttribute
{

    public float shotTime;


    void Start()
    {
        Init();
        // curBullet has to be set before the first cycle, and Start runs before the first Update.
        curBullet = bullet;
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

        // The initial delay uses the inherited shootTime once; shotTime is the per-point gap.
        yield return new WaitForSeconds(shootTime);
        shootTime = 0;

        for (int i = 0; i < num; i++)
        {
            for (int p = 0; p < bulletPos.Length; p++)
            {

                if (enabled)
                {
                    if (effects)
                    {
                        Instantiate(effects, bulletPos[p].position, Quaternion.identity);
                    }
                    ObjectBuffer.InstantiateObject(curBullet, CountTarget(bulletPos[p]), Quaternion.Euler(0, bulletPos[p].eulerAngles.y, 0));
                }
                yield return new WaitForSeconds(shotTime);
            }

            yield return new WaitForSeconds(numTime);
        }
        yield return new WaitForSeconds(intervalTime);


        // Alternates prefabs per cycle: bullet, bullet2, bullet, and so on. With no bullet2, the
        // else branch keeps bullet.
        if (curBullet == bullet && bullet2)
        {
            curBullet = bullet2;
        }
        else
        {
            curBullet = bullet;
        }

        isShoot = true;
    }

}
