/*
 * Runs the level selection screen. Start picks the furthest unlocked level, moves a viewport
 * camera to its grid entry, marks locked entries and sets up the difficulty and confirm controls.
 * Update then refreshes the level name, the four mission labels, the confirm state and the bobbing
 * arrows every frame. NextLevel and PreLevel step UIManager.curLevelID within 0 to 8 and tween the
 * camera and entry scales. ButtonMessage dispatches button names. Shared state lives in UIManager
 * static fields, and isClickButton blocks input during transitions.
 */
using UnityEngine;

public class SelectLevels : MonoBehaviour {
	
	public GameObject[] LevelObjs;
	public GameObject Grid;
	
	public UILabel LevelNameLabel;
	public UILabel[] LevelMissionLable;
	
	public GameObject[] Arrows;
	
	public UISprite[] facility;
	
	public Transform optionTrans;
	
	public TweenTransform[] panelTween;
	public UISprite[] flagSprite;
	public UISprite[] arrowSprite;
	
	private string[] LevelNames = new string[]{
		"Level task",
		"Endless Ranks",
	};
	
	public Material levelMat;
	public Texture[] levelTex;
	public GameObject ConfirmBtn;
	public UISprite ConfirmSprite;
	public BoxCollider ConfirmBox;
	
	/// <summary>
	/// Four rows, one per mission slot, by eight columns, one per regular level; it is read as
	/// [slot, level].
	/// </summary>
	private string[,] LevelMissionString = new string[,]{
		{"The maximum number of hits is over 1000.","The maximum number of hits is over 1000.","The maximum number of hits is over 1500","The maximum number of hits is over 1500","The maximum number of hits is over 1800","The maximum number of hits is over 1800","The maximum number of hits is over 2000","The maximum number of hits is over 2000"},
		{"Score over 8000","NO SL","Score over 10000","NO SL","Score over 13000","Destroy ground units over 35","NO SL","NO SL"},
		{"The score of clearance is less than 2000","this level destroyed at least 80 enemy planes","Destroy all ground units.","Destroy all large enemy planes","The fort was not destroyed during clearance.","Difficult difficulty clearance","Destroy all ships","Difficult difficulty clearance"},
		{"Difficult model Pass level","Difficult model Pass level","Difficult model Pass level","Difficult model Pass level","Difficult model Pass level","The difficulty level is more than 10000","Difficult model Pass level","The difficulty level is more than 60000"}
	};
	
	private string[] facilityName = new string[]{
		"easy","common","hard"
	};
	
	private float[] optionPos = new float[]{
		50,0,-50
	};
	
	string curButton;
	
	public UISprite[] Points;
	public UISprite[] MissionDotsSprite;
	
	GameObject selectPlane;
	int preLevel;int curLevel;
	public GameObject ViewUICamera;
	
	public GameObject GameFacilityObj;
	public GameObject DownSprite;
	public GameObject UpSprite;
	public GameObject ShuSprite;
	public GameObject DiXiaSprite;
	public Transform[] ArrowTFs;
	
	/// <summary>
	/// t is accumulated time and p the ping-pong arrow offset derived from it.
	/// </summary>
	private float t = 0;
	private float p = 0;
	
	/// <summary>
	/// Scratch fields for formatting endless-rank times as hours, minutes and seconds.
	/// </summary>
	private int Hour;
	private int Min;
	private int Sec;
	void Start () {
		
		if(UIManager.levelUnlock[8]==1){
			UIManager.ChangeAchievement(1);
		}

		// Input stays blocked until AnimaFinish handles "init" at the end of Start.
		UIManager.isClickButton = true;
		
		// The viewport renders from the camera found under UIManager, UI Root (2D), Camera.
		ViewUICamera.GetComponent<UIViewport>().sourceCamera = GameObject.Find("UIManager").transform.Find("UI Root (2D)").Find("Camera").GetComponent<Camera>();
		
		SetCurLevelID();
		// Grid children are named by level index, so "2" is level 2's entry.
		ViewUICamera.transform.localPosition = Grid.transform.Find(UIManager.curLevelID.ToString()).transform.localPosition;
		Grid.transform.Find(UIManager.curLevelID.ToString()).transform.localScale = Vector3.one;
		
		RefrashPoint(UIManager.curLevelID);
		
		curButton = "init";
		
		levelChange();
		
		ChangeFacility();
		ChangeConfirm();
		AnimaFinish();
	}
	void Update () {
		
		
		
		ChangeLevelDes();
		ChangeConfirm();
		if(Input.GetKeyUp(KeyCode.Escape)){
			ButtonMessage("Return");
		}
	}
	/// <summary>
	/// Counts leading unlocked entries and selects the last one. With levelUnlock {1,1,1,0,...} the
	/// loop stops at i = 3, so curLevelID becomes 2. If every entry is unlocked, it becomes Length
	/// - 1.
	/// </summary>
	void SetCurLevelID(){
		int i = 0;
		for(;i<UIManager.levelUnlock.Length;i++){
			if(UIManager.levelUnlock[i] == 0){
				break;
			}
		}
		UIManager.curLevelID = i-1;
	}
	/// <summary>
	/// Levels above 7 force difficulty 1 and hide the selector. Otherwise the sprite at
	/// gameFacilityValue - 1 is lit, so value 2 lights facility[1].
	/// </summary>
	void ChangeFacility(){
		if(UIManager.curLevelID > 7){
			UIManager.gameFacilityValue = 1;
			GameFacilityObj.SetActive(false);
		}else{
			for(int i = 0; i< facility.Length; i++){
				if(i == UIManager.gameFacilityValue -1){
					facility[i].spriteName = "Light";
				}else{
					facility[i].spriteName = "Dark";
				}
			}
			
			GameFacilityObj.SetActive(true);
		}
	}
	/// <summary>
	/// Runs every frame from Update, so the confirm button, the material's "_value" (1 when locked,
	/// 0 when unlocked) and the level texture follow curLevelID.
	/// </summary>
	void ChangeConfirm(){
		if(UIManager.levelUnlock[UIManager.curLevelID]==0){
			ConfirmBtn.SetActive(false);
			levelMat.SetFloat("_value",1);
		}else{
			ConfirmBtn.SetActive(true);
			levelMat.SetFloat("_value",0);
		}
		
		levelMat.mainTexture = levelTex[UIManager.curLevelID];
	}
	void NextLevel(){
		// 8 is the last index, so navigation stays within 0 to 8. The newly selected entry grows
		// to full scale while the one left shrinks to 0.8, both over 0.5 seconds.
		if(UIManager.curLevelID<8){
			UIManager.curLevelID++;
			ChangeFacility();
			RefrashPoint(UIManager.curLevelID);
			
			TweenPosition tc = TweenPosition.Begin(ViewUICamera,0.5f,Grid.transform.Find(UIManager.curLevelID.ToString()).transform.localPosition);
			tc.method = UITweener.Method.EaseInOut;
			
			TweenScale tc1 = TweenScale.Begin(Grid.transform.Find((UIManager.curLevelID-1).ToString()).gameObject,0.5f,new Vector3(0.8f,0.8f,0.8f));
			tc1.method = UITweener.Method.EaseInOut;
			
			TweenScale tc2 = TweenScale.Begin(Grid.transform.Find((UIManager.curLevelID).ToString()).gameObject,0.5f,new Vector3(1,1,1));
			tc2.method = UITweener.Method.EaseInOut;
		}
	}
	void PreLevel(){
		// Mirrors NextLevel with a lower bound of 0.
		if(UIManager.curLevelID>0){
			UIManager.curLevelID--;
			ChangeFacility();
			RefrashPoint(UIManager.curLevelID);
			
			TweenPosition tc = TweenPosition.Begin(ViewUICamera,0.5f,Grid.transform.Find(UIManager.curLevelID.ToString()).transform.localPosition);
			tc.method = UITweener.Method.EaseInOut;
			
			TweenScale tc1 = TweenScale.Begin(Grid.transform.Find((UIManager.curLevelID+1).ToString()).gameObject,0.5f,new Vector3(0.8f,0.8f,0.8f));
			tc1.method = UITweener.Method.EaseInOut;
			
			TweenScale tc2 = TweenScale.Begin(Grid.transform.Find((UIManager.curLevelID).ToString()).gameObject,0.5f,new Vector3(1,1,1));
			tc2.method = UITweener.Method.EaseInOut;
		}	
	}
	/// <summary>
	/// Darkens every page dot, then lights the one at curLevelID, which must be a valid index into
	/// Points.
	/// </summary>
	void RefrashPoint(int curLevelID){
		for(int i = 0;i<Points.Length;i++){
			Points[i].spriteName = "blackPoint";
		}
		
		Points[curLevelID].spriteName = "lightPoint";
	}
	
	#region Sprite Stroke Animation
	void PlayAnim01() {
		// Each tween is reset before it is enabled, so it replays from its start.
		DownSprite.GetComponent<TweenScale>().Reset();
		UpSprite.GetComponent<TweenColor>().Reset();
		DownSprite.GetComponent<TweenScale>().enabled = true;
		UpSprite.GetComponent<TweenColor>().enabled = true;
	}
	
	void PlayAnim02() {
		ShuSprite.GetComponent<TweenPosition>().Reset();
		DiXiaSprite.GetComponent<TweenPosition>().Reset();
		ShuSprite.GetComponent<TweenPosition>().enabled = true;
		DiXiaSprite.GetComponent<TweenPosition>().enabled = true;
	}
	#endregion
	/// <summary>
	/// Each level object has a "lock" child and a child named by its index. Exactly one of the two
	/// is shown, based on levelUnlock[i].
	/// </summary>
	void levelChange(){
		for(int i = 0;i<LevelObjs.Length;i++){
			if(UIManager.levelUnlock[i] == 0){
				LevelObjs[i].transform.Find("lock").gameObject.SetActive(true);
				LevelObjs[i].transform.Find(i.ToString()).gameObject.SetActive(false);
			}else{
				LevelObjs[i].transform.Find("lock").gameObject.SetActive(false);
				LevelObjs[i].transform.Find(i.ToString()).gameObject.SetActive(true);
			}
		}
	}
	void ChangeLevelDes(){
		// t grows 40 units per second, and PingPong keeps p between 0 and 25, so one
		// back-and-forth arrow cycle takes 50 / 40 = 1.25 seconds.
		t += Time.deltaTime * 40f;
		p = Mathf.PingPong(t, 25f);
		
		int cur = UIManager.curLevelID;
		// Levels above 7 show the endless rankings, with the four stored times in seconds.
		if(cur > 7){
			LevelNameLabel.text = LevelNames[1];
			
			for(int i =0;i<4;i++){
			
				// Converts seconds to hh:mm:ss, so 3725 gives 01:02:05. From 216000 (60 hours) up,
				// the time shows 59:59:59.
				if(UIManager.EndlessRank[i] < 216000){
					Hour = UIManager.EndlessRank[i]/3600;
					Min = (UIManager.EndlessRank[i]%3600)/60;
					Sec = UIManager.EndlessRank[i]%60;
				}else{
					Hour = 59;
					Min = 59;
					Sec = 59;
				}
				
				MissionDotsSprite[i].gameObject.SetActive(false);
				
				if(i == 0){
					LevelMissionLable[i].text = "first   ";
				}else if(i == 1){
					LevelMissionLable[i].text = "second   ";
				}else if(i == 2){
					LevelMissionLable[i].text = "third   ";
				}else if(i ==3){
					LevelMissionLable[i].text = "fourth   ";
				}
				
				LevelMissionLable[i].text += string.Format("{0:D2}",Hour) + ":" + string.Format("{0:D2}",Min) + ":" + string.Format("{0:D2}",Sec);
			}
			
		}else{
			LevelNameLabel.text = LevelNames[0];
			
			// Regular levels show the four mission texts. A dot is lit when
			// LevelMissionList[level, slot] is nonzero.
			for(int i = 0; i<4;i++){
				LevelMissionLable[i].text = LevelMissionString[i,cur];
				
				MissionDotsSprite[i].gameObject.SetActive(true);
				
				if(UIManager.LevelMissionList[cur,i] == 0){
					MissionDotsSprite[i].spriteName = "blackPoint";
				}else{
					MissionDotsSprite[i].spriteName = "lightPoint";
				}
			}
			
		}
		
		// At the first level only the right arrow bobs, and at level 8 only the left. The left
		// arrow moves by -p and the right by +p.
		if(cur == 0){
			ArrowTFs[0].gameObject.SetActive(false);
			
			ArrowTFs[0].localPosition = new Vector3(0, 0, 0);
			ArrowTFs[1].localPosition = new Vector3(p, 0, 0);
		}else if(cur == 8){
			ArrowTFs[1].gameObject.SetActive(false);
			
			ArrowTFs[1].localPosition = new Vector3(0, 0, 0);
			ArrowTFs[0].localPosition = new Vector3(-p, 0, 0);
		}else{
			ArrowTFs[0].gameObject.SetActive(true);
			ArrowTFs[0].localPosition = new Vector3(-p, 0, 0);
			
			ArrowTFs[1].gameObject.SetActive(true);
			ArrowTFs[1].localPosition = new Vector3(p, 0, 0);
		}
	}
	
	void OnEnable () {
        UIManager.UIManagerScript.WatchVideoGetAward(23);
    }
	
	/// <summary>
	/// Finishes the action stored in curButton, then clears it.
	/// </summary>
	void AnimaFinish(){
		switch(curButton ){
		case "init":
			// Keeps a reference to the plane-selection object before hiding it, because Return and
			// Confirm use it later.
			selectPlane = GameObject.FindGameObjectWithTag("SelectPlaneTag");
			UIManager.uiAnimaObj.SetActive(false);
			selectPlane.SetActive(false);
			UIManager.isClickButton = false;
			break;
		case "Return":
			// Return destroys the objects tagged Control and Levels as well as this screen.
			Destroy(GameObject.FindGameObjectWithTag("Control"));
			Destroy(GameObject.FindGameObjectWithTag("Levels"));
			Destroy(this.gameObject);
			UIManager.isClickButton = false;
			break;
		case "Confirm":
			Destroy(this.gameObject);
			UIManager.isClickButton = false;
			break;
		}
		curButton = string.Empty;
	}
	void ButtonMessage(string name){
		if(UIManager.isClickButton)
			return;
		curButton = name;
		switch(curButton ){
		case "Return":
			UIManager.UIManagerScript.uiState = UIManager.UISTATE.SelectPlane;
			RenderSettings.ambientLight = new Color(0.64f,0.64f,0.64f);
			// isClickButton is set here and cleared again by the AnimaFinish call below in the
			// same frame.
			UIManager.isClickButton = true;
			UIManager.uiAnimaObj.SetActive(true);
			selectPlane.SetActive(true);
			AnimaFinish();
			break;
		case "Confirm":
			// Without the open-all option, a level at or beyond openLevels goes through
			// InsUnlockLevels instead of starting. With openLevels 3, curLevelID 2 gives 3 >= 3,
			// so the unlock path runs.
			if(UIManager.openAllLevels == 0 && UIManager.curLevelID + 1 >= UIManager.openLevels){
				UIManager.UIManagerScript.InsUnlockLevels();
			}else{
				SetData();
				Destroy(selectPlane);
				if(UIManager.UIManagerScript.curGiftObj)
					Destroy(UIManager.UIManagerScript.curGiftObj.gameObject);
				UIManager.isClickButton = true;
				// Run data is reset before switching to Loading, so the next game starts from
				// fresh counters.
				UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.Loading);
				AnimaFinish();
			}
			    
			break;
		case "Easy":
			UIManager.gameFacilityValue = 1;
			ChangeFacility();
			break;
		case "Normal":
			// Normal requires FacilityValue of at least 2 and Hard at least 3; otherwise a message
			// is shown and the difficulty is unchanged.
			if(UIManager.FacilityValue >= 2){
				UIManager.gameFacilityValue = 2;
				ChangeFacility();
			}else{
				UIManager.SetMessage("The eighth level is easy to \n open after customs clearance",false);
			}
			
			break;
		case "Hard":
			if(UIManager.FacilityValue >= 3){
				UIManager.gameFacilityValue = 3;
				ChangeFacility();
			}else{
				UIManager.SetMessage("The eighth level is open after normal difficulty",false);
			}
			
			break;
		default:
			preLevel = UIManager.curLevelID;
			if(preLevel != UIManager.curLevelID){
				ChangeConfirm();
			}
			break;
		}
	}
	/// <summary>
	/// Resets the current PC's fire level to its initial value, zeroes the per-run combo, gold,
	/// score, fire and hurt counters, and raises life to at least 2.
	/// </summary>
	void SetData(){
		
		int s = PCManager.PCManagerScript.currentPC;
		PCManager.PCManagerScript.pc[PCManager.PCManagerScript.currentPC].fireLevel = PCManager.PCManagerScript.GetInitialFire();
		
		UIManager.comboPoint = 0;
		UIManager.MaxComboPoint = 0;
		UIManager.goldsTemp = 0;
		UIManager.scoreTemp = 0;
		
		UIManager.Fire1Number = 0;

		
		UIManager.HurtNumber = 0;
		
		if(PCManager.life < 2)
			PCManager.life = 2;
	}
}
