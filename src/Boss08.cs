/*
 * Drives a multi-stage boss as a string state machine that advances once per frame while the game
 * is running. The shared control transform is lowered first. The boss then rises into place, and a
 * first pair of turrets fires until both are destroyed. Next the boss backs down the screen and a
 * group of three parts fires on a timed cycle, after which the win is reported and staggered
 * explosions play. The code sees a turret as destroyed only when its layer drops from 8 to 0,
 * which BoxCollision sets when a part's health runs out; BoxCollision also sends MyDead with the
 * part's name so its spin animation can be stopped.
 */
using UnityEngine;
using System.Collections;

public class Boss08 : Boss
{

    //The7體
    public Transform[] ep;//七體核心
    public Transform[] axi;//炮塔旋轉角度
    public GameObject[] obj;//七體炮塔
    public Animation[] anima;
   
    void Start()
    {
        Init();
        state = "move";
    }
  
    /// <summary>
    /// Receives the part name that BoxCollision sends when a part's health reaches zero, and stops
    /// the matching spin animation so the dead part stays still; any other name is ignored.
    /// </summary>
    void MyDead(string name)
    {
        if (name == "BOSS08_03")
        {
            anima[0].Stop("Rotate02");
        }
        else if (name == "BOSS08_02")
        {
            anima[1].Stop("Rotate01");
        }

    }
    void Update()
    {
        if (UIManager.UIManagerScript.uiState==UIManager.UISTATE.GameRun)
        {
            // The forward drift of 6 units per second in world space applies in every state, on
            // top of each state's own movement.
            thisTransform.Translate(Vector3.forward * Time.deltaTime * 6f, Space.World);
           
            switch (state)
            {
                case "move":
                    // Eases the control's height toward 60 by a fraction of the gap equal to
                    // deltaTime each frame. Because the ease only approaches 60, the switch fires
                    // at 64 instead. For example, at 60 fps the gap shrinks by about 1.7% per
                    // frame.
                    UIManager.UIManagerScript.control.position = new Vector3(UIManager.UIManagerScript.control.position.x,
                        Mathf.Lerp(UIManager.UIManagerScript.control.position.y, 60f, Time.deltaTime),
                        UIManager.UIManagerScript.control.position.z);
                    if (UIManager.UIManagerScript.control.position.y < 64f)
                    {
                        state = "move1";
                    }
                    break;
                case "move1":
                    // Rises at 10 units per second until the height reaches -2, then arms the
                    // first turret pair in the same frame.
                    if (thisTransform.position.y < -2)
                    {
                        thisTransform.Translate(Vector3.up * Time.deltaTime * 10f);
                    }
                    else
                    {
                        state = "shoot1";
                        flower[0].enabled = true;
                        flower[1].enabled = true;
                        // Layer 8 is what lets BoxCollision damage a part and what the shoot
                        // states read as alive.
                        obj[0].layer = 8;
                        obj[1].layer = 8;
                        // Replaces the shared boss target list with only the parts armed right
                        // now.
                        UIManager.npcBoss = new Transform[] { obj[0].transform, obj[1].transform };
                        
                    }
                    break;
                case "shoot1":
                    if (obj[0].layer == 8)
                    {
                        axi[0].Rotate(Vector3.up * Time.deltaTime * 100f);
                    }
                    if (obj[1].layer == 8)
                    {
                        axi[1].Rotate(-Vector3.up * Time.deltaTime * 100f);
                    }
                    // When both turrets are on layer 0, BoxCollision has destroyed both, so the
                    // first stage ends.
                    if (obj[0].layer == 0 && obj[1].layer == 0)
                    {
                        state = "move2";
                    }
                    break;
                case "move2":
                    // Backs off at 18 units per second until the boss's screen height falls below
                    // 45% of the screen, for example below 486 pixels on a 1080-pixel-high screen.
                    if (UIManager.UIManagerScript.gameCamera.WorldToScreenPoint(thisTransform.position).y >= Screen.height * 0.45f)
                    {
                        thisTransform.Translate(Vector3.back * Time.deltaTime * 18f);
                    }
                    else
                    {
                        state = "shoot2";
                        flower[2].enabled = true;
                        obj[2].layer = 8;
                        
                        flower[3].enabled = true;
                        flower[4].enabled = true;
                        anima[0].Play("Rotate02");
                        anima[1].Play("Rotate01");
                        obj[3].layer = 8;
                        obj[4].layer = 8;
                        UIManager.npcBoss = new Transform[] { obj[2].transform,
                            obj[3].transform,obj[4].transform };
                        
                    }
                    break;
                case "shoot2":
                    // t runs a 6-second cycle: the parts fire for 4 seconds and pause from 4 to 6.
                    // Then t resets, and only the parts still on layer 8 are turned back on, so a
                    // destroyed one stays off. At t = 4.5 both emitters are off; at t = 6.02 t
                    // returns to 0.
                    t += Time.deltaTime;
                    if (t > 6f)
                    {
                        t = 0;
                        if (obj[3].layer == 8)
                        {
                            flower[3].enabled = true;
                            anima[0].Play("Rotate02");
                        }
                        if (obj[4].layer == 8)
                        {
                            anima[1].Play("Rotate01");
                            flower[4].enabled = true;
                        }
                    }
                    else if (t > 4f)
                    {
                        flower[3].enabled = false;
                        flower[4].enabled = false;
                    }
                    // The fight ends once all three second-stage parts are down. The isBoom flag
                    // keeps the explosion sequence from starting more than once.
                    if (obj[2].layer == 0 && obj[3].layer == 0 && obj[4].layer == 0)
                    {
                        UIManager.UIManagerScript.GameOver(UIManager.UISTATE.GameWin);
                        state = "dead";
                        UIManager.AddScore(300);
                        if (reward)
                        {
                            ObjectBuffer.InstantiateObject(reward, Perspective(thisTransform.position), Quaternion.identity);
                        }
						if (! isBoom) {
							StartCoroutine(Explosion());
							isBoom = true;
						}
                    }
                    break;
                case "dead":
                    // With no Space argument these moves are in local space, so the wreck sinks
                    // along its own axes.
                    thisTransform.Translate(Vector3.forward*Time.deltaTime*15f);
                    thisTransform.Translate(Vector3.down * Time.deltaTime * 5f);
                    break;

            }
        }
        
    }

    /// <summary>
    /// Spawns one explosion at each core transform with a 0.2 s wait before each, so 5 cores finish
    /// at 1.0 s.
    /// </summary>
    IEnumerator Explosion()
    {
        for (int i = 0; i < ep.Length; i++)
        {
            yield return new WaitForSeconds(0.2f);
            Instantiate(explosion, ep[i].position, ep[i].rotation);
        }
    }
  
  
}
