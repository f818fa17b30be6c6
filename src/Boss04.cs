/*
 * Runs a multi-part boss that first pulls the player's control object down toward height 50. It
 * halts scrolling once the boss is on screen, then sweeps the boss between world x 0 and -20 with
 * 3 s pauses. Each part in obj counts as alive while its layer is 8, and the boss dies when none
 * is left. The moving states then check every part each frame. Death grants the reward and score,
 * restores the control speed to 6 and starts this class's own faster explosion sequence. Damage is
 * never applied through ApplyDamage here; only part layers end the fight.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Boss04 : Boss {

    public GameObject[] obj;
    // Use this for initialization
    void Start () {
        Init ();
        state = "move";
    }

    void MyDead (string name) {

    }

    private void Update () {
        if(UIManager.UIManagerScript.uiState == UIManager.UISTATE.GameRun) {
            switch(state) {
                case "move":
                    // Eases the control's height toward 50 by a deltaTime fraction of the gap each
                    // frame. At 60 fps, starting from 70, the first frame moves it to about 69.67.
                    // The lerp never quite reaches 50, so the check below uses 54.
                    UIManager.UIManagerScript.control.position = new Vector3(UIManager.UIManagerScript.control.position.x,Mathf.Lerp(UIManager.UIManagerScript.control.position.y,50,Time.deltaTime),UIManager.UIManagerScript.control.position.z);
                    if (UIManager.UIManagerScript.control.position.y < 54) {
                        state = "move1";
                    }
                    break;
                case "move1":
                    // Scrolling stops only once the boss has entered the top 70% of the screen,
                    // measured in pixels from the bottom.
                    if (UIManager.UIManagerScript.gameCamera.WorldToScreenPoint(thisTransform.position).y <= Screen.height*0.7f) {
                        UIManager.UIManagerScript.controlScript.moveSpeed = 0;
                        state = "move2";
                    }
                    break;
                case "move2":
                    thisTransform.Translate (Vector3.left * Time.deltaTime * 15);
                    // The boss moves along its local left, while this check reads world x; it
                    // trips when that movement has carried the boss past world x -10.
                    if (thisTransform.position.x > -10) {
                        state = "MoveLeft";
                        for (int i = 0; i < flower.Length; i++) {
                            flower [i].enabled = true;
                        }

                        // One target slot per flower, filled from obj, so obj needs at least as
                        // many entries as flower. Setting layer 8 makes each part hittable and
                        // marks it alive for the checks below.
                        UIManager.npcBoss = new Transform[flower.Length];
                        for (int i = 0; i < flower.Length; i++) {
                            UIManager.npcBoss [i] = obj [i].transform;
                            obj [i].layer = 8;
                        }
                    }
                    break;
                    case "MoveLeft":
                    thisTransform.Translate(Vector3.left*Time.deltaTime*15);
                    // Turning at x 0 here and at x -20 in MoveRight, with a 3 s hold at each end,
                    // keeps the boss sweeping back and forth.
                    if (thisTransform.position.x > 0) {
                        state = "Hold";
                        StartCoroutine (BossHold ("MoveRight"));
                    }
                    // Any part still on layer 8 keeps the fight going; the return leaves Update
                    // for this frame. Only when every part has left layer 8 does the state become
                    // dead.
                    for (int i = 0; i < flower.Length; i++) {
                        if (obj [i].layer == 8) {
                            return;
                        }
                    }
                    state = "dead";
                    break;
                case "MoveRight":
					thisTransform.Translate(Vector3.right*Time.deltaTime*15);
                    if (thisTransform.position.x < -20) {
                        state = "Hold";
                        StartCoroutine(BossHold("MoveLeft"));
                    }
                    for (int i = 0; i < flower.Length; i++) {
                        if (obj [i].layer == 8) {
                            return;
                        }
                    }
                    state = "dead";
                    break;
                case "Hold":
                    for (int i = 0; i < flower.Length; i++) {
                        if (obj [i].layer == 8) {
                            return;
                        }
                    }
                    state = "dead";
                    break;
                case "dead":
                    #region  关卡奖励物品生成
                    if (reward) {
                        ObjectBuffer.InstantiateObject (reward, Perspective (thisTransform.position), Quaternion.identity);
                    }
					#endregion
					// The 0 set when the boss appeared is undone, so the stage scrolls again after
					// the win.
					UIManager.UIManagerScript.controlScript.moveSpeed = 6;
                    UIManager.UIManagerScript.GameOver (UIManager.UISTATE.GameWin);
                    UIManager.AddScore (300);
                    state = "waitDestroy";
                 break;
                case "waitDestroy":
                        // isBoom makes the explosion sequence start once even though this case
                        // runs every frame.
                        if (!isBoom) {
                            StartCoroutine(PlayBoom());
                            isBoom = true;
                        }
                        thisTransform.Translate(Vector3.left*Time.deltaTime*10);
                 break;
            }
        }   
	}
    /// <summary>
    /// Switches to NextState after 3 s, only if the boss is still holding (not once it has died).
    /// </summary>
    IEnumerator BossHold (string NextState) {
        yield return new WaitForSeconds(3);
        if (state == "Hold") {
            state = NextState;
        }
    }

    /// <summary>
    /// Private to this class, so it is what this class's StartCoroutine call runs: explosions are
    /// 0.2 s apart and skipped when no prefab is assigned.
    /// </summary>
    IEnumerator PlayBoom () {
        for(int i = 0;i<explosionPos.Length;i++){
            yield return new WaitForSeconds(0.2f);
            if(explosion)
            Instantiate(explosion, explosionPos[i].position, Quaternion.identity);
        }
    }
    
     
    

}
