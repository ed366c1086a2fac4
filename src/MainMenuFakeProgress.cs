/*
 * Is the main-menu fake loading bar: it runs only when returning from a game and otherwise removes
 * NeedDestroyObj at once.
 */
using UnityEngine;

public class MainMenuFakeProgress : FakeProgressBar {
	
	/// <summary>
	/// Hides the base instance; Awake sets both to this object.
	/// </summary>
	public static new MainMenuFakeProgress instance;
	
	public override void Awake ()
	{
		base.Awake ();	
		instance = this;
	}
	
	void OnDestroy()
	{
		instance = null;
	}
	
	public override void Start ()
	{
		if(!GlobalData.FromGames)
		{
			DestroyImmediate(NeedDestroyObj);
		}
		else
		{
			base.Start();
		}
	}
	
	public override void Update ()
	{
		LastProgress += 0.01f;
		mBar.value = LastProgress;
		if(LastProgress >= 1)
		{
			// Restores normal time scale before the main menu is initialised.
			Time.timeScale = 1.0f;
			MainMenuPageSwitch.instance.Init();
			DestroyImmediate(NeedDestroyObj);
		}
	}
}
