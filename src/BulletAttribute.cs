/*
 * Base class for enemy bullets. It holds speed, damage and lifetime, schedules self-destruction on
 * each enable, and damages the player on trigger contact before returning to the pool. Subclasses
 * call Init from Start and supply movement in their own Update.
 */
using UnityEngine;

public class BulletAttribute : MonoBehaviour
{

    public float speed;
    public int damage;
    public float destroyTime;//自我销毁时间

    protected float t = 0;//用来判断攻击间隔时间
    public GameObject destroyParticle;

    protected Transform thisTrans;


    public void Init()
    {
        if (UIManager.gameFacilityValue == 2)
        {
            // Applied once from Start; the int cast truncates, so 5 becomes 7.
            damage = (int)(damage * 1.5f);
        }
        thisTrans = transform;
    }

    public virtual void OnEnable()
    {
        t = 0;
        Invoke("DestroyObj", destroyTime);
    }
    public virtual void OnDisable()
    {
        CancelInvoke("DestroyObj");
    }



    //子弹销毁
    public virtual void DestroyObj()
    {
        ObjectBuffer.DestroyBufferObject(gameObject);
        if (destroyParticle)
        {
            Instantiate(destroyParticle, thisTrans.position, thisTrans.rotation);
        }
    }




    //子弹碰撞检测
    public void OnTriggerEnter(Collider other)
    {
        if (other.tag == "PCTag")
        {
            PCManager.PCManagerScript.PCApplyDamage(damage);
            DestroyObj();
        }
    }

}
