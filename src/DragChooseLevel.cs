/*
 * Turns a horizontal drag of more than 5 units into one NextLevel or PreLevel message sent upward,
 * with a sound; the next press re-arms it.
 */
using UnityEngine;

public class DragChooseLevel : MonoBehaviour {
	public AudioClip clip;//音效
	
	private bool active = true;

	void OnDrag (Vector2 delta) {
		if (active)
		{
			if (delta.x < -5F)
			{
				gameObject.SendMessageUpwards("NextLevel");
				active=false;
				NGUITools.PlaySound(clip);
			}
			else if (delta.x > 5F)
			{
				gameObject.SendMessageUpwards("PreLevel");
				active=false;
				NGUITools.PlaySound(clip);
			}
		}
	}
	void OnPress () {
		active = true;
	}
}
