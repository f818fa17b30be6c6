/*
 * Runs a boss that loops through three animation phases, each opening its own fire window, while
 * its parent advances steadily along world forward. Start caches the Animation and registers this
 * transform as the only entry in UIManager.npcBoss. Update runs only while the game is in GameRun.
 * It applies skill damage once per skill activation and then steps a string state machine: move0X
 * starts a clip, anima0X times it with t, and the phase order is 01, 02, 03, then 02 and 03 in
 * turn. When ApplyDamage sets "dead", one frame of rewards and game-over handling runs, and the
 * boss then falls.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Boss01 : Boss {
    #region 属性
    public ParticleEmitter fireParticle;
    public Transform parent;

    private Animation anima;
    /// <summary>
    /// Latches after one skill hit, so a skill that stays active for many frames deals its damage
    /// only once.
    /// </summary>
    private bool isHurted;
    #endregion

    private void Start () {
        Init ();
        anima = parent.GetComponent<Animation>();
        state = "move01";
        UIManager.npcBoss = new Transform[1]{thisTransform};
    }

    private void Update () {
	    if(UIManager.UIManagerScript.uiState == UIManager.UISTATE.GameRun) {

            #region 扣血逻辑
            if (PCManager.pcSkill) {
                // Layer 8 means the boss can be hit; ApplyDamage moves it to layer 0 at death,
                // which ends further skill damage.
                if (!isHurted && thisTransform.gameObject.layer == 8) {
                    ApplyDamage (PCManager.pcSkillDamage);
                    isHurted = true;
                }
            } else {
                isHurted = false;
            }
            #endregion

            #region 多个子弹创造的偏移面板
            // Moves the parent rather than this transform, so the animation plays on an object
            // that keeps pace with the forward-scrolling play area at 6 units per second.
            parent.Translate (Vector3.forward * Time.deltaTime * 6,Space.World);
            #endregion

            switch(state) {
                case "dead":
                    // The "dead" case runs for a single frame, because it ends by switching to
                    // "destroy". Level unlock, the achievement, the reward and the 300 points are
                    // therefore granted once.
                    if (UIManager.openAllLevels == 0) {
                        UIManager.UIManagerScript.InsUnlockLevels ();
                    }
                    UIManager.ChangeAchievement (0);
                    #region  关卡奖励物品生成
                    if (reward) {
                        ObjectBuffer.InstantiateObject(reward, Perspective(thisTransform.position), Quaternion.identity);
                    }
                    #endregion
                    
                    UIManager.AddScore (300);//得分
                    anima.Stop ();
                    fireParticle.emit = false;
                    // Shooting and fire emission are cut here, whichever phase the boss died in.
                    flower [0].enabled = false;
                    UIManager.UIManagerScript.GameOver(UIManager.UISTATE.GameWin);
                    state = "destroy";
                    break;
                case "destroy":
                    // A new Fall is started every frame in this state. From 3 s on, one of them
                    // finishes its wait each frame, so the drop, roll and forward drift below
                    // repeat frame by frame.
                    StartCoroutine (Fall ());
                    // Every frame below y 30 schedules another delayed Destroy; the earliest one
                    // removes the boss 7 s after it first drops below 30.
                    if (thisTransform.position.y < 30) {
                        Destroy (this.gameObject, 7);
                    }
                    break;
                case "waitDestroy":
                    thisTransform.Rotate(Vector3.right*Time.deltaTime*20);
                    thisTransform.Translate(thisTransform.forward * Time.deltaTime * 10,Space.World);
                    if (thisTransform.position.y < 10) {
                        for(int i = 0;i<explosionPos.Length;i++){
                        Instantiate(explosion, explosionPos[i].position, Quaternion.identity);
                       }
                    }
                    break;
                case "move01":
                    anima.Play ("idle");
                    state = "anima01";
                    break;
                case "move02":
                    anima.Play ("idle0");
                    state = "anima02";
                    fireParticle.emit = false;
                    break;
                case "move03":
                    anima ["idle1"].speed = 0.5f;
                    anima.Play ("idle1");
                    state = "anima03";
                    flower [0].enabled = false;
                    break;
                case "anima01":
                    t += Time.deltaTime;
                    // t >= 1 gives the clip time to start before IsPlaying is checked. t is reset
                    // on leaving the phase, so the fire window at 4 to 6 s opens only if idle runs
                    // past 4 s.
                    if (t >= 1 && !anima.IsPlaying ("idle")) {
                        t = 0;
                        state = "move02";
                    }
                    // flower[0] is switched on here but off only in move03 or at death, so it
                    // keeps firing through anima02.
                    if (t > 4 && t < 6) {
                        flower [0].enabled = true;
                    }
                    break;
                case "anima02":
                    t += Time.deltaTime;
                    if (t >= 1 && !anima.IsPlaying ("idle0")) {
                        t = 0;
                        state = "move03";
                    }
                    if (t > 3 && t < 5) {
                        flower [0].enabled = true;
                    }
                    break;
                case "anima03":
                    t += Time.deltaTime;
                    if (t >= 1 && !anima.IsPlaying ("idle1")) {
                        t = 0;
                        // Goes back to move02 rather than move01, so after the first pass the boss
                        // alternates between phases 02 and 03.
                        state = "move02";
                    }
                    if (t > 2 && t < 4) {
                        fireParticle.emit = true;
                    }
                    break;
            }
        }
	}
    #region 下落

    IEnumerator Fall () {
        thisTransform.Translate (thisTransform.forward * 6 * Time.deltaTime,Space.World);
        yield return new WaitForSeconds (3);
        // g rises by one each time a started Fall passes its wait, up to 10. It acts as a downward
        // speed that grows over the first ten frames of the fall.
        if (g < 10) {
            g++;
        }
        thisTransform.Translate(-Vector3.up * g * Time.deltaTime,Space.World);
        thisTransform.Rotate(thisTransform.forward,Time.deltaTime*180,Space.World);
        thisTransform.Translate (thisTransform.forward * 10 * Time.deltaTime,Space.World);
        // Pitches the boss about its own horizontal right axis, with roll removed, while the roll
        // above spins it about forward.
        thisTransform.Rotate(Quaternion.Euler(thisTransform.eulerAngles.x,thisTransform.eulerAngles.y,0)*-Vector3.right,Time.deltaTime*-30,Space.World);
    }
    private float g;

    #endregion
}
