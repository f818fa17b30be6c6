/*
 * Enemy bullet that is pinned to a spawn point for 2 seconds, then chases the player every frame,
 * and fades out its particle emission before returning to the pool. Its three timers are started
 * on enable and all cancelled on disable, so a reused instance starts without leftover ones. It
 * overrides the base enable, so its own DestroyObj timer replaces the inherited one.
 */
using UnityEngine;

public class Bullet03 : BulletAttribute
{

    [HideInInspector]
    public Transform stopPos;

    public ParticleEmitter emitter;


    bool startMove;

    void Start()
    {
        Init();
    }


    public override void OnEnable()
    { 
        emitter.emit = true;
        startMove = false;
        Invoke("Move", 2);
        Invoke("DestroyObj", destroyTime);
    }



    public override void OnDisable()
    {
        CancelInvoke("Move");
        CancelInvoke("DestroyObj");
        CancelInvoke("over");
    }


    /// <summary>
    /// Stops emission now and returns the object to the pool 2 seconds later through over.
    /// </summary>
    public override void DestroyObj()
    {
        emitter.emit = false;
        Invoke("over", 2);
    }


    void over()
    {
        ObjectBuffer.DestroyBufferObject(gameObject);
    }
    void Move()
    {
        startMove = true;
    }


    new void Update()
    {

        if (PCManager.destroyNpcBullet)
        {
            DestroyObj();
            return;
        }

        if (UIManager.UIManagerScript.uiState == UIManager.UISTATE.GameRun)
        {
            // stopPos is set by the spawner; until Move fires, the bullet is snapped to it every
            // frame.
            if (!startMove)
            {
                thisTrans.position = stopPos.position;
            }
            else
            {
                thisTrans.Translate(Vector3.forward * Time.deltaTime * 6);
                if (PCManager.PCManagerScript.pcObj)
                {
                    // Unlike the yaw-only turning of other bullets, LookAt turns it fully to face
                    // the player each frame.
                    thisTrans.LookAt(PCManager.PCManagerScript.pcObj.position);
                }
                thisTrans.Translate(Vector3.forward * Time.deltaTime * speed);
            }
        }

    }
}
