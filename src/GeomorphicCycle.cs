/*
 * Extends the map by one segment each time a TriggerEnter message arrives. Segments from cycle1
 * are placed in order until cycle1 is used up, and after that random picks from cycle2 are placed.
 * If cycle2 is empty, the background scroll speed is set to zero instead. Each new segment is
 * parented here at unit scale.
 */
using UnityEngine;


/// <summary>
/// 场景中所有的循环，都是由第一个cycle1组成的。
/// </summary>
public class GeomorphicCycle : MonoBehaviour {

	

	public Cycle[] cycle1;//cycle1为cycle的数组，此周期中有几块nav组成。

	public Cycle[] cycle2;

	

	public float currentLength;//当前的Cycle的长度。

	

	private int cycle1Index;

	private int cycle2Index;

	

	private Transform gameObj;//实例一个prefab


	void TriggerEnter()

	{


		//判断是第一层还是第二层 ---场景初始化的时候就执行有19个cycle1（5个bg背景，3个障碍背景，1个一样的背景）---

		if(cycle1Index < cycle1.Length)

		{

			//更新目前的地图长度

			currentLength = currentLength + cycle1[cycle1Index].length;

			gameObj = (Transform)Instantiate(cycle1[cycle1Index].obj);//新建一个obj

			gameObj.parent = transform;//其parent设置为MapSegment

			// The running length is increased before the segment is placed, so lengths 20 and then
			// 30 put the segments at local z 20 and 50.
			gameObj.localPosition = new Vector3(0,0,currentLength);//得到其location，注意是相对于其父对象而言的，父对象是MapSegment

			gameObj.localScale = Vector3.one;//设置物体local坐标的尺寸为1

			cycle1Index += 1;
		}

		else if(cycle2.Length == 0)//当第一层已经组合完了的情况下，第二层允许为空。否则，开始实例化第二层。

		{

			//停止移动--最后的背景没有中间的障碍物，背景保持永不滚动的状态

			UIManager.UIManagerScript.controlScript.moveSpeed = 0;


		}

		else

		{

			//随机挑出一个cycle2

			cycle2Index = Random.Range(0,cycle2.Length);

			

			//更新目前的地图长度

			currentLength = currentLength + cycle2[cycle2Index].length;

			gameObj = (Transform)Instantiate(cycle2[cycle2Index].obj);//新建Transform

			gameObj.parent = transform;//其parent设置为MapSegment

			gameObj.localPosition = new Vector3(0,0,currentLength);//得到其location，注意是相对于其父对象而言的

			gameObj.localScale = Vector3.one;

		}

	}

}
