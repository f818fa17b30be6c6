/*
 * Emitter that spawns one bullet per point, EachTime apart, and hands each bullet its spawn
 * transform as stopPos, with type choosing which bullet component receives it. The first cycle
 * waits Delay; later ones start immediately.
 */
using UnityEngine;
using System.Collections;

public class Flower03 : FlowerAttribute 
{
    public float Delay;

    /// <summary>
    /// Each Flower03 keeps its own first delay, set on enable.
    /// </summary>
    float DelayX;

    public float EachTime;
    public int type = 1;//1为跟踪，2为直线

    new public void OnEnable()
    {
        DelayX = Delay;
    }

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
            // It is safe to zero this right after StartCoroutine: the coroutine runs to its first
            // yield inside that call, so its wait already holds the old value.
            DelayX = 0;
        }
    }

    IEnumerator Flower()
    {
        yield return new WaitForSeconds(DelayX);

        for (int i = 0; i < num; i++)
        {
            for (int p = 0; p < bulletPos.Length; p++)
            {
                if (enabled)
                {
                    GameObject a = ObjectBuffer.InstantiateObject(bullet, bulletPos[p].position, Quaternion.Euler(0, bulletPos[p].eulerAngles.y, 0));

                    // Types 1 to 4 pick PCBullet02, Bullet03, PCBullet04 or PCBullet05; any other
                    // type leaves stopPos unset.
                    if (type == 1)
                        a.GetComponent<PCBullet02>().stopPos = bulletPos[p];
                    else if (type == 2)
                        a.GetComponent<Bullet03>().stopPos = bulletPos[p];
                    else if (type == 3)
                        a.GetComponent<PCBullet04>().stopPos = bulletPos[p];
                    else if (type == 4)
                        a.GetComponent<PCBullet05>().stopPos = bulletPos[p];
                }
                yield return new WaitForSeconds(EachTime);
            }
            yield return new WaitForSeconds(numTime);
        }

        yield return new WaitForSeconds(intervalTime);
        isShoot = true;

    }
}
