/*
 * Runs a ground turret that takes 100 damage every frame the player skill is active. It either
 * aims at the player or spins at thisAngle degrees per second. Its state is "move" while it is
 * alive. "dead" or "destroy" removes its smoke and the turret itself.
 */
using UnityEngine;

public class NpcBattery : Npc {
    public bool isLookPC;//是否朝向飞机
    /// <summary>
    /// Spin rate in degrees per second when the turret is not aiming; at 150, one full turn takes
    /// 2.4 s.
    /// </summary>
    public float thisAngle=150;

    private void Start () {
		Init();
	}
	
	// Update is called once per frame
	private void Update () {
	    if(UIManager.UIManagerScript.uiState == UIManager.UISTATE.GameRun) {
	        switch (state) {
	            case "move":
                    if (PCManager.pcSkill) {
                        // Unlike the bosses, there is no latch here, so the damage repeats on
                        // every frame the skill stays active.
                        ApplyDamage (100);
                    }
                    #region 炮台转动事

                    if (isLookPC) {
                        GunRotate ();
                    } else {
                        gunAxis.Rotate (Vector3.up * Time.deltaTime * thisAngle);
                    }

                   #endregion
	                break;
                case "dead":
	                if (smokeObj) {
	                    Destroy (smokeObj);
	                }
	                Destroy(this.gameObject);
	                break;
                case "destroy":
                    if (smokeObj) {
                        Destroy (smokeObj);
                    }
                    Destroy (this.gameObject);
                    break;
	        }
	    }
	}
    
    #region 碰撞检测

    void OnTriggerEnter (Collider other) {
        // Leaving the play area through a TriggerExit volume removes the turret on its next
        // GameRun frame.
        if (other.tag == "TriggerExit") {
            state = "destroy";
        }
    }

    #endregion
}
