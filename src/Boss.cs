/*
 * Shared boss behaviour: health with an optional 1.5x scaling, a hit flash that swaps renderer
 * materials, a death sequence that spawns staggered explosions, and a projection helper for
 * placing objects on the play plane. Subclasses call Init from Start before they use thisTransform
 * or flower. They then drive their own state machines through the protected state string and the
 * shared timer t. ApplyDamage sets state to "dead" and moves the boss to layer 0; the subclasses
 * only apply skill damage while the layer is 8.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/*
 *  Boss基类
 */
public class Boss : MonoBehaviour {
    #region 属性 
    //最大血量
    public int maxBlood;
    //子弹
    public FlowerAttribute[] flower;
    //显示材质
    public MeshRenderer[] myRender;
    //闪烁材质
    public Material[] mat;
    //Boom
    public GameObject explosion;
    public GameObject[] explosions;
    /// <summary>
    /// PlayBoom spawns one explosion at each of these points, 0.4 s apart, so the number of points
    /// sets how long the death sequence lasts.
    /// </summary>
    public Transform [] explosionPos;
    //烟雾
    public GameObject smoke;
    //爆炸后的生成的物体
    public GameObject reward;
    
    //boss状态
    protected string state;
    /// <summary>
    /// Phase timer for subclass state machines: they add Time.deltaTime each frame and set it back
    /// to 0 when a phase changes.
    /// </summary>
    protected float t;
    protected Transform thisTransform;
    #endregion
    //Boss初始化
    public void Init() {
        // Init must run only once per boss, because a second call would scale again. With the
        // value 2, a health of 1000 becomes 1500; the cast truncates, so 333 becomes 499.
        if(UIManager.gameFacilityValue == 2) {
            maxBlood = (int)(maxBlood*1.5f);
        }
        if(thisTransform == null) {
            thisTransform = this.transform;
        }
        // An empty inspector array falls back to the FlowerAttribute components on this object,
        // and the subclasses' fixed indices then refer to that order.
        if(flower.Length == 0) {
            flower = thisTransform.GetComponents<FlowerAttribute>();
        }
    }

    #region 扣血逻辑
    private bool isFlash;
    public void ApplyDamage(int damage) {
        // The flash plays only while health is still positive; the hit that crosses zero still
        // flashes, and then the block below takes over.
        if (maxBlood > 0) {
            Flash ();
            maxBlood -= damage;
        }
        if (maxBlood <= 0) {
            // FlashChange was started by name, so it can be stopped by name; otherwise it would
            // put mat[0] back over the dead material. mat needs three entries: normal, flash and
            // dead.
            StopCoroutine("FlashChange");
            StartCoroutine (PlayBoom ());
            for (int i = 0; i < myRender.Length; i++) {
                myRender [i].material = mat [2];
            }
            state = "dead";
            // Layer 0 takes the boss out of the subclasses' layer-8 checks, so the skill damages
            // it no further.
            thisTransform.gameObject.layer = 0;
            GameObject.Find("Pause").GetComponent<BoxCollider>().enabled = false;
        }
    }

    public bool isBoom;
    
    IEnumerator PlayBoom () {
        for(int i = 0;i<explosionPos.Length;i++){
            yield return new WaitForSeconds(0.4f);
            Instantiate(explosion, explosionPos[i].position, Quaternion.identity);
        }
    }

    #endregion

    #region 闪烁

    private void Flash () {
        // A hit that lands during the 0.1 s flash does not restart it; the flag is cleared only
        // when FlashChange ends.
        if (!isFlash) {
            isFlash = true;
            StartCoroutine ("FlashChange");
        }
    }

    IEnumerator FlashChange () {
        for (int i = 0; i < myRender.Length; i++) {
            myRender [i].material = mat [1];
        }
        yield return new WaitForSeconds (0.1f);
        for (int i = 0; i < myRender.Length; i++) {
            myRender [i].material = mat [0];
        }
        isFlash = false;
    }

    #endregion

    #region 透视处理
    private Ray ray;
    private float a;

    /*
     * 参数:目标点
     * 返回值:透视处理后的点
     */
    public Vector3 Perspective(Vector3 targetPos) {
        ray = new Ray(UIManager.UIManagerScript.gameCameraTrans.position,targetPos - UIManager.UIManagerScript.gameCameraTrans.position);
        a = Vector3.Angle(ray.direction, Vector3.down);
        // Walks along the camera ray until the point is UIManager.h below the camera. a is the
        // ray's angle from straight down in degrees, it is converted to radians, and h/cos(a) is
        // the slant distance. At a = 0 the point is h directly below; at a = 60 it is 2h along the
        // ray.
        return ray.GetPoint(UIManager.h /Mathf.Cos(a/180*3.1415926f));
    }
    #endregion




}
