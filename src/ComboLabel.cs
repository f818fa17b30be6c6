/*
 * Shows the global combo count in a label and hides the label and its companion object when the
 * count is zero. Whenever the count has risen since the last frame, the scale pops to 15, and a
 * coroutine sets it back to 10 after 0.1 seconds if the count has not changed again.
 */
using UnityEngine;

using System.Collections;







public class ComboLabel : MonoBehaviour {

	

	public UILabel label;

	public GameObject Font; 



	int lastCombo;



	
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

		//设置 comboLabel现实的内容，颜色
		if(lastCombo < UIManager.comboPoint)

		{

			transform.localScale = new Vector3(15,15,1);

			StartCoroutine (ScaleBack ());
		}

		if(UIManager.comboPoint == 0)

		{

			label.text = string.Empty;

			Font.SetActive(false);
		}

		else

		{

			label.text =string.Empty +  UIManager.comboPoint.ToString() +'\n'; // 显示combo数值

			Font.SetActive(true);
		}

		lastCombo = UIManager.comboPoint;

	}



	IEnumerator ScaleBack ()

	{

		yield return new WaitForSeconds (0.1f);

		if (lastCombo == UIManager.comboPoint) {

			transform.localScale = new Vector3 (10, 10, 1);

		}

	}





}
