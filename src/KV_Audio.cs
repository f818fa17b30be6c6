/*
 * Plays clip 0 or clip 1 through NGUITools only while UIManager.playMusic is true. Start stores
 * the instance in a static field so other scripts, such as PCBullet05, can reach it.
 */
using UnityEngine;

public class KV_Audio : MonoBehaviour {
	public AudioClip[] AudioClipManager ;
	public static KV_Audio KV_AudioClass ;
	
	// Use this for initialization
	void Start () {
		KV_AudioClass = this ;
	}
	
	public void BulletAudioPlay() {
		
		if(UIManager.playMusic == true) {
			NGUITools.PlaySound(AudioClipManager[0]) ;
		}
		
	}
	
	public void CoinAudioPlay() {
		if(UIManager.playMusic == true) {
			NGUITools.PlaySound(AudioClipManager[1]) ;
		}
	}
	
	
}
