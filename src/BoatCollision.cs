/*
 * Gives one destructible part of a boat its own health, hit flash and destroyed look. Blood is
 * scaled once in Start and reduced by ApplyDamage. Reaching zero runs the death branch a single
 * time, guarded by the component's enabled flag. mat must hold at least three materials: index 0
 * is normal, 1 is the hit flash and 2 is destroyed.
 */
using UnityEngine;
using System.Collections;

public class BoatCollision : MonoBehaviour {
	
	public float maxBlood;
	public GameObject explosion;
	
	public Transform explosionPos;
	public FlowerAttribute flower;
	public Transform[] bulletPos;
	public MeshRenderer[] myRender;	//模型网架
	public Material[] mat;//颜色
	private bool isFlash;
	public GameObject smoking;
	private GameObject smokingObj;

    // 初始化
    void Start()
    {
        maxBlood *= UIManager.gameFacilityValue;
        isFlash = false;
        if (!explosionPos)
            explosionPos = transform;

        if (!flower)
            flower = transform.GetComponent<FlowerAttribute>(); // 将FlowerAttribute脚本添加到flower
    }

    void Update()
    {
        // While the player skill flag is set, this deals 100 damage every frame. For example,
        // blood of 50 scaled by a facility value of 2 becomes 100 and is gone after one frame.
        if (PCManager.pcSkill) // 技能攻击
            ApplyDamage(100);
    }

    void OnDestroy()
    {
        if (smokingObj)
            Destroy(smokingObj);
    }



    // 攻击判定
    void ApplyDamage(int damage)
    {
        // 受到攻击的血为正
        if (maxBlood > 0)
        {
            Flash();
            maxBlood -= damage;
        }

        if (maxBlood <= 0)
        {
            if (!enabled) // 若脚本未启用
                return;
            // Disabling first makes any later call return above. Layer 0 is the value NpcBoat's
            // Update reads as a destroyed attackObj.
            enabled = false;
            gameObject.layer = 0;
            // Stopping the flash keeps it from restoring mat[0] over the destroyed material set
            // below.
            StopCoroutine("FlashChange");
            if (explosion)
                Instantiate(explosion, explosionPos.position, Quaternion.identity); // 生成爆炸效果，从explosionPos.position点开始，无角度
            if (smoking)
                smokingObj = (GameObject)Instantiate(smoking, explosionPos.position, Quaternion.identity);

            for (int a = 0; a < myRender.Length; a++) // 模型材质变换
                myRender[a].material = mat[2]; // 第3种材质表示使用的是爆炸时的材质

            if (flower != null)
                flower.enabled = false;
        }
    }

    // 闪光
    void Flash()
    {
        // The flag keeps hits within the 0.1 second flash from stacking coroutines, and
        // FlashChange clears it when it finishes.
        if (!isFlash)
        {
            isFlash = true;
            StartCoroutine("FlashChange"); // 执行填入FlashChange中的命令
        }
    }

    // 颜色变换
    IEnumerator FlashChange()
    {
        for (int a = 0; a < myRender.Length; a++)
            myRender[a].material = mat[1]; // 将模型材质替换为受到伤害时的颜色

        yield return new WaitForSeconds(0.1f);
        for (int a = 0; a < myRender.Length; a++)
            myRender[a].material = mat[0]; // 恢复原本颜色
        isFlash = false;
    }
}
