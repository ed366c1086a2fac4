using UnityEngine;

public static partial class Scenes
{
	/// <summary>Level mechanisms of the example's level 6, under its ActiveObjects.</summary>
	static void BuildMovers(Transform level, Transform activeObjects)
	{
	}
}
