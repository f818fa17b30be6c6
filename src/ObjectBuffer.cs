/*
 * Pools GameObjects per prefab. Each Buffer creates bufferSize inactive copies under a holder
 * object, and during Awake, ObjectBuffer maps each prefab to its Buffer index in a static
 * Hashtable. InstantiateObject looks up the prefab, takes a free copy, then positions and
 * activates it, while DestroyBufferObject deactivates pooled copies for reuse. When every pooled
 * copy is active, an extra copy named CanDestroy is made, and DestroyBufferObject destroys those
 * outright.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Buffer

{

	public GameObject prefab;
	
	public int bufferSize;
	
	GameObject[] objects;
	
	int index = 0;
	
	[HideInInspector]
	
	public GameObject obj;

	[HideInInspector]

	public GameObject objParent;


	public void Init()
	
	{
		
		objects = new GameObject[bufferSize];

		objParent = new GameObject (prefab.name);
		
		objParent.tag = prefab.tag;
		
		for (int i = 0;i<bufferSize ; i++)
		
		{
			
			objects[i] = (GameObject)Object.Instantiate(prefab);

			objects[i].transform.parent = objParent.transform;

			objects[i].SetActive(false);

		}
		
	}
	
	
	
	public GameObject GetGameObject()
	
	{
		
		// Scans at most bufferSize slots, starting at the saved index and wrapping around; for
		// example, with size 4 and index 3 it checks slots 3, 0, 1 and 2.
		for (int i =0 ; i<bufferSize ; i++)
		
		{
			
			obj = objects[index];
			

			if(!obj.activeSelf)
			
			{
				
				break;
				
			}

			index = (index+1)%bufferSize;
			

		}

		if(obj.activeSelf)

		{

			obj = (GameObject)Object.Instantiate(prefab);

			obj.SetActive(false);

			obj.name = "CanDestroy";

			obj.transform.parent = objParent.transform;

			return obj;

		}

		else
		{

			// Moving past the returned slot makes the next search start after it.
			index = (index+1) % bufferSize ; 

			return obj;  

		}


		
	}
}



public class ObjectBuffer : MonoBehaviour

{

	static ObjectBuffer objectBuffer;
	
	public Buffer[] buffer;
	
	static Hashtable hash = new Hashtable();

	static Transform thisTransform;
	
	void Awake()//On Awake, Init Buffer Objects and Save to Hashtable From buffer[i].prefab to i 
	
	{
		
		objectBuffer = this;

		thisTransform = transform;
		
		hash = new Hashtable();
		
		for (int i= 0 ;i<buffer.Length ; i++)
		
		{
			
			buffer[i].Init();

			buffer[i].objParent.transform.parent = thisTransform;

			hash.Add(buffer[i].prefab , i);
			
		}
		
	}
	
	
	
	// InstantiateObject From Lists According to the Given Type
	
	public static GameObject InstantiateObject(GameObject objectIndex ,Vector3 pos,Quaternion mRotation)
	
	{
		
		GameObject obj = null;
		
		if(hash.ContainsKey(objectIndex))
		
		{
			//根据传入的objectIndex对象流中取出要显示的对象名称。
			
			//识别得到GameObject对象
			
			obj = objectBuffer.buffer[(int)hash[objectIndex]].GetGameObject();
			
			obj.transform.position = pos;
			
			obj.transform.rotation = mRotation;
			
			obj.SetActive(true);
			
		}
		
		else
		
		{

			print(objectIndex + " is null");
		}
		
		return obj;
		
	}



	public static void DestroyBufferObject(GameObject obj)

	{

		if(obj.name == "CanDestroy")

		{

			Destroy(obj);

		}

		else
		{

			obj.SetActive(false);

		}

	}

}
