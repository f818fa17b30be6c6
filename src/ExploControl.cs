using UnityEngine;

using System.Collections;



////序列化 Class 可以使得类类型出现在Inspector面板中

[System.Serializable]

public class ExplosionPart {
	
	/// <summary>
	/// Effect prefab to spawn, with a delay and an x/y/z offset from the explosion origin.
	/// </summary>
	public GameObject gameObject;//指代粒子数组中的第i个粒子物体
	
	public float delay;
	
	public bool hqOnly;
	
	public float yOffset;
	
	public float zOffset;

	public float xOffset;
}

public class ExploControl : MonoBehaviour {



	public ExplosionPart[] ambientEmitters;//粒子装的每个粒子对象有以上参数

	

	public AudioClip exploClip;



	public float volume = 1;

	// Use this for initialization

	

	//实例化粒子

	void Start () {
		//获取物体粒子发射周期长度,即粒子物体存在的时间：根据粒子发射系统初始化时的周期,calculate the length of the effect(粒子的生命周期)

		float maxTime  = 0;//粒子物体的生命周期
		// play explosion audio clip 爆炸音效
		if(exploClip)
			
		{

			UIManager.PlaySound(exploClip,volume);

		}

		

		// All parts start together; each waits its own delay in InstantiateDelayed.
		for(var i = 0; i < ambientEmitters.Length; i++)

		{

			//启动延长当前行为的协程--ambientEmitters[i]-粒子物体每个成员
			//通知发送于ExploControl脚本实例挂接的GameObject
			StartCoroutine(InstantiateDelayed(ambientEmitters[i]));

			//如果ambientEmitters[i] 是一个粒子发射器，目前时间 粒子的延迟发射+粒子周期
			if(ambientEmitters[i].gameObject.GetComponent<ParticleEmitter>())

				maxTime = Mathf.Max(maxTime, ambientEmitters[i].delay+ambientEmitters[i].gameObject.GetComponent<ParticleEmitter>().maxEnergy);

			

		}

		

		// A 0.5 s margin past the longest part; if none are emitters the object dies after 0.5 s.
		Destroy(gameObject, maxTime+0.5f); // 爆炸粒子特效 在 周期内被销毁

	}

	

	IEnumerator InstantiateDelayed(ExplosionPart go)

	{

		//延长执行delay秒  延长调用该方法的对象的工作，其它对象正常执行，。

		yield return new WaitForSeconds(go.delay);

		

		// Offsets are in world axes, not rotated with the explosion.
		Instantiate(go.gameObject, transform.position + Vector3.up * go.yOffset + Vector3.forward * go.zOffset+Vector3.right*go.xOffset, Quaternion.identity);

	}

}
