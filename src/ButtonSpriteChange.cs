/*
 * Switches the sprite name on a child named "Sprite" of the given object between two names set on
 * this component.
 */
using UnityEngine;

public class ButtonSpriteChange : MonoBehaviour {
	public string TargetSpriteName;
	public string OriginalSpriteName;
	
	public void ChangeSprite(GameObject obj)
	{
		obj.transform.FindChild ("Sprite").GetComponent<UISprite> ().spriteName = TargetSpriteName;
	}
	
	public void RevertSprite(GameObject obj)
	{
		obj.transform.FindChild ("Sprite").GetComponent<UISprite> ().spriteName = OriginalSpriteName;
	}
}
