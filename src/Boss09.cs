/*
 * Drives a four-stage boss that first runs ahead until it is above the top of the screen (1.4
 * times the screen height). Each later stage follows the same pattern. While the stage moves in,
 * the control script's moveSpeed is held at 15. Once the boss falls below that stage's
 * screen-height threshold (1.3, 1.1, then 0.9 times the screen height), the speed returns to 6 and
 * the stage's parts are armed on layer 8. Each shoot state waits until its parts are back on layer
 * 0, which BoxCollision sets when a part's health runs out, before moving on. After the fourth
 * stage the win and score are reported, the wreck speeds off and staggered explosions play.
 */
using UnityEngine;
using System.Collections;
/// <summary>Sao洝瓜rs9</summary>
public class Boss09 : Boss {

    public Transform[] axi;
    public GameObject[] obj;
    private static System.Collections.Generic.Dictionary<string, int> fr;
    void Start()
    {
        Init();
        state = "move";
    }

    /// <summary>
    /// Has no body. BoxCollision still sends MyDead here, and Unity's SendMessage by default logs
    /// an error when no receiver exists, so this method only answers that message.
    /// </summary>
    void MyDead(string name)
    {
    }
    
    void Update()
    {
        if (UIManager.UIManagerScript.uiState == UIManager.UISTATE.GameRun)
        {
            // The drift of 6 units per second applies in every state; "move" adds 30 more, so the
            // boss runs ahead at 36 units per second.
            thisTransform.Translate(Vector3.forward * Time.deltaTime * 6f, Space.World);
            switch (state)
            {
                case "move":                 
                    thisTransform.Translate(Vector3.forward * Time.deltaTime * 30f, Space.World);
                    // A threshold above 1.0 means the boss is past the top edge of the view.
                    if (UIManager.UIManagerScript.gameCamera.WorldToScreenPoint(thisTransform.position).y >= Screen.height * 1.4f)
                    {
                        state = "move1";
                        
                    }
                    break;
                // Arms the first pair in a single frame and moves straight on to "shoot1".
                case "move1":                  
                    flower[0].enabled = true;
                    flower[1].enabled = true;
                    obj[0].layer = 8;
                    obj[1].layer = 8;
                    UIManager.npcBoss = new Transform[] { obj[0].transform, obj[1].transform };
                    state = "shoot1";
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
                    if (obj[0].layer == 0 && obj[1].layer == 0)
                    {
                        state = "move2";
                    }
                    break;
                case "move2":
                    // moveSpeed is set to 15 every frame until the threshold is met, then set back
                    // to 6 in the frame the stage arms.
                    UIManager.UIManagerScript.controlScript.moveSpeed = 15f;
                    if (UIManager.UIManagerScript.gameCamera.WorldToScreenPoint(thisTransform.position).y <= Screen.height * 1.3f)
                    {
                        UIManager.UIManagerScript.controlScript.moveSpeed = 6f;
                        // Three emitters start but only two parts are armed. flower[3] is switched
                        // off in "shoot2" once both armed parts are down.
                        flower[2].enabled = true;
                        flower[4].enabled = true;
                        flower[3].enabled = true;
                        obj[2].layer = 8;
                        obj[4].layer = 8;
                        state = "shoot2";
                        UIManager.npcBoss = new Transform[] { obj[2].transform, 
                            obj[4].transform };
                    }
                    break;
                case "shoot2":
                    // Only obj[2] tracks the player in this stage; obj[4] does not rotate.
                    if (obj[2].layer == 8)
                    {
                        GunRotate(axi[2]);
                    }
                    if (obj[2].layer == 0 && obj[4].layer == 0)
                    {
                        flower[3].enabled = false;
                        state = "move3";
                    }
                    break;
                case "move3":
                    UIManager.UIManagerScript.controlScript.moveSpeed = 15f;
                    if (UIManager.UIManagerScript.gameCamera.WorldToScreenPoint(thisTransform.position).y <= Screen.height * 1.1f)
                    {
                        UIManager.UIManagerScript.controlScript.moveSpeed = 6f;
                        // flower[7] has no matching armed part and is turned off once obj[5] and
                        // obj[6] are both down.
                        flower[5].enabled = true;
                        flower[6].enabled = true;
                        flower[7].enabled = true;
                        obj[5].layer = 8;
                        obj[6].layer = 8;
                        state = "shoot3";
                        UIManager.npcBoss = new Transform[] { obj[5].transform,
                            obj[6].transform };
                    }
                    break;
                case "shoot3":
                    if (obj[5].layer == 8)
                    {
                        GunRotate(axi[5]);
                    }
                    if (obj[6].layer == 8)
                    {
                        axi[6].Rotate(Vector3.up * Time.deltaTime * 100f);
                    }
                    if (obj[5].layer == 0 && obj[6].layer == 0)
                    {
                        flower[7].enabled = false;
                        state = "move4";
                    }
                    break;
                case "move4":
                    UIManager.UIManagerScript.controlScript.moveSpeed = 15f;
                    if (UIManager.UIManagerScript.gameCamera.WorldToScreenPoint(thisTransform.position).y <= Screen.height * 0.9f)
                    {
                        UIManager.UIManagerScript.controlScript.moveSpeed = 6f;
                        flower[8].enabled = true;
                        flower[9].enabled = true;
                        obj[8].layer = 8;
                        obj[9].layer = 8;
                        state = "shoot4";
                        UIManager.npcBoss = new Transform[] { obj[8].transform,
                            obj[9].transform };
                    }
                    break;
                case "shoot4":
                    if (obj[8].layer == 8)
                    {
                        axi[8].Rotate(Vector3.up * Time.deltaTime * 100f);
                    }
                    if (obj[9].layer == 8)
                    {
                        axi[9].Rotate(-Vector3.up * Time.deltaTime * 100f);
                    }
                    // Clearing the last pair wins the fight. The reward drop, the 300 points and
                    // GameOver all happen in this one frame, before the state changes.
                    if (obj[8].layer == 0 && obj[9].layer == 0)
                    {
                        if (reward)
                        {
                            ObjectBuffer.InstantiateObject(reward, 
                                Perspective(thisTransform.position), Quaternion.identity);
                        }
                        UIManager.AddScore(300);
                        UIManager.UIManagerScript.GameOver(UIManager.UISTATE.GameWin);
                        state = "dead";
                    }
                    break;
                case "dead":
                    // Flies off at 40 units per second in world space on top of the drift of 6.
                    // isBoom lets the explosion coroutine start only once.
                    thisTransform.Translate(Vector3.forward*Time.deltaTime * 40f,Space.World);
					if (! isBoom) {
						StartCoroutine(PlayBoom());
						isBoom = true;
					}
                    break;
            }
        }
    }

    /// <summary>
    /// Turns the given turret toward the player about the vertical axis only. The look rotation
    /// from the Perspective-adjusted turret position is cut down to its yaw and approached by Slerp
    /// with factor 3 × deltaTime, about 5% of the remaining angle per frame at 60 fps. Does nothing
    /// when the player object is missing.
    /// </summary>
    public void GunRotate(Transform axi)
    {
        if (PCManager.PCManagerScript.pcObj)
        {
            Quaternion wangle = Quaternion.LookRotation(PCManager.PCManagerScript.pcObj.position 
                - Perspective( axi.position));
            axi.rotation = Quaternion.Slerp(axi.rotation, Quaternion.Euler(0,wangle.eulerAngles.y,0),
                Time.deltaTime * 3f);
        }
    }
    /// <summary>
    /// Walks explosionPos with a 0.2 s wait before each spawn. If explosion is unset, the loop
    /// still waits but spawns nothing.
    /// </summary>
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
