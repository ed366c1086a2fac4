using UnityEngine;

public static partial class Scenes
{
	/// <summary>Scene "Loading": LevelLoad loads the next scene; the bar follows its progress and shows a tip.</summary>
	public static void BuildLoading()
	{
		LevelLoad load = Make("LevelLoad", null).AddComponent<LevelLoad>();
		LoadingPageProgressBar bar = Make("ProgressBar", null, typeof(UIProgressBar)).AddComponent<LoadingPageProgressBar>();
		bar.ll = load;
		bar.Tips = Label("Tips", bar.transform);
	}
}
