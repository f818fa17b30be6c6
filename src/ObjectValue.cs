using UnityEngine;


/// <summary>
/// 挂接在 Scene 场景的 Background 上，作用是保存组成前 boss 场景的 59 个场景物体的 所有 collision的生命值为静态变量。
/// </summary>
public class ObjectValue : MonoBehaviour {

	

	/// <summary>
	/// Values set in the Inspector; other scripts read them through the static objValue after
	/// Start.
	/// </summary>
	public int[] bossBlood;

	

	public static ObjectValue objValue;

	

	

	// Use this for initialization

	void Start () {

		

		objValue = this;

	}

	
}
