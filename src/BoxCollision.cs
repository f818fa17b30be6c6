/*
 * Tracks the health of one damageable boss part. Damage arrives only while the player's skill flag
 * is set and the part is on layer 8, and at most once per skill use. Each hit flashes the part's
 * renderers. At zero health the part switches to its broken material, drops to layer 0, stops its
 * emitter and sends MyDead with its own name to messageObj.
 */
using UnityEngine;
using System.Collections;

public class BoxCollision : MonoBehaviour {

    /// <summary>聉sOHROServer-1.0郅jЛp1sTarWSZ</summary>
    public Transform messageObj;
    /// <summary>玏S`ϥF</summary>
    public float maxBlood;
    /// <summary>X{h棑Tϥ/summary>
    public MeshRenderer[] myRender;
    /// <summary>X{ץϥ</summary>
    public Material[] mat;
    /// <summary>Obj`leFSr</summary>
    public FlowerAttribute flower;
    /// <summary>蒦I</summary>
    public GameObject explosion;
    /// <summary>I</summary>
    public Transform explosionPos;
    public GameObject smoke;
    /// <summary>rP`F</summary>
    [HideInInspector]
    public float currentBlood;
    /// <summary>O_絋々ϥ</summary>
    private bool isHurted;
    /// <summary>O_qg</summary>
    private bool isFlash;
    /// <summary>qgׁ</summary>
    private GameObject thisObj;
	// Use this for initialization
	void Start () {
        // When the setting value is 2, health is raised by half; for example, 200 becomes 300.
        if (UIManager.gameFacilityValue == 2)
        {
            maxBlood *= 1.5f;
        }
        currentBlood = maxBlood;
        isFlash = false;
        // Missing references fall back to this object's own transform and FlowerAttribute.
        if (explosionPos == null)
        {
            explosionPos = transform;
        }
        if (flower == null)
        {
            flower = transform.GetComponent<FlowerAttribute>();
        }
        thisObj = gameObject;
	}
	
	// Update is called once per frame
	void Update () {
        // isHurted latches after one hit and clears only when pcSkill goes false, so one skill use
        // damages each part once.
        if (PCManager.pcSkill)
        {
            if (!isHurted)
            {
                if (thisObj.layer == 8)
                {
                    ApplyDamage(PCManager.pcSkillDamage);
                    isHurted = true;
                }
            }
        }
        else isHurted = false;
	}
    /// <summary>}lHROServer-1.0Y/summary>
    /// <param name="damage">HROServer-1.0ˎlT</param>
    private void ApplyDamage(int damage)
    {
        //H
        if (currentBlood > 0)
        {
            Flash();
            currentBlood -= damage;
            
        }
        //݊ǮIɔ鄔L頲笺
        if (currentBlood <= 0)
        {
            // Stopping by name matches how Flash started the coroutine. The death material then
            // replaces whatever the flash left on the renderers.
            StopCoroutine("FlashChange");
            if (explosion)
            {
                Instantiate(explosion, explosionPos.position, Quaternion.identity);
            }
            for (int i = 0; i < myRender.Length; i++)
            {
                myRender[i].material = mat[2];
            }
            // Layer 0 stops further damage here and is what the boss scripts read as destroyed.
            gameObject.layer = 0;
            if (flower != null)
            {
                flower.enabled = false;
            }
            messageObj.SendMessage("MyDead", gameObject.name);
        }
    }
    /// <summary>老sϥqg</summary>
    private void Flash()
    {
        // isFlash prevents overlapping flashes; FlashChange clears it when it ends.
        if (!isFlash)
        {
            isFlash = true;
            StartCoroutine("FlashChange");
        }
    }
    /// <summary>qgƤк}C0.1</summary>
    private IEnumerator FlashChange()
    {
        for (int i = 0; i < myRender.Length; i++)
        {
            myRender[i].material = mat[1];
        }       
        yield return new WaitForSeconds(0.1f);
        for (int i = 0; i < myRender.Length; i++)
        {
            myRender[i].material = mat[0];
        }
        isFlash = false;
    }
}
