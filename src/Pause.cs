/*
 * Pauses play by setting Time.timeScale to 0 on Start and routes button names through
 * ButtonMessage, with UIManager static flags as the shared state. Continue restores time and
 * removes the panel. Restart and Return first load a scene asynchronously, then destroy the
 * in-game UI and this panel, switch the menu state and restore time. The sound and vibration
 * toggles flip UIManager flags and show a slash object while a feature is off.
 */
using UnityEngine;
using System.Collections;

public class Pause : MonoBehaviour {
	
	public TweenTransform[] anima;
	public GameObject VoideSlashObj;
	public GameObject VibrateSlashObj;
	public UISprite musicSprite;
	
	string curButton;
	AsyncOperation async = null;

	void Start () {
		
		Time.timeScale = 0.0f;


		
		SetVoideSlash();
		SetVibrateSlash();

		UIManager.isClickButton = false;
	}
	
	/// <summary>
	/// Update keeps running while timeScale is 0, so Escape can still resume the game.
	/// </summary>
	void Update () {
			if(Input.GetKeyUp(KeyCode.Escape)){
				ButtonMessage("Continue");
			}
	}

	void OnEnable () {
        UIManager.UIManagerScript.WatchVideoGetAward(24);
    }

	/// <summary>
	/// The slash overlay is visible only while music is off, matching the flag read at Start.
	/// </summary>
	void SetVoideSlash(){
		if(UIManager.playMusic){
			VoideSlashObj.SetActive(false);
		}else{
			VoideSlashObj.SetActive(true);
		}
	}
	void SetVibrateSlash(){
		if(UIManager.playVibrate){
			VibrateSlashObj.SetActive(false);
		}else{
			VibrateSlashObj.SetActive(true);
		}
	}
	void ChangeMusic(){
		if(UIManager.playMusic)
			musicSprite.spriteName = "MusicOn";
		else
			musicSprite.spriteName = "MusicOff";
		UIManager.UIManagerScript.PlayMusic(-1);
	}
	
	
	/// <summary>
	/// Acts on the button stored in curButton, then clears it so a later call does nothing.
	/// </summary>
	void AnimaFinish(){
		switch(curButton ){
		case "Continue":
			
			break;
		case "Restart":
			StartCoroutine(Restart());
			break;
		case "Return":
			
			break;
		case "init":
			
			break;
		case "Setting":
			UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.GameSetting);
			Destroy(this.gameObject);
			break;
			
		}
		curButton = string.Empty;
	}
	void ButtonMessage(string name){
		// isClickButton blocks input while a transition is in progress.
		if(UIManager.isClickButton)
			return;
		curButton = name;
		if(curButton == "Continue"){
			UIManager.UIManagerScript.uiState = UIManager.UISTATE.GameRun;
			// Destroy takes effect at the end of the frame, so the lines after it still run.
			Destroy(this.gameObject);
			Time.timeScale = 1.0f;
			UIManager.isClickButton = false;
		}else if(curButton == "Return"){
			StartCoroutine(Return());
		}else if(curButton == "Setting"){
			SetVoide();
		}else if(curButton == "Vibrate"){
			SetVibrate();
		}
	}
	
	void SetVoide(){
		if(UIManager.playMusic){
			UIManager.playMusic = false;
			// PlayMusic(-1) is called after the flag is flipped, so it sees the new setting.
			UIManager.UIManagerScript.PlayMusic(-1);
			VoideSlashObj.SetActive(true);
		}else{
			UIManager.playMusic = true;
			UIManager.UIManagerScript.PlayMusic(-1);
			VoideSlashObj.SetActive(false);
		}	
	}
	
	void SetVibrate(){
		if(UIManager.playVibrate){
			UIManager.playVibrate = false;
			VibrateSlashObj.SetActive(true);
		}else{
			UIManager.playVibrate = true;
			// Vibrates once as feedback when turning vibration on, and only on the iPhone player.
			if(Application.platform == RuntimePlatform.IPhonePlayer){
            	Handheld.Vibrate();
			}
			VibrateSlashObj.SetActive(false);
		}	
	}
	
	IEnumerator Restart(){
		// Builds the scene name from the level index, so curLevelID 2 loads "GameScene03".
		async = Application.LoadLevelAsync("GameScene0"+ (UIManager.curLevelID+1));
		yield return async;
		
		Destroy(UIManager.UIManagerScript.uiParent.Find("GameRun(Clone)").gameObject);
		Destroy(this.gameObject);
		UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.GameRun);
		// Resets the current PC's fireLevel to 0 for the restarted run.
		PCManager.PCManagerScript.pc[PCManager.PCManagerScript.currentPC].fireLevel = 0;
		Time.timeScale = 1.0f;
		UIManager.isClickButton = false;
	}
	IEnumerator Return(){
		
		async = Application.LoadLevelAsync("Null");
		yield return async;
		Destroy(UIManager.UIManagerScript.uiParent.Find("GameRun(Clone)").gameObject);
		Destroy(this.gameObject);
		UIManager.uiAnimaObj.SetActiveRecursively(true);
		UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.SelectPlane);
		Time.timeScale = 1.0f;
		UIManager.isClickButton = false;
	}
}
