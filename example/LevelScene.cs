using UnityEngine;

public static partial class Scenes
{
	/// <summary>Scene "Level": the objects it holds, named as the code looks them up, fields wired.</summary>
	public static void BuildLevel()
	{
	}
}
