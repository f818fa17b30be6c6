/*
 * Emitter like Flower01, but it places each bullet on the camera-projected point from CountTarget
 * and spawns an optional effect at the muzzle. The first cycle waits shootTime; it is then zeroed
 * so later cycles start at once.
 */
using UnityEngine;
using System.Collections;

public class Flower02 : FlowerAttribute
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
            for (int p = 0; p < bulletPos.Length; p++)
            {
                // Coroutines keep running while the component is disabled, so this check skips
                // spawning but the timing continues.
                if (enabled)
                {
                    if (effects)
                    {
                        Instantiate(effects, bulletPos[p].position, Quaternion.identity);
                    }
                    ObjectBuffer.InstantiateObject(bullet, CountTarget(bulletPos[p]), Quaternion.Euler(0, bulletPos[p].eulerAngles.y, 0));
                }
            }
            yield return new WaitForSeconds(numTime);
        }

        yield return new WaitForSeconds(intervalTime);
        isShoot = true;
    }
}
