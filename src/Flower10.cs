/*
 * Emitter that aims each bullet in full 3D at the player from the point projected by CountTarget,
 * firing every point in each of num rounds.
 */
using UnityEngine;
using System.Collections;

public class Flower10 : FlowerAttribute 
{

    private Quaternion angle;
    private Vector3 pos;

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
        // shootTime delays only the first cycle.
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
                    // pos and angle are fields shared across iterations. With no player, the
                    // previous aim is reused, which for the first shot is the default quaternion
                    // value.
                    pos = CountTarget(bulletPos[p]);

                    if (PCManager.PCManagerScript.pcObj)
                    {
                        angle = Quaternion.LookRotation(PCManager.PCManagerScript.pcObj.position - pos);
                    }


                    ObjectBuffer.InstantiateObject(bullet, pos, angle);
                }
            }
            yield return new WaitForSeconds(numTime);
        }

        yield return new WaitForSeconds(intervalTime);
        isShoot = true;
    }

}
