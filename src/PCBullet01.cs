/*
 * Player bullet that flies forward while the game runs and hits enemies by raycasting from the
 * camera through its position, so a hit is whatever enemy lies on the player's line of sight. It
 * returns itself to the pool on a hit or, checked once a second, when it leaves the screen.
 */
using UnityEngine;

public class PCBullet01 : MonoBehaviour
{
    public float speed;
    public int damage;
    private int curDamage;

    protected Transform thisTrans;

    private Vector3 pos;
    private RaycastHit hit;
    private LayerMask layer;
    public GameObject BulletHitParticle;
    float HitY = 0;
    float iHitScale = 0;
    // Use this for initialization
    void Start()
    {
        thisTrans = transform;
        layer = 1 << LayerMask.NameToLayer("Enemy");

        // Damage grows by a fifth per fireAtt level above 1, then drops by 2, with a floor of 1:
        // damage 10 with fireAtt 3 gives 10 + 4 - 2 = 12. It is computed once in Start, so a
        // pooled bullet keeps it.
        float _per = (PCManager.PCManagerScript.pc[PCManager.PCManagerScript.currentPC].fireAtt - 1) / 5f;
        curDamage = (int)(damage + (_per * damage));
        curDamage = curDamage - 2;
        if (curDamage <= 0)
            curDamage = 1;


    }

    void OnEnable()
    {
        InvokeRepeating("OutScreen", 1, 1);
    }
    void OnDisable()
    {
        CancelInvoke("OutScreen");
    }

    void OutScreen()
    {

        pos = UIManager.UIManagerScript.gameCamera.WorldToScreenPoint(thisTrans.position);
        if (pos.y >= Screen.height || pos.y < 0 || pos.x < 0 || pos.x > Screen.width)
        {
            ObjectBuffer.DestroyBufferObject(gameObject);
        }
    }

    void Update()
    {
        if (UIManager.UIManagerScript.uiState == UIManager.UISTATE.GameRun)
        {
            thisTrans.Translate(Vector3.forward * Time.deltaTime * speed);
            rayTest();
        }
    }

    void rayTest()
    {
        // The ray reaches 230 units and only tests the Enemy layer mask.
        if (Physics.Raycast(UIManager.UIManagerScript.gameCameraTrans.position, thisTrans.position - UIManager.UIManagerScript.gameCameraTrans.position, out hit, 230, layer))
        {
            UIManager.AddCombo();
            if (PCManager.PCManagerScript.pc[PCManager.PCManagerScript.currentPC].fireLevel < 4)
            {
                KV_Audio.KV_AudioClass.BulletAudioPlay();
            }
            if (UIManager.GameQuality == 1)
            {
                Instantiate(BulletHitParticle, thisTrans.position, Quaternion.identity);
            }
            hit.transform.SendMessage("ApplyDamage", curDamage);
            ObjectBuffer.DestroyBufferObject(gameObject);
        }
    }
}
