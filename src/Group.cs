/*程序描述：关卡选择表格组件
 * 功能：根据配置生成表格
 * 归属类：PanelLevel 
*/

using UnityEngine;


/// <summary>
/// Serializable lets arrays of Group be edited as nested fields in the Unity inspector.
/// </summary>
[System.Serializable]
public class Group {
    public GameObject obj;
    public TweenPosition[] itemTP;
    public  UISprite[] starSprite;
    public UISprite[] bgSprite;
}
