/*
 * Runs a boss with four destructible parts plus a fifth gun, moving forward with the play area. It
 * backs off until it sits below 75% of screen height, then arms every gun. While it fights, it
 * spins rotationAxis[0] and rocks its body. MyDead counts the parts that are destroyed. The third
 * speeds the fifth gun, and the fourth makes the body the only target and hittable, so skill
 * damage then reaches ApplyDamage. ApplyDamage's "dead" state grants the reward and the win, and
 * the boss then sinks and is destroyed.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Boss05 : Boss {

    public GameObject[] obj;
    public Transform[] rotationAxis;
    void Start () {
        Init ();
        state = "move1";
    }

    void MyDead (string name) {
        // After two losses nothing changes. The third sets flower[4] to fire every 2 and the
        // fourth every 1, in the units FlowerAttribute's intervalTime uses.
        deadNum++;
        if (deadNum >= 4) {
            UIManager.npcBoss = new Transform[1] {
                thisTransform
            };
            // Putting the body on layer 8 is what lets the skill check in Update reach
            // ApplyDamage; until then only the parts are hit.
            thisTransform.gameObject.layer = 8;
            flower [4].intervalTime = 1;
        } else if (deadNum >= 3) {
            flower [4].intervalTime = 2;
        }
    }

    private bool isHurted;
    private int deadNum;
    private void Update () {
        if(UIManager.UIManagerScript.uiState == UIManager.UISTATE.GameRun) {
            #region 扣血逻辑
            if (PCManager.pcSkill) {
                if (!isHurted && thisTransform.gameObject.layer == 8) {
                    ApplyDamage (PCManager.pcSkillDamage);
                    isHurted = true;
                }
            } else {
                isHurted = false;
            }
            #endregion
        

            thisTransform.Translate (Vector3.forward * Time.deltaTime * 6, Space.World);
            switch (state) {
                case "move1":
                    // Pushes the boss back at 15 per second against the forward drift of 6 until
                    // its screen height drops below 75%, and then arms it once.
                    if (UIManager.UIManagerScript.gameCamera.WorldToScreenPoint (thisTransform.position).y >= Screen.height * 0.75f) {
                        thisTransform.Translate (Vector3.back * Time.deltaTime * 15);
                    } else {
                        state = "move2";
                        // The four parts, not the body, are the targets at first; MyDead replaces
                        // this list with the body after the fourth loss.
                        UIManager.npcBoss = new Transform[] {
                            flower[0].transform,flower[1].transform,flower[2].transform,flower[3].transform
                        };
                        flower [0].enabled = true;
                        flower [1].enabled = true;
                        flower [2].enabled = true;
                        flower [3].enabled = true;
                        flower [4].enabled = true;
                        obj [0].layer = 8;
                        obj [1].layer = 8;
                        obj [2].layer = 8;
                        obj [3].layer = 8;
                        
                    }
                    // Move2 runs on this frame too, so the swaying starts while the boss is still
                    // backing in.
                    Move2();
                    break;
                case "move2":
                    Move2();
                    break;

                case "dead":
                    #region  关卡奖励物品生成
                    if (reward) {
                        ObjectBuffer.InstantiateObject (reward, Perspective (thisTransform.position), Quaternion.identity);
                    }
                    #endregion
                    UIManager.AddScore (300);
                    UIManager.UIManagerScript.GameOver (UIManager.UISTATE.GameWin);
                    state = "waitDestroy";
                    break;
                case "waitDestroy":
                    flower[4].enabled = false;
                    // A new DestoryPlane starts every frame, so the sinking repeats frame by
                    // frame. The first coroutine to finish its 4 s wait destroys the boss.
                    StartCoroutine(DestoryPlane ());
                    break;
            }
        }
    }
    void Move2 () {
        rotationAxis[0].Rotate(Vector3.down*Time.deltaTime*15);
        // Sets an absolute rotation, so the body rolls between -12 and 12 degrees with a period of
        // about 9.6 s. At Time.time 2, PingPong(10, 24) is 10, giving -2 degrees; at 6,
        // PingPong(30, 24) is 18, giving 6.
        thisTransform.rotation = Quaternion.Euler (0, 0, Mathf.PingPong (Time.time * 5, 24) - 12);
    }

    /*
     * 爆炸后逻辑,贴地下坠
     */
    IEnumerator DestoryPlane () {
        thisTransform.Translate (Vector3.down * Time.deltaTime * 3);
        yield return new WaitForSeconds(4);
        Destroy(gameObject);
    }

}
