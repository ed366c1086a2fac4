using UnityEngine;

public static partial class Scenes
{
	/// <summary>Level mechanisms of the example's level 3, under its ActiveObjects.</summary>
	static void BuildDevices(Transform level, Transform activeObjects)
	{
	}
}
