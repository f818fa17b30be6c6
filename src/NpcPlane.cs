/*
 * Base behaviour for enemy planes: health, hit flashing, death handling, turning toward the
 * player, ground projection of positions, and a count of planes on screen. Init must run first,
 * because it caches the transform, scales health and starts the screen polling. The shared
 * UIManager.ScreenNpcNum is raised once when the plane is first seen in view. It is lowered once
 * by whichever comes first: leaving the view, dying or being destroyed. The inScreen flag keeps
 * each raise paired with exactly one drop.
 */
using UnityEngine;
using System.Collections;
/// <summary>
/// Wl
/// </summary>
public class NpcPlane : MonoBehaviour {

    /// <summary>
    /// XH
    /// </summary>
    public int id;
    public int maxBlood;
    /// <summary>
    /// ׎绉{Ňߓ]`ő
    /// </summary>
    public MeshRenderer[] myRender;
    /// <summary>
    /// X płώ
    /// </summary>
    public Material[] mat;
    /// <summary>
    /// OcߕI
    /// </summary>
    public GameObject explosion;
    /// <summary>
    /// ekߓI
    /// </summary>
    public Transform explosionPos;
    /// <summary>
    /// PߕI
    /// </summary>
    public GameObject smoke;
    public Transform gunAxis;
    /// <summary>
    /// Ō
    /// </summary>
    public Transform[] bulletPos;
    /// <summary>
    /// L
    /// </summary>
    public GameObject reward;
    /// <summary>
    /// sԤ
    /// </summary>
    [HideInInspector]
    public FlowerAttribute flower;
    /// <summary>
    /// ǰߕ
    /// </summary>
    protected GameObject smokeObj;
    /// <summary>
    /// ƶ
    /// </summary>
    protected float moveSpeed;
    /// <summary>
    /// ޶
    /// </summary>
    protected float rotateSpeed;
    /// <summary>
    /// B
    /// </summary>
    protected string state;
    /// <summary>
    /// t[AImE䏉ʱ
    /// </summary>
    protected float t ;
    /// <summary>
    /// ̫
    /// </summary>
    protected Transform thisTransform;
    /// <summary>
    /// ֏߷
    /// </summary>
    private bool isFlash;
    /// <summary>
    /// [Oͳ˂к[
    /// </summary>
    private bool inScreen;
    /// <summary>
    /// Rߓu
    /// </summary>
    private Ray ray;
    /// <summary>
    /// pقȳǽ
    /// </summary>
    private float a;
    /// <summary>
    /// shule
    /// </summary>
    public void Init()
    {
        // Health is multiplied by the integer setting; for example, 30 becomes 60 at value 2.
        maxBlood *= UIManager.gameFacilityValue;
        if (thisTransform == null)
        {
            thisTransform = transform;
        }
        state = "move";
        //ߕIPCBa
        if (explosionPos == null)
        {
            explosionPos = thisTransform;
        }
        // Polls every 0.5 s, starting after 1 s.
        InvokeRepeating("CheckInScreen",1,0.5f);
    }
    public void OnDestroy()
    {
        if (inScreen)
        {
            inScreen = false;
            UIManager.ScreenNpcNum--;
        }
    }
    private void CheckInScreen()
    { 
        Vector3 pos = UIManager.UIManagerScript.gameCamera.WorldToScreenPoint(thisTransform.position);
		// The bounds are strict, so a plane exactly on an edge is not counted.
		if (pos.x > 0 && pos.x < Screen.width && pos.y > 0 && pos.y < Screen.height)
        {
            inScreen = true;
            UIManager.ScreenNpcNum++;
            //poҲ[AĿcҕmרӫĿ
            CancelInvoke("CheckInScreen");
            InvokeRepeating("CheckOutScreen",1, 0.5f);
        }
    }
    private void CheckOutScreen()
    {
        if (inScreen)
        {
            Vector3 pos = UIManager.UIManagerScript.gameCamera.WorldToScreenPoint(thisTransform.position);
			if (pos.x < 0 || pos.x > Screen.width || pos.y < 0 || pos.y > Screen.height)
            {               
                UIManager.ScreenNpcNum--;
                inScreen = false;
            }
        }
        if (!inScreen)
        {
            CancelInvoke("CheckOutScreen");
        }
    }
    /// <summary>
    /// NpcˎlT
    /// </summary>
    /// <param name="damage">˺damege</param>
    public void ApplyDamage(int damage)
    {
        // maxBlood is used as the remaining health.
        if (maxBlood > 0)
        {
            Flash();
            maxBlood -= damage;
        }
        //CˎţìB`㳣qgړsĈʑtO
        if (maxBlood <= 0)
        {
            // Layer 0 marks a plane that is already dead, so a second lethal hit returns without
            // scoring again. A plane whose Init never ran also returns here.
            if (thisTransform)
            {
                if (thisTransform.gameObject.layer == 0)
                {
                    return;
                }
            }
            else
            {
                return;
            }
            UIManager.AddEnemy(id);
            StopCoroutine("FlashChange");
            UIManager.AddScore(20);
            if (explosion)
            {
                Instantiate(explosion, explosionPos.position, Quaternion.identity);
            }
            if (reward)
            {
                Instantiate(reward, Perspective(thisTransform.position), Quaternion.identity);
            }
            for (int i = 0; i < myRender.Length; i++)
            {
                myRender[i].material = mat[2];
            }
            // Clears the parent of the plane's own parent. The plane must have a parent for this
            // line to work.
            thisTransform.parent.parent = null;
            state = "dead";
             //޸ĉ0-1
            thisTransform.gameObject.layer = 0;
            //ð[oûо[
            if (inScreen)
            {
                inScreen = false;
                UIManager.ScreenNpcNum--;
            }
        }

    }
    /// <summary>
    /// C^Wl
    /// </summary>
    public void GunRotate()
    {
        // Turns toward the player about the vertical axis only, with Slerp factor 5 × deltaTime.
        // Skipped while the player is dead or missing.
        if (PCManager.PCManagerScript.pcState != PCManager.PCSTATE.death)
        {
            if (PCManager.PCManagerScript.pcObj)
            {
                Quaternion wangle = Quaternion.LookRotation(PCManager.PCManagerScript.pcObj.position -
                    Perspective(thisTransform.position));
                thisTransform.rotation = Quaternion.Slerp(thisTransform.rotation,
                    Quaternion.Euler(0, wangle.eulerAngles.y, 0), Time.deltaTime * 5f);
            }
        }
    }
    /// <summary>
    /// h
    /// </summary>
    public Vector3 Perspective(Vector3 targetPos)
    {
        // Casts a ray from the camera through the target and returns the point on it that lies
        // UIManager.h below the camera. The distance along the ray is h divided by the cosine of
        // the ray's angle from straight down; for example, h = 100 at 60° gives a distance of 200.
        // Near 90° the cosine tends to zero and the distance grows without bound.
        ray = new Ray(UIManager.UIManagerScript.gameCameraTrans.position, 
            targetPos - UIManager.UIManagerScript.gameCameraTrans.position);
        a = Vector3.Angle(ray.direction, Vector3.down);
        return ray.GetPoint(UIManager.h / Mathf.Cos(a / 180 * Mathf.PI));
    }
    /// <summary>
    /// sɔqg
    /// </summary>
    private void Flash()
    {
        if(!isFlash)
        {
            isFlash = true;
            StartCoroutine("FlashChange");
        }
    }
    /// <summary>
    ///ɔ0.1qg
    /// </summary>
    private IEnumerator FlashChange()
    {	
        // Shows mat[1] for 0.1 s, then restores mat[0].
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
