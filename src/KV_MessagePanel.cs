/*
 * Each time the panel is enabled, it shows UIManager.MessageString, replays its TweenAlpha from
 * the start, and deactivates itself after Time seconds.
 */
using UnityEngine;
using System.Collections;

public class KV_MessagePanel : MonoBehaviour {
	public UILabel MessageLable ;
	public float Time ;
	private TweenAlpha thisTweenAlpha ;
	// Use this for initialization
	void Awake () {
		// This is cached in Awake, which runs before the first OnEnable, so SetActive always has
		// the tween.
		thisTweenAlpha = gameObject.GetComponent<TweenAlpha>() ;
	}
	
	public void OnEnable () {
		MessageLable.text = UIManager.MessageString ;
		gameObject.SetActive(true) ;
		StartCoroutine(SetActive()) ;
	}
	
	IEnumerator SetActive () {
		thisTweenAlpha.Reset() ;
		thisTweenAlpha.enabled = true ;
		yield return new WaitForSeconds(Time) ;
		gameObject.SetActive(false) ;
	}
}
