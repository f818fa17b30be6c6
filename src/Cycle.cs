using UnityEngine;


// 序列化，可以使得类类型出现在 Inspector 面板中

[System.Serializable]

/// <summary>
/// 場景所有由cycle.cs组成的序列物。
/// </summary>
public class Cycle {

	

	/// <summary>
	/// Segment prefab; length is its extent along the scroll axis and sets the next segment's
	/// offset.
	/// </summary>
	public Transform obj;

	public float length;// 每个cycle底板的长度。

	

	//初始化一个Cycle，对象参数会将类的成员赋值过去.

	public Cycle() {

	}

	

}
