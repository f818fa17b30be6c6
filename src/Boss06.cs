/*
 * Runs a boss that plays an entry clip, then a looping clip, while its parent moves forward. Its
 * two guns switch on and off by how much health is left. blood keeps the starting health after
 * Init's scaling, so maxBlood/blood is the fraction that remains. At death ApplyDamage puts mat[2]
 * on the renderers. The "waitDestroy" state then sinks the parent and raises that material's
 * _Amount from 0 to 1 over 10 s before the boss is destroyed.
 */
using UnityEngine;

public class Boss06 : Boss {
    
    public ParticleEmitter[] emitter;
    public Transform parent;

    public Animation anim;
    private int blood;
    private float amount;

    private void Start () {
        // mat[2] is a material asset that every use of it shares, so _Amount is reset to 0 before
        // each fight.
        mat [2].SetFloat ("_Amount", 0);
        Init ();
        // Must follow Init, so that the base for the health ratio includes the 1.5x scaling.
        blood = maxBlood;
        state = "move1";
		anim.Play ("Boss06_01");
        UIManager.npcBoss = new Transform[1]{thisTransform};
    }

	private bool isHurted;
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

            #region 多个子弹创造的偏移面板
            parent.Translate (Vector3.forward * Time.deltaTime * 6,Space.World);
            #endregion

            switch (state) {
                case "move1":
                    // Waits one frame for the entry clip to report as playing, so the next state
                    // does not read "not playing" before the clip has started.
                    if (anim.IsPlaying ("Boss06_01")) {
                        state = "move2";
                    }
                    break;
                case "move2":
                // Once the entry clip finishes, the looping clip takes over and the first gun
                // opens fire.
                if (!anim.IsPlaying ("Boss06_01")) {
                        anim.Play ("Boss06");
                        flower [0].enabled = true;
                        state = "shoot1";
                    }
                    break;
                case "shoot1":
                    // The ratio is remaining health. With 1000 at start, 250 left (0.25) fires
                    // both guns; 400 fires gun 0 with gun 1 off; 600 fires gun 1 only. Above 0.7,
                    // gun 0 stays as move2 left it.
                    if ((float)maxBlood / blood < 0.3f) {
                        flower [0].enabled = true;
                        flower [1].enabled = true;
                    }else if ((float)maxBlood / blood < 0.5f) {
                        flower [0].enabled = true;
                        flower [1].enabled = false;
                    }else if ((float)maxBlood / blood < 0.7f) {
                        flower [0].enabled = false;
                        flower [1].enabled = true;
                    }
                    break;
                    // Runs for one frame, granting score and win, then silences both guns and both
                    // emitters.
                    case "dead":
                    #region  关卡奖励物品生成
                    if (reward) {
                        ObjectBuffer.InstantiateObject(reward, Perspective(thisTransform.position), Quaternion.identity);
                    }
                    #endregion
                        UIManager.AddScore (300);
                        UIManager.UIManagerScript.GameOver (UIManager.UISTATE.GameWin);
                        anim.Stop ();
                        state = "waitDestroy";
                        flower [0].enabled = false;
                        flower [1].enabled = false;
                        emitter [0].emit = false;
                        emitter [1].emit = false;
                    break;
                case "waitDestroy":
                    parent.Translate (Vector3.down * Time.deltaTime * 3,Space.World);
                    // Grows by 0.1 per second, so _Amount reaches 1 after 10 s; at 5 s it is 0.5.
                    // It is clamped before the last SetFloat, and the boss is destroyed on that
                    // frame.
                    amount += Time.deltaTime * 0.1f;
                    if (amount > 1) {
                        amount = 1;
                        Destroy (this.gameObject);
                    }
                    mat [2].SetFloat ("_Amount", amount);
                    break;

            }
        }
    }


}
