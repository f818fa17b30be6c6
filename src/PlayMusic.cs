using UnityEngine;


/// <summary>
/// 挂接在 stage_A_01,stage_A_02 上 用于 滚动背景 的 动作声音
/// </summary>
public class PlayMusic : MonoBehaviour {

	public AudioClip Audio;

	// Use this for initialization

	void Start () {

		if(Audio)

		{

			// Plays once when the object starts, and only if a clip is set.
			UIManager.PlaySound(Audio,1f);
		}


		

	}
	
	
	
}
