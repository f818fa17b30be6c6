/*
 * Runs the player plane through a per-frame state machine on pcState, covering spawn, fly-in,
 * shooting, death and rebirth, and handles hits, weapon level and type, a skill, a shield and a
 * timed pair of wingmen. Static fields such as life, blood, pcSkill, destroyNpcBullet and
 * shieldTrans are shared with other scripts, and PCManagerScript points to the instance set in
 * Awake. Weapon methods only change fireLevel or fireType and set pcState to initShoot. The next
 * Update then turns off every gun with CloseFire and turns on one group with ChangeFireLevel. The
 * wingmen are driven from LateUpdate by their own string state.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Settings for each plane. fireLevel 0 to 4 picks fire01 to fire05, and fireType indexes
/// PlaneCtrl.fireType. A buyPreFire of -1 means no level is being held for restore.
/// </summary>
[System.Serializable]
public class PC
{
	// Attack type / effect
	public GameObject PCSkillPrefab;
	public Transform PCPrefab;
	public int fireLevel;
	public int fireType;
	public Transform[] Wingman;
	public Material winmanMat;
	public int fireAtt;
	public int dodgeAtt;
	public int armorAtt;
	public int fireAttFull;
	public int dodgeAttFull;
	public int armorAttFull;
	public int[] attUpCoins;
	
	public int dodge;
	public int buyFire;
	public int buyPreFire = -1;
}

[System.Serializable]
public class Star
{
	public int TwoStar;
	public int ThreeStar;
}

public class PCManager : MonoBehaviour
{
	/// <summary>
	/// Written by GetInitialFire.
	/// </summary>
	public static int InitialFire;
	
	/// <summary>
	/// The numeric values do not follow the flow. Transitions run birth to invincible to initShoot
	/// to shoot, and death to rebirthWait to birth, or death to deathWait.
	/// </summary>
	public enum PCSTATE
	{
		birth = 0,
		invincible = 3,
		initShoot = 1,
		shoot = 4,
		death = 2,
		deathWait = 5,
		rebirthWait = 6,
	}
	
	public Star[] star;
	public PC[] pc;
	public Transform shieldPrefab;
	public GameObject exp;
	public GameObject miss;
	public GameObject[] FailDrops;
	[HideInInspector]
	public int currentPC;
	[HideInInspector]
	public Transform pcObj;
	[HideInInspector]
	public PCSTATE pcState;
	
	/// <summary>
	/// Lowered by one on each death. At zero the game ends, unless the first-death grant applies.
	/// </summary>
	public static int life;
	/// <summary>
	/// Health points. AddBlood caps it at 30, and Awake and each birth reset it to 30.
	/// </summary>
	public static int blood;
	private PlaneCtrl pcCtrl;
	
	private int currentBlood;
	
	public static PCManager PCManagerScript;
	
	public AudioClip GlassBrokeClip;
	public AudioClip BaoZouClip;
	public AudioClip RebirthClip;
	public static bool IsRebirth = false;
	public GameObject[] GlassBroken;
	/// <summary>
	/// Counts the 0.5 s of protection after a hit or a shield use.
	/// </summary>
	private float InvincibleTime = 0f;
	/// <summary>
	/// Counts the 2 s of protection after Skill.
	/// </summary>
	private float SkillIncincibleTime = 0f;
	private bool IsInvincible = false;
	private bool isSkillInvincible = false;
	private float FireMaxEffectTime = 0f;
	public static bool canFireMaxEffect = false;
	private float t = 0f;
	/// <summary>
	/// Builds up until BaoZouClip is replayed every 0.1 s at fire level 4.
	/// </summary>
	private float b = 0f;
	/// <summary>
	/// Time spent in shoot since birth. After 1 s the rebirth protection ends.
	/// </summary>
	private float BirthTime = 0f;
	public static Transform shieldTrans;
	private GameObject BaoZouEffect;
	
	public static int pcSkillDamage = 300;
	
	public static bool pcSkill = false;
	
	public static bool destroyNpcBullet = false;
	
	/// <summary>
	/// Counts the 2.5 s wait in rebirthWait before the next birth.
	/// </summary>
	private float w = 0f;
	
	public static bool isFireMaxIng = false;
	
	private void Awake()
	{
		PCManagerScript = this;
		blood = 30;
	}
	
	/// <summary>
	/// Hits are ignored during boss end, rebirth or either kind of invincibility. A shield charge
	/// in skillNum[1] absorbs the hit first: the last charge destroys the shield object, and any
	/// other charge refreshes it. The charge is used up and 0.5 s of invincibility follows.
	/// </summary>
	public void PCApplyDamage(int Damage)
	{
        if (UIManager.bossOver ||IsRebirth || IsInvincible || isSkillInvincible)
            return;
		
		if(UIManager.skillNum[1] > 0)
		{
			if(UIManager.skillNum[1] == 1)
			{
				GameRun.game_run.BulletBecomeGold();
				DestroyShield();
			}
			else
			{
				GameRun.game_run.propWaitSprite[1].fillAmount = 1f;
				GameRun.game_run.IsShield = true;
				InsShield();
				GameRun.game_run.BulletBecomeGold();
			}
			UIManager.skillNum[1] --;
			GameRun.game_run.ChangeSkillNum();
			IsInvincible = true;
			UIManager.UIManagerScript.SaveData();
			return;
		}
		
		// The integer roll is 0 to 49. With dodgeAtt 10 and dodge 0, rolls 0 to 10 miss, which is
		// 11 in 50, or 22%. A negative difference never dodges.
		if(Random.Range(0,50) <= pc[currentPC].dodgeAtt - pc[currentPC].dodge)
		{
			Instantiate(miss, pcObj.position, Quaternion.identity);
			return;
		}
		UIManager.comboPoint = 0;
		// Armor is subtracted and the result is clamped to at least 1. For example, 5 damage
		// against armor 8 gives -3, which becomes 1.
		Damage = Damage - pc[currentPC].armorAtt;
		if(Damage <= 0)
			Damage = 1;
		// Damage does not count while the plane is dying or waiting after death.
		if(pcState != PCSTATE.death && pcState != PCSTATE.deathWait)
		{
			blood -= Damage ;
			UIManager.HurtNumber ++ ;
			UIManager.UIManagerScript.SetCameraOffset();
			if(Application.platform == RuntimePlatform.IPhonePlayer)
			{
				if(UIManager.playVibrate)
					Handheld.Vibrate();		
			}
			IsInvincible = true;
			
			// Two glass-crack effects are always spawned, and a third is added when the 0-or-1
			// roll gives 0.
			Instantiate(GlassBroken[0], 
				new Vector3(Random.Range(-0.4f, 0.4f), 
					Random.Range(-0.9f, 0.9f), 0f), 
				Quaternion.identity);
			Instantiate(GlassBroken[1], 
				new Vector3(Random.Range(-0.4f, 0.4f), 
					Random.Range(-0.9f, 0.9f), 0f), 
				Quaternion.identity);
			int random = Random.Range(0, 2);
			if(random == 0)
			{
				Instantiate(GlassBroken[Random.Range(0,2)], 
					new Vector3(Random.Range(-0.4f, 0.4f), 
						Random.Range(-0.9f, 0.9f), 0f), 
					Quaternion.identity);
			}
			
			UIManager.PlaySound(GlassBrokeClip, 1f);
			// At zero or below, blood is clamped to 0 and the plane enters death on the next
			// Update.
			if(blood > 0)
			{
				pcCtrl.Flash();
			}
			else
			{
				UIManager.isClickButton = true;
				blood = 0;
				pcState = PCSTATE.death;
			}
		}
	}
	
	/// <summary>
	/// The result is 5 minus the remaining fire upgrades, capped at 3. With full 5 and current 3 it
	/// gives 3, and with current 1 it gives 1. A gap over 5 gives a negative value.
	/// </summary>
	public int GetInitialFire()
	{
		InitialFire = 5 - (pc[currentPC].fireAttFull - pc[currentPC].fireAtt);
		if(InitialFire > 3)
			InitialFire = 3;
		return InitialFire;
	}
	
	/// <summary>
	/// There is no lower bound here, only the cap of 30.
	/// </summary>
	public static void AddBlood(int Blood)
	{
		blood += Blood;
		if(blood > 30)
			blood = 30;
	}
	
	public static void AddLife(int life)
	{
		PCManager.life += life;
		UIManager.UIManagerScript.SaveData();
	}
	
	/// <summary>
	/// Adds shield charges, makes sure a shield object exists and saves.
	/// </summary>
	public void AddShield(int shield)
	{
		UIManager.skillNum[1] += shield;
		InsShield();
		UIManager.UIManagerScript.SaveData();
	}
	
	private void Update()
	{
        if (UIManager.UIManagerScript.uiState != UIManager.UISTATE.GameRun)
            return;
		
		// Invincibility
		if(IsInvincible)
		{
			// The timers advance before the state machine, so a hit taken this frame is protected
			// from the next frame on.
			if(InvincibleTime < 0.5f)
			{
				InvincibleTime += Time.deltaTime;
			}
			else
			{
				IsInvincible = false;
				InvincibleTime = 0f;
			}
		}
		
		if(isSkillInvincible)
		{
			if(SkillIncincibleTime < 2f)
			{
				SkillIncincibleTime += Time.deltaTime;
			}
			else
			{
				isSkillInvincible = false;
				SkillIncincibleTime = 0f;
			}
		}
		
		// Once cleared elsewhere, the flag comes back true after 0.5 s.
		if(!canFireMaxEffect)
		{
			if(FireMaxEffectTime < 0.5f)
			{
				FireMaxEffectTime += Time.deltaTime;
			}
			else
			{
				canFireMaxEffect = true;
				FireMaxEffectTime = 0f;
			}
		}	

		if(pc[currentPC].fireLevel == 4)
		{
			b += Time.deltaTime;
			if(b > 0.1)
			{
				UIManager.PlaySound(BaoZouClip, 1f);
				b = 0f;
			}
		}
		
		switch(pcState)
		{
		// Spawns the plane 30 below and 20 behind the control point and parents it there. It then
		// flies in under rebirth protection. The prefab needs a child named "Effect", or the Find
		// on the next lines throws.
		case PCSTATE.birth:
			IsRebirth = true;
			GameRun.game_run.propWaitSprite[0].fillAmount = 1f;
			BirthTime = 0f;
			t = 0f;
			
			pcObj = Instantiate(pc[currentPC].PCPrefab, 
				new Vector3(UIManager.UIManagerScript.control.position.x, 
					UIManager.UIManagerScript.control.position.y - 30, 
					UIManager.UIManagerScript.control.position.z - 20), 
				Quaternion.identity) as Transform;
			
			UIManager.PlaySound(RebirthClip, 1f);
			
			pcObj.parent = UIManager.UIManagerScript.control;
			pcCtrl = pcObj.GetComponent<PlaneCtrl>();
			pcState = PCSTATE.invincible;
			
			BaoZouEffect = pcObj.Find("Effect").gameObject;
			
			UIManager.stopMove = false;
			blood = 30;
			break;
		// The plane moves forward at 15 units per second until its screen y passes 30% of the
		// screen height.
		case PCSTATE.invincible:
			if(UIManager.UIManagerScript.gameCamera.WorldToScreenPoint(pcObj.position).y <= Screen.height * 0.3f)
			{
				pcObj.Translate(Vector3.forward * Time.deltaTime * 15);
			}
			else
			{
				pcState = PCSTATE.initShoot;
			}
			break;
		// On the first pass this stops the spin tween and turns on PlaneCtrl. Each weapon change
		// comes back here to rebuild the guns.
		case PCSTATE.initShoot:
			if(pcCtrl.enabled == false)
			{
				pcObj.GetComponent<TweenRotation>().enabled = false;
				pcCtrl.enabled = true;
			}
			
			CloseFire(pcCtrl);
			ChangeFireLevel(pcCtrl, pc[currentPC].fireLevel, pc[currentPC].fireType);
			pcState = PCSTATE.shoot;
			break;
		case PCSTATE.shoot:
			// One second after rebirth, protection ends, at least one shield charge is granted and
			// a shield is spawned if none exists.
			if(IsRebirth && BirthTime > 1f)
			{
				if(UIManager.skillNum[1] < 1)
				{
					UIManager.skillNum[1] = 1;
					GameRun.game_run.ChangeSkillNum();
				}
				IsRebirth = false;
				BirthTime = 0f;
				if(shieldTrans == null)
					shieldTrans = Instantiate(shieldPrefab) as Transform;
			}
			else
			{
				BirthTime += Time.deltaTime;
			}
			break;
		// Runs for a single frame, because every branch below changes pcState. A bought weapon
		// level is put back to the level saved by BuyFire or ChangeType.
		case PCSTATE.death:
			UIManager.ChangeAchievement(2);
			
			if(pc[currentPC].buyFire == 1)
			{
				pc[currentPC].buyFire = 0;
				if(pc[currentPC].buyPreFire != -1)
				{
					pc[currentPC].fireLevel = pc[currentPC].buyPreFire;
				}
				pc[currentPC].buyPreFire = -1;
			}
			
			life --;
			if(life >= 2)
			{
				UIManager.UIManagerScript.SaveData();
			}
			// With no lives left, every FailDrops item is dropped. The first such death gives 2
			// lives and a rebirth, and any later one calls GameOver and parks in deathWait.
			if(life <= 0)
			{
				// Drop item
				for(int i = 0; i < FailDrops.Length; i ++)
				{
					if(pcObj != null)
					{
						Vector3 pos = new Vector3(pcObj.position.x + Random.Range(-2,2), 
							pcObj.position.y, 
							pcObj.position.z + Random.Range(-2,2));
						ObjectBuffer.InstantiateObject(FailDrops[i], pos, Quaternion.identity);
					}
					
				}
				
				life = 0;
				if(UIManager.UIManagerScript.fistDead)
				{
					UIManager.UIManagerScript.fistDead = false;
					UIManager.SetMessage(UIManager.FreeLife, false);
					UIManager.UIManagerScript.SaveData();
					life = 2;
					pcState = PCSTATE.rebirthWait;
					UIManager.isClickButton = false;
				}
				else
				{
					UIManager.UIManagerScript.GameOver(UIManager.UISTATE.GameFail);
					pcState = PCSTATE.deathWait;
				}
			}
			else
			{
				pcState = PCSTATE.rebirthWait;
				UIManager.isClickButton = false;
			}
			
			// Drop item
			for(int i = 0; i <= pc[currentPC].fireLevel; i ++)
			{
				if(pcObj != null)
				{
					Vector3 pos = new Vector3(pcObj.position.x + Random.Range(-2,2), 
						pcObj.position.y, 
						pcObj.position.z + Random.Range(-2,2));
					ObjectBuffer.InstantiateObject(FailDrops[i], pos, Quaternion.identity);
				}
				
			}
			// Weapon level goes back to 0 after every death.
			pc[currentPC].fireLevel = 0;
			if(pcObj != null)
			{
				Instantiate(exp, pcObj.position, Quaternion.identity);
				Destroy(pcObj.gameObject);
			}
			break;
		case PCSTATE.rebirthWait:
			PlaneRebirth();
			break;
		}
	}
	
	private void PlaneRebirth()
	{
		w += Time.deltaTime;
		if(w > 2.5)
		{
			pcState = PCSTATE.birth;
			w = 0;
		}
	}

	/// <summary>
	/// The wingman state moves through "init", "shoot", "wait", "dead", "destroy" and then empty.
	/// amount feeds the material's _Amount: "init" lowers it from 1 to 0, and "destroy" raises it
	/// back.
	/// </summary>
	private float WingmanTime = 0;
	private int wingmanType = 0;
	private Transform[] wingmanObj = new Transform[2];
	private PlaneCtrl[] wingmanCtrl = new PlaneCtrl[2];
	private string wingmanState;
	private float amount = 0;
	/// <summary>
	/// Runs after every Update, so the wingmen take the plane's position for this frame.
	/// </summary>
	private void LateUpdate()
	{
		Wingman();
	}
	
	private void CloseFire(PlaneCtrl ctrl)
	{
		if(ctrl == null)
			return;
		// Every gun set of every type is cleared; ChangeFireLevel then turns on the chosen type's level.
		for(int i = 0; i < ctrl.fireType.Length; i ++)
		{
			for(int j = 0; j < ctrl.fireType[i].fire01.Length; j ++)
			{
				ctrl.fireType[i].fire01[j].SetActive(false);
			}
			for(int j = 0; j < ctrl.fireType[i].fire02.Length; j ++)
			{
				ctrl.fireType[i].fire02[j].SetActive(false);
			}
			for(int j = 0; j < ctrl.fireType[i].fire03.Length; j ++)
			{
				ctrl.fireType[i].fire03[j].SetActive(false);
			}
			for(int j = 0; j < ctrl.fireType[i].fire04.Length; j ++)
			{
				ctrl.fireType[i].fire04[j].SetActive(false);
			}
			for(int j = 0; j < ctrl.fireType[i].fire05.Length; j ++)
			{
				ctrl.fireType[i].fire05[j].SetActive(false);
			}
		}
	}
	
	/// <summary>
	/// Levels 0 to 4 map to fire01 to fire05, and any other level enables nothing. type must be a
	/// valid index into ctrl.fireType.
	/// </summary>
	private void ChangeFireLevel(PlaneCtrl ctrl, int level, int type)
	{
		if(ctrl == null)
			return;
		if(level == 0)
		{
			for(int i = 0; i < ctrl.fireType[type].fire01.Length; i ++)
			{
				if(ctrl.fireType[type].fire01[i].activeSelf == false)
					ctrl.fireType[type].fire01[i].SetActive(true);
			}
		}
		else if(level == 1)
		{
			for(int i = 0; i < ctrl.fireType[type].fire02.Length; i ++)
			{
				if(ctrl.fireType[type].fire02[i].activeSelf == false)
					ctrl.fireType[type].fire02[i].SetActive(true);
			}
		}
		else if(level == 2)
		{
			for(int i = 0; i < ctrl.fireType[type].fire03.Length; i ++)
			{
				if(ctrl.fireType[type].fire03[i].activeSelf == false)
					ctrl.fireType[type].fire03[i].SetActive(true);
			}
		}
		else if(level == 3)
		{
			for(int i = 0; i < ctrl.fireType[type].fire04.Length; i ++)
			{
				if(ctrl.fireType[type].fire04[i].activeSelf == false)
					ctrl.fireType[type].fire04[i].SetActive(true);
			}
		}
		else if(level == 4)
		{
			for(int i = 0; i < ctrl.fireType[type].fire05.Length; i ++)
			{
				if(ctrl.fireType[type].fire05[i].activeSelf == false)
					ctrl.fireType[type].fire05[i].SetActive(true);
			}
		}
	}
	
	/// <summary>
	/// Below max, this jumps to level 4, shows the effect and calls in the wingmen. At max, it only
	/// restarts the 7 s wingman timer.
	/// </summary>
	public void FireFull()
	{
		if(pc[currentPC].fireLevel != 4)
		{
			pc[currentPC].fireLevel = 4;
			pcState = PCSTATE.initShoot;
			isFireMaxIng = false;
			if(BaoZouEffect != null)
			{
				BaoZouEffect.SetActive(true);
			}
			PCManagerScript.Wingman01(0);
		}
		else
		{
			isFireMaxIng = true;
			WingmanTime = 7f;
		}
	}
	
	/// <summary>
	/// Same as FireFull, but one level at a time. Wingmen appear only on reaching 4.
	/// </summary>
	public void FireUp()
	{
		if(pc[currentPC].fireLevel < 4)
		{
			isFireMaxIng = false;
			pc[currentPC].fireLevel ++;
			pcState = PCSTATE.initShoot;
			if(pc[currentPC].fireLevel == 4)
			{
				if(BaoZouEffect != null)
				{
					BaoZouEffect.SetActive(true);
				}
				PCManagerScript.Wingman01(0);
			}
		}
		else
		{
			isFireMaxIng = true;
			WingmanTime = 7f;
		}
	}
	
	public void FireDown()
	{
		if(pc[currentPC].fireLevel > 0)
		{
			pc[currentPC].fireLevel --;
			pcState = PCSTATE.initShoot;
		}
	}
	
	public void SetType(int i)
	{
		pc[currentPC].fireType = i;
		pcState = PCSTATE.initShoot;
	}
	
	/// <summary>
	/// Saves the level only when none is held, so repeated purchases keep the first one, which
	/// death restores.
	/// </summary>
	public void BuyFire()
	{
		if(pc[currentPC].buyPreFire == -1)
		{
			pc[currentPC].buyPreFire = pc[currentPC].fireLevel;
		}
		pc[currentPC].buyFire = 1;
		pc[currentPC].fireLevel = 3;
		pcState = PCSTATE.initShoot;
	}
	
	/// <summary>
	/// Cycles the type 0, 1, 2, 0 and also forces level 3, like BuyFire.
	/// </summary>
	public void ChangeType()
	{
		if(pc[currentPC].buyPreFire == -1)
		{
			pc[currentPC].buyPreFire = pc[currentPC].fireLevel;
		}
		pc[currentPC].buyFire = 1;
		pc[currentPC].fireLevel = 3;
		pc[currentPC].fireType ++;
		if(pc[currentPC].fireType > 2)
			pc[currentPC].fireType = 0;
		pcState = PCSTATE.initShoot;
	}
	
	public void TypeUp()
	{
		if(pc[currentPC].fireType < 2)
		{
			pc[currentPC].fireType ++;
			pcState = PCSTATE.initShoot;
		}
	}
	
	public void TypeDown()
	{
		if(pc[currentPC].fireType > 0)
		{
			pc[currentPC].fireType --;
			pcState = PCSTATE.initShoot;
		}
	}
	
	private GameObject skill;
	/// <summary>
	/// Gives 2 s of invincibility. The skill object is created once and reused later, and the
	/// camera offset follows after 1 s.
	/// </summary>
	public void Skill()
	{
		isSkillInvincible = true;
		if(skill == null)
		{
			skill = Instantiate(pc[currentPC].PCSkillPrefab, 
				UIManager.UIManagerScript.control.position 
				+ pc[currentPC].PCSkillPrefab.transform.position, 
				Quaternion.identity) as GameObject;
			StartCoroutine(SkillShack());
		}
		else
		{
			skill.transform.position = UIManager.UIManagerScript.control.position + pc[currentPC].PCSkillPrefab.transform.position;
			skill.SetActiveRecursively(true);
			StartCoroutine(SkillShack());
		}
	}
	
	private IEnumerator SkillShack()
	{
		yield return new WaitForSeconds(1);
		GameRun.game_run.SetCameraOffset();
	}

	public void InsShield()
	{
		if(shieldTrans == null)
		{
			shieldTrans = Instantiate(shieldPrefab) as Transform;
			shieldTrans.GetComponent<PlaneShield>().ShieldSetPosition();
		}
	}
	
	public void DestroyShield()
	{
		if(shieldTrans)
			Destroy(shieldTrans.gameObject);
	}
	

	/// <summary>
	/// destroyNpcBullet is true from 2 s to 3 s after the call.
	/// </summary>
	public void DestroyBullet()
	{
		Invoke("OnBullet", 2f);
		Invoke("OffBullet", 3f);
	}
	
	private void OnBullet()
	{
		destroyNpcBullet = true;
	}
	
	private void OffBullet()
	{
		destroyNpcBullet = false;
	}
	
	/// <summary>
	/// Wingmen fire at level 4 for 7 s. The pair is created only when the first slot is empty,
	/// otherwise the fade-in restarts.
	/// </summary>
	public void Wingman01(int type)
	{
		WingmanTime = 7f;
		wingmanType = 4;
		if(wingmanObj[0] == null)
		{
			amount = 1;
			pc[currentPC].winmanMat.SetFloat("_Amount", 1);
			wingmanObj[0] = Instantiate(pc[currentPC].Wingman[0]) as Transform;
			wingmanCtrl[0] = wingmanObj[0].GetComponent<PlaneCtrl>();
			wingmanObj[1] = Instantiate(pc[currentPC].Wingman[1]) as Transform;
			wingmanCtrl[1] = wingmanObj[1].GetComponent<PlaneCtrl>();
			wingmanState = "init";
		}
		else
		{
			wingmanState = "init";
		}
	}

	private void Wingman()
	{
		// If the player plane is gone, the wingmen are removed at once without a fade.
		if(pcObj == null)
		{
			wingmanState = string.Empty;
			WingmanTime = 0;
			if(wingmanObj[0])
				Destroy(wingmanObj[0].gameObject);
			if(wingmanObj[1])
				Destroy(wingmanObj[1].gameObject);
			return;
		}
		if(wingmanObj[0])
		{
			// Subtracting (-4,0,0) puts the first wingman 4 units to the right of the plane, and
			// the second 4 units to the left.
			wingmanObj[0].position = pcObj.position - new Vector3(-4, 0, 0);
			wingmanCtrl[0].rotate.rotation = pcCtrl.rotate.rotation;
			wingmanObj[1].position = pcObj.position - new Vector3(4, 0, 0);
			wingmanCtrl[1].rotate.rotation = pcCtrl.rotate.rotation;
		}
		if(wingmanState == "init")
		{
			amount -= Time.deltaTime * 0.5f;
			if(amount < 0)
			{
				amount = 0;
				wingmanState = "shoot";
			}
			pc[currentPC].winmanMat.SetFloat("_Amount", amount);
		}
		else if(wingmanState == "shoot")
		{
			// If the timer already ran out, the state is cleared without going through "dead" or
			// "destroy".
			if(WingmanTime <= 0)
			{
				wingmanState = string.Empty;
				return;
			}
			CloseFire(wingmanCtrl[0]);
			ChangeFireLevel(wingmanCtrl[0], wingmanType, pc[currentPC].fireType);
			CloseFire(wingmanCtrl[1]);
			ChangeFireLevel(wingmanCtrl[1], wingmanType, pc[currentPC].fireType);
			wingmanState = "wait";
		}
		else if(wingmanState == "wait")
		{
			// When the 7 s end, the player drops from level 4 to 3, the effect turns off and the
			// guns are rebuilt.
			WingmanTime -= Time.deltaTime;
			if(WingmanTime <= 0)
			{
				wingmanState = "dead";
				pc[currentPC].fireLevel = 3;
				if(BaoZouEffect != null)
				{
					BaoZouEffect.SetActive(false);
				}
				pcState = PCSTATE.initShoot;
			}
		}
		else if(wingmanState == "dead")
		{
			CloseFire(wingmanCtrl[0]);
			CloseFire(wingmanCtrl[1]);
			wingmanState = "destroy";
		}
		else if(wingmanState == "destroy")
		{
			// Fades out at 0.5 per second, about 2 s from 0, before both wingmen are destroyed.
			amount += Time.deltaTime * 0.5f;
			if(amount > 1)
			{
				amount = 1;
				if(wingmanObj[0])
					Destroy(wingmanObj[0].gameObject);
				if(wingmanObj[1])
					Destroy(wingmanObj[1].gameObject);
				wingmanState = string.Empty;
				WingmanTime = 0;
			}
			pc[currentPC].winmanMat.SetFloat("_Amount", amount);
		}
	}
	
	public void PlaneRotation()
	{
		StartCoroutine(PlaneRotationIE());
	}
	
	/// <summary>
	/// The plane can be destroyed during the 0.4 s wait, hence the null check before resetting its
	/// rotation.
	/// </summary>
	private IEnumerator PlaneRotationIE()
	{
		pcObj.GetComponent<TweenRotation>().Reset();
		pcObj.GetComponent<TweenRotation>().enabled = true;
		yield return new WaitForSeconds(0.4f);
		if(pcObj != null)
		{
			pcObj.GetComponent<TweenRotation>().enabled = false;
			pcObj.transform.localRotation = Quaternion.identity;
		}
	}
}
