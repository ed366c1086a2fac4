/*
 * Reads level and area data from Resources text files in which each line is a comma-separated row,
 * and parses the fields as numbers. Initialize fills the static AreaUnlockInfo table, while the
 * other getters reread their file on every call.
 */
using UnityEngine;

public class GameInfo : MonoBehaviour {
	public static int beforelevelstartline = 3;
	public static int[,] AreaUnlockInfo;
	
	public static void Initialize()
	{
		GetAreaUnlockInfo();
	}
	
	public static int[] GetLevelTimeLadder(int level)
	{
		int[] output = new int[5];
		
		string[] rawlevelinfo = FileRead.GetFileContent("Text/LevelDesign");
		
		// The row must hold at least five integer fields; fewer fields throw on split[i], and
		// non-numeric ones throw in int.Parse.
		string[] split = rawlevelinfo[level].Split(new string[] {","},System.StringSplitOptions.RemoveEmptyEntries);
		for(int i = 0; i < 5;i++)
		{
			output[i] = int.Parse(split[i]);
		}
		
		return output;
	}
	
	public static   float[] GetLevelInfo(int levelnum)
	{
		levelnum += beforelevelstartline;
		string[] rawlevelinfo = FileRead.GetFileContent("Text/LevelInfo");
		string levelinfo = rawlevelinfo [levelnum];
		string[] split;
		float[] ExtractedInfo = new float[2];
		
		if(levelinfo != null)
		{
			split = levelinfo.Split(new string[] {","},System.StringSplitOptions.RemoveEmptyEntries);	
			ExtractedInfo = new float[split.Length];
			
		
			for(int i = 0; i < split.Length;i++)
			{
				ExtractedInfo[i] = float.Parse(split[i]);
			}
		}
		return ExtractedInfo;
	}
	
	public static void GetAreaUnlockInfo()
	{
		string[] rawAreaUnlockInfo = FileRead.GetFileContent("Text/AreaUnlock");
		int rowCount = rawAreaUnlockInfo.GetLength(0);
		// The first line is skipped, so N lines give N-1 rows. Each row stores the second and
		// third fields of its line, and the first field is ignored.
		rowCount--;
		AreaUnlockInfo = new int[rowCount, 2];
		
		string[] split;
		for(int linenumber = 0; linenumber < rowCount; linenumber++)
		{
			split = rawAreaUnlockInfo[linenumber + 1].Split(new string[] {","},System.StringSplitOptions.RemoveEmptyEntries);	
			AreaUnlockInfo[linenumber,0] = int.Parse(split[1]);
			AreaUnlockInfo[linenumber,1] = int.Parse(split[2]);
		}
	}
}
