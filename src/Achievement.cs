/*
 * Shows achievement entries on two pages and animates between them. Start locks input through the
 * shared UIManager.isClickButton flag and plays the panel tweens. Each later AnimaFinish call runs
 * the step named in curButton: init slides items in, playOver unlocks input, play swaps pages, and
 * Return closes the panel.
 */
using UnityEngine;

public class Achievement : MonoBehaviour {
	public UITweener[] tween;
	public Group[] group;
	public UISprite[] button;
	
	private int prePage = 0;
	private int curPage = 0;
	private string curButton="init";

	void Start () {
		Change ();
		UIManager.isClickButton = true;
		for (int i=0;i<tween.Length;i++)
		{
			tween[i].Toggle();
		}
	}
	void Update () {
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			ButtonMessage("Return");
		}
	}
	//对滚动条部分进行动画
	private void PlayTP(bool inv,int page)
	{
		if (!inv)
		{
			for (int i=0;i<group[page].itemTP.Length;i++)
			{
				// Item i sits at y = 200 - 100i, so item 0 is at 200 and item 3 at -100. Entering
				// slides it from x -450 to 0, and leaving (inv true) slides it from 0 to 450.
				group[page].itemTP[i].from=new Vector3(-450F,-i*100+200,0F);
				group[page].itemTP[i].to=new Vector3(0F,-i*100+200,0F);
				group[page].itemTP[i].Reset();
				group[page].itemTP[i].enabled = true;
			}
		}
		else
		{
			for (int i=0;i<group[page].itemTP.Length;i++)
			{
				group[page].itemTP[i].from=new Vector3(0F,-i*100+200,0F);
				group[page].itemTP[i].to=new Vector3(450F,-i*100+200,0F);
				group[page].itemTP[i].Reset();
				group[page].itemTP[i].enabled = true;
			}
		}
	}
	//改变按钮上面精灵（应为上面精灵要切换到正确）
	private void Change()
	{
		if (curPage==0)
		{
			button[0].ChangeSprite("up",new Vector3(96,36,1));
		}
		else
		{
			button[0].ChangeSprite("down",new Vector3(96,36,1));
		}
		//改变底部是否打开精灵
		for (int i=0;i<group[curPage].starSprite.Length;i++)
		{
			// Each page holds five entries, so star i on page curPage reads GameAchievement[i +
			// curPage*5]; star 2 on page 1 reads index 7. Unlocked entries show at full opacity
			// and locked ones at half.
			if ( UIManager.GameAchievement[i+curPage*5]==1 )
			{
				group[curPage].starSprite[i].enabled=true;
				group[curPage].bgSprite[i].alpha=1F;
			}
			else
			{
				group[curPage].starSprite[i].enabled=false;
				group[curPage].bgSprite[i].alpha=0.5F;
			}
		}
	}
	private void AnimaFinish () {
		switch (curButton)
		{
			case "init":
				PlayTP(false,curPage);
				curButton="playOver";
				break;
			case "playOver":
				UIManager.isClickButton=false;
				curButton=string.Empty;
				break;
			case "play":
				// prePage still names the page that slid out, so that page is hidden before the
				// new page is shown and slid in.
				NGUITools.SetActive(group[prePage].obj,false);
				NGUITools.SetActive(group[curPage].obj,true);
				PlayTP(false,curPage);
				curButton = "playOver";
				break;	
			case "Return":
				UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.MainMenu);
				Destroy(gameObject);
				break;
		}
	}
	private void ButtonMessage (string name) {
		if (UIManager.isClickButton)
		{
			return;
		}
		curButton=name;
		switch (name)
		{
			case "Return":
				UIManager.isClickButton=true;
				for (int i=0;i<tween.Length;i++)
				{
					tween[i].Toggle();
				}
				break;
			case "Next":
				UIManager.isClickButton=true;
				prePage=curPage;
				//向前翻和向后翻
				if (curPage==0)
				{
					PlayTP(true,curPage);
					curButton="play";
					curPage=1;
				}
				else
				{
					PlayTP(true,curPage);
					curButton="play";
					curPage=0;
				}
				Change();
				break;	
		}
	}
}
