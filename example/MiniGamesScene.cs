using UnityEngine;

public static partial class Scenes
{
	/// <summary>Scene "MiniGames": the objects it holds, named as the code looks them up, fields wired.</summary>
	public static void BuildMiniGames()
	{
	}
}
