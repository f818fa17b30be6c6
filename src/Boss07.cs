/*
 * Runs a three-stage boss that first eases the player's control down toward height 60, then steps
 * further down the screen for each new stage. At 85%, 50% and 30% of screen height, it opens a new
 * set of guns: parts 0 to 6, 7 to 14, and 15 to 19. Each stage registers those parts as targets
 * and puts them on layer 8. A stage ends when all its parts are on layer 0, and MyDead turns off
 * the gun of each part as it dies. The two rotating guns in stages one and three fire on a 6 s
 * cycle. When the last stage's five parts are down, the boss wins the level, drops its reward and
 * plays waves of explosions.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Boss07 : Boss {
    public Transform[] ep;
    public Transform axi;
    public GameObject[] obj;
    public Animation[] anima;

    // Use this for initialization
    void Start () {
        Init ();
        state = "move1";
    }

    void MyDead (string name) {

        // The named parts stop their spin animation and the matching gun. Any other name must be
        // the decimal index of its gun in flower, or int.Parse throws.
        if (name == "BOSS07_16") {
            anima [0].Stop ("Rotate01");
            flower [0].enabled = false;
        } else if (name == "BOSS07_15") {
            anima [1].Stop ("Rotate02");
            flower [1].enabled = false;
        } else if (name == "BOSS07_04") {
			flower [17].enabled = false;
        } else if (name == "BOSS07_03") {
            anima [2].Stop ("Rotate01");
            flower [18].enabled = false;
        } else if (name == "BOSS07_02") {
            anima [3].Stop ("Rotate02");
            flower [19].enabled = false;
        }else {
            flower [int.Parse (name)].enabled = false;
        }
    }

    private void Update () {
	    if(UIManager.UIManagerScript.uiState == UIManager.UISTATE.GameRun) {
            thisTransform.Translate (Vector3.forward * Time.deltaTime * 6,Space.World);
	        switch(state) {
                case "move1":
                    // Eases the control toward height 60 by a deltaTime fraction of the gap each
                    // frame. The lerp only approaches 60, so the switch happens below 64.
                    UIManager.UIManagerScript.control.position = new Vector3(UIManager.UIManagerScript.control.position.x,Mathf.Lerp(UIManager.UIManagerScript.control.position.y,60,Time.deltaTime),UIManager.UIManagerScript.control.position.z);
                    if (UIManager.UIManagerScript.control.position.y < 64) {
                        state = "move2";
                    }
                    break;
                case "move2":
                    // Backs off at 20 per second against the forward drift of 6, until the boss is
                    // below 85% of screen height.
                    if (UIManager.UIManagerScript.gameCamera.WorldToScreenPoint (thisTransform.position).y >= Screen.height * 0.85f) {
                        thisTransform.Translate (Vector3.back * Time.deltaTime * 20);
                    } else {
                        UIManager.npcBoss = new Transform[] {
                            obj [0].transform,
                            obj [1].transform,
                            obj [2].transform,
                            obj [3].transform,
                            obj [4].transform,
                            obj [5].transform,
                            obj [6].transform
                        };
                        // Stage one: guns and parts 0 to 6. The first seven obj entries are paired
                        // with the first seven flower entries by index.
                        for (int i = 0; i < 7; i++) {
                            flower [i].enabled = true;
                        }
                        for (int i = 0; i < 7; i++) {
                            obj [i].layer = 8;
                        }
                        anima [0].Play ("Rotate01");
                        anima [1].Play ("Rotate02");
                        flower [0].enabled = true;
                        flower [1].enabled = true;
                        state = "shoot1";
                    }
                    break;
                case "shoot1":
                    // 6 s cycle for the two rotating guns. They fire while t is up to 4 and are
                    // off from 4 to 6. At 6 each gun restarts only if its part is still on layer
                    // 8, so about 4 s of every 6 are firing.
                    t += Time.deltaTime;
                    if (t > 6) {
                        t = 0;
                        if (obj [0].layer == 8) {
                            flower [0].enabled = true;
                            anima [0].Play ("Rotate01");
                        }
                        if (obj [1].layer == 8) {
                            anima [1].Play ("Rotate02");
                            flower [1].enabled = true;
                        }
                    } else if (t > 4) {
                        flower [0].enabled = false;
                        flower [1].enabled = false;
                    }
                    // This checks for layer 0, not for layer 8: a part on any other layer still
                    // holds the stage open.
                    for (int i = 0; i < 7; i++) {
                        if (obj [i].layer != 0) {
                            return;
                        }
                    }
                    state = "move4";
                    break;
                case "move4":
                    // Steps back again until the boss is below half the screen height, then arms
                    // stage two.
                    if (UIManager.UIManagerScript.gameCamera.WorldToScreenPoint (thisTransform.position).y >= Screen.height * 0.5f) {
                        thisTransform.Translate (Vector3.back * Time.deltaTime * 10);
                    } else {
                        state = "shoot3";
                        for (int i = 7; i < 15; i++) {
                            flower [i].enabled = true;
                        }

                        UIManager.npcBoss = new Transform[] {
                            obj [7].transform,
                            obj [8].transform,
                            obj [9].transform,
                            obj [10].transform,
                            obj [11].transform,
                            obj [12].transform,
                            obj [13].transform,
                            obj [14].transform
                        };

                        // Parts 7 to 14 become hittable only now, so stage two cannot be damaged
                        // early.
                        for (int i = 7; i < 15; i++) {
                            obj [i].layer = 8;
                        }
                    }
                    break;
                case "shoot3":
                    // Stage two ends when all eight parts, 7 to 14, are on layer 0.
                    for (int i = 7; i < 15; i++) {
                        if (obj [i].layer != 0) {
                            return;
                        }
                    }
                    state="move5";
                    break;
                case "move5":
                    if (UIManager.UIManagerScript.gameCamera.WorldToScreenPoint (thisTransform.position).y >= Screen.height * 0.3f) {
                        thisTransform.Translate (Vector3.back * Time.deltaTime * 10);
                    } else {
                        state = "shoot4";
                        // Stage three arms three fixed guns (15 to 17) and two rotating guns (18
                        // and 19) with their spin animations, and lists the rotating ones first as
                        // targets.
                        obj [15].layer = 8;
                        obj [16].layer = 8;
                        obj [17].layer = 8;
                        flower [15].enabled = true;
                        flower [16].enabled = true;
                        flower [17].enabled = true;
                        obj [18].layer = 8;
                        obj [19].layer = 8;
                        anima [2].Play ("Rotate01");
                        anima [3].Play ("Rotate02");
                        flower [18].enabled = true;
                        flower [19].enabled = true;
                        UIManager.npcBoss = new Transform[] {
                            obj [18].transform,
                            obj [19].transform,
                            obj [15].transform,
                            obj [16].transform,
                            obj [17].transform,
                        };
                    }
                    break;

                case "shoot4":
                    // Aims axi at the player only while part 17 is alive.
                    if(obj[17].layer!=0){
                    # region 炮台计算

					GunRotate ();
					
					# endregion
                    }
                    // t is not reset on entering this stage, so the first cycle picks up from
                    // whatever shoot1 left.
                    t += Time.deltaTime;
                    if (t > 6) {
                        t = 0;
                        if (obj [18].layer == 8) {
                            flower [18].enabled = true;
                            anima [2].Play ("Rotate01");
                        }
                        if (obj [19].layer == 8) {
                            anima [3].Play ("Rotate02");
                            flower [19].enabled = true;
                        }
                    } else if (t > 4) {
                        flower [18].enabled = false;
                        flower [19].enabled = false;
                    }
                    // The win is checked on all five stage-three parts. It runs once, because the
                    // state leaves shoot4 on the same frame.
                    if (obj [15].layer == 0 && obj [16].layer == 0 && obj [17].layer == 0 && obj [18].layer == 0 && obj [19].layer == 0) {
                        #region  关卡奖励物品生成
                        t = 0;
                        UIManager.UIManagerScript.GameOver(UIManager.UISTATE.GameWin);
                        if (reward) {
                            ObjectBuffer.InstantiateObject(reward, Perspective(thisTransform.position), Quaternion.identity);
                        }
                        #endregion
                        UIManager.AddScore(300);

                        state = "dead";
                        if (!isBoom) {
                            StartCoroutine (Explosion ());

                            isBoom = true;
                        }
                    }

                    break;
                case "dead":
                    thisTransform.Translate(Vector3.forward*Time.deltaTime*10);
                    break;
                    }
        }
    }

    /// <summary>
    /// Spawns ep.Length waves, 0.2 s apart, each with one explosion at every explosionPos point.
    /// With 3 ep and 4 points that is 12 explosions over 0.6 s.
    /// </summary>
    IEnumerator Explosion () {
        for (int i = 0; i < ep.Length; i++) {
            yield return new WaitForSeconds (0.2f);
            for(int j = 0;j<explosionPos.Length;j++){
                if(explosion)
                Instantiate(explosion, explosionPos[j].position, Quaternion.identity);
        }
        }
    }
    public void GunRotate () {
		if (PCManager.PCManagerScript.pcObj) {
			// Projects axi onto the same play plane as the player via Perspective, so the aim
			// direction ignores the height gap between turret and plane.
			Quaternion _gunRotate = Quaternion.LookRotation (PCManager.PCManagerScript.pcObj.position - Perspective (axi.position));
			// Keeps only the yaw, and eases toward it by 3 x deltaTime of the gap each frame, so
			// the turret turns smoothly rather than snapping.
			axi.rotation = Quaternion.Slerp (axi.rotation, Quaternion.Euler (0, _gunRotate.eulerAngles.y, 0), Time.deltaTime * 3f);
		}
	}

}
