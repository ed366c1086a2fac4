/*
 * Follows the target's z like its base class, but only until MarchForwardGameManager reports
 * Finished.
 */
using UnityEngine;

public class ConditionalFollow : BackGroundFollow {
	protected override void Update()
	{
		if(!MarchForwardGameManager.instance.Finished)
		{
			base.Update();
		}
	}
}
