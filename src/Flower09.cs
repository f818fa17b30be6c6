/*
 * Emitter that fires each point once, numTime apart, at its raw position, waits intervalTime and
 * repeats. The first cycle is delayed by Delay, which is restored on each enable.
 */
using UnityEngine;
using System.Collections;

public class Flower09 : FlowerAttribute
{

    public float Delay;
    float DelayX;

    new public void OnEnable()
    {
        DelayX = Delay;
    }

    void Start()
    {
        Init();
        curBullet = bullet;
    }



    new public void Update()
    {
        if (isShoot)
        {
            isShoot = false;
            StartCoroutine(Flower());
            // The coroutine has already read DelayX at its first yield inside StartCoroutine, so
            // zeroing it here only affects later cycles.
            DelayX = 0;
        }
    }

    IEnumerator Flower()
    {
        yield return new WaitForSeconds(DelayX);

        for (int p = 0; p < bulletPos.Length; p++)
        {
            if (enabled)
            {
                if (effects)
                {
                    Instantiate(effects, bulletPos[p].position, Quaternion.identity);
                }
                ObjectBuffer.InstantiateObject(bullet, bulletPos[p].position, Quaternion.Euler(0, bulletPos[p].eulerAngles.y, 0));
            }
            yield return new WaitForSeconds(numTime);
        }
        yield return new WaitForSeconds(intervalTime);
        isShoot = true;

    }

}
