/*
 * Names sound cues; Null_Start and Null_End bracket the playable values.
 */
using UnityEngine;

public enum AudioType
{
	Null_Start = -1,
	MainMenuBgm = 0,
	InGameBgm,
	Click,
	Rolling,
	Knock,
	Pick,
	CheckPoint,
	Coin,
	Null_End,	
}
