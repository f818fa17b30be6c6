using UnityEngine;

///序列化，可以使得类类型出现在 Inspector 面板中
[System.Serializable]
public class UIMenu
{
	/// <summary>
	/// Menu entry set in the Inspector; menu is hidden and filled in at runtime.
	/// </summary>
	public Transform obj;
	
	public float depth;
	
	//不显示在editor中的属性
	[HideInInspector]
	public Transform menu;
}
