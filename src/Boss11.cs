/*
 * Runs a stationary boss that is finished only when the part named BOSS11_06 is destroyed, which
 * BoxCollision reports through MyDead. Once the boss is on screen, movement stops and a cycle
 * repeats: play "idle", fire one rotating turret for 3 seconds, play "idle0", then rest 1 second.
 * Meanwhile, extra emitters switch on and off according to the health ratio of the boss
 * BoxCollision. On death the win is reported, and after one second mat[2]'s _Amount fades from 0
 * to 1 over about ten seconds before the object destroys itself.
 */
using UnityEngine;
using System.Collections;

public class Boss11 : Boss {

    public GameObject lightObj;
    //ii1
    public Transform[] axi;
    //炮塔狉羜Obj
    public GameObject[] obj;
    private Animation anima;

    public BoxCollision boss;
    private float amount;

    void Start()
    {
        // Starts the death material's _Amount at 0, because "waitDestroy" later raises it to 1.
        mat[2].SetFloat("_Amount", 0);
        Init();
        anima = GetComponent<Animation>();
        state = "move";
    }

    /// <summary>
    /// Only this part ends the fight. It switches every renderer to the death material, turns off
    /// emitters 1 to 4 and freezes the animation; Update's "dead" case handles the rest.
    /// </summary>
    void MyDead(string name)
    {
        //溊BOSS11_06沿覣p
        if (name == "BOSS11_06")
        {
            state = "dead";
            for (int i = 1; i < 5; i++)
            {
                flower[i].enabled = false;
            }
            //x昀WIwверhan(物k)
            for (int i = 0; i < myRender.Length; i++)
            {
                myRender[i].material = mat[2];
            }
            anima.Stop();
        }
    }
    void Update()
    {
        if (UIManager.UIManagerScript.uiState==UIManager.UISTATE.GameRun)
        {
        
        //疤m懓漰qB虑妉WH
        if (state != "dead" && state != "dead1" && state != "waitDestroy" && state != "move")
        {
            // The ratios are checked from low to high. Below 0.3, emitters 1 and 2 turn on and 3
            // and 4 stay as set earlier. From 0.3 to 0.5, the boss swaps to 3 and 4. From 0.5 to
            // 0.8, emitters 1 and 2 turn on. At 0.8 or more nothing changes. For example, 40 of
            // 100 gives 0.4 and runs the middle branch.
            if (boss.currentBlood / boss.maxBlood < 0.3f)
            {
                flower[1].enabled = true;
                flower[2].enabled = true;
            }
            else if (boss.currentBlood / boss.maxBlood < 0.5f)
            {
                 flower[1].enabled = false;
                flower[2].enabled = false;
                flower[3].enabled = true;
                flower[4].enabled = true;
            }
            else if (boss.currentBlood / boss.maxBlood < 0.8f)
            {
                flower[1].enabled = true;
                flower[2].enabled = true;
            }
        }
        switch (state)
        {
            case "move":
                // Setting moveSpeed to 0 holds the view once the boss is below 65% of the screen
                // height.
                if (UIManager.UIManagerScript.gameCamera.WorldToScreenPoint(thisTransform.position).y <= Screen.height * 0.65f)
                {
                    state = "shoot1";
                    UIManager.UIManagerScript.controlScript.moveSpeed = 0;
                    anima.Play("idle");
                }
                break;
            case "shoot1":
                // Arms the turret only after "idle" has finished playing.
                if (!anima.IsPlaying("idle"))
                {
                    flower[0].enabled = true;
                    obj[0].layer = 8;
                    state = "shoot2";
                    UIManager.npcBoss = new Transform[] { obj[0].transform };
                }
                break;
            case "shoot2":
                t += Time.deltaTime;
                // After 3 seconds the turret is disarmed by moving it to layer 0, which also keeps
                // BoxCollision from damaging it until the next cycle, and the target list is
                // emptied.
                if (t > 3f)
                {
                    t = 0;
                    anima.Play("idle0");
                    flower[0].enabled = false;
                    obj[0].layer = 0;
                    UIManager.npcBoss = new Transform[0];
                    state = "shoot3";
                }
                if (obj[0].layer == 8)
                {
                    axi[0].Rotate(Vector3.up * Time.deltaTime * 80f);
                }
                break;
            case "shoot3":
                // The 1-second rest counts only after "idle0" finishes. t is shared with "shoot2"
                // and reset at each hand-off.
                if (!anima.IsPlaying("idle0"))
                {
                    t += Time.deltaTime;
                    if (t > 1f)
                    {
                        t = 0;
                        state = "shoot1";
                        anima.Play("idle");
                            
                    }
                }
                break;
            case "dead":
                // Runs for one frame only. The state moves to "dead1", which has no case, so
                // nothing happens until WaitDestroy switches to "waitDestroy" one second later.
                lightObj.SetActiveRecursively(false);
                if (reward)
                {
                    ObjectBuffer.InstantiateObject(reward, 
                        Perspective( thisTransform.position), Quaternion.identity);
                }
                UIManager.AddScore(300);
                UIManager.UIManagerScript.GameOver(UIManager.UISTATE.GameWin);
                Invoke("WaitDestroy", 1f);
                state = "dead1";
                break;
            case "waitDestroy":
                if (!isBoom)
                {
                    StartCoroutine(PlayBoom());
                    isBoom = true;
                }

                // _Amount grows by 0.1 per second, so it reaches 1 after about 10 seconds, when
                // the object is destroyed.
                amount += Time.deltaTime  *0.1f;
                 
				if (amount > 1) {
					amount = 1;
                    Destroy(gameObject);
				}
                mat[2].SetFloat("_Amount", amount);

                break;
        }
        }
    }
    void WaitDestroy()
    {
        
        state = "waitDestroy";
        
    }
    
    IEnumerator PlayBoom()
    {
        for (int i = 0; i < explosionPos.Length; i++)
        {
            yield return new WaitForSeconds(0.2f);
            if (explosion)
            {
                Instantiate(explosion, explosionPos[i].position, Quaternion.identity);
            }
        }
    
    }
}
