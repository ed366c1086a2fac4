/*
 * Base menu page whose Show and Hide switch its whole object tree.
 */
using UnityEngine;

public class MenuPage : MonoBehaviour {

	public virtual void Show ()
	{
		gameObject.SetActiveRecursively (true);

	}
	public virtual void Hide()
	{
		gameObject.SetActiveRecursively (false);
	}
}
