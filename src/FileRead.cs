/*
 * Static text helpers. GetFileLines and GetFileContent load a Resources TextAsset, split it on
 * CRLF and drop empty lines. ReadOnlyCsvExtract fetches a file through WWW and returns one raw
 * line from it.
 */
using UnityEngine;

public class FileRead : MonoBehaviour {
	public static int GetFileLines(string FilePath)
	{
		TextAsset configs = Resources.Load(FilePath) as TextAsset;
		return configs.text.Split(new string[] {"\r\n"},System.StringSplitOptions.RemoveEmptyEntries).Length;
	}
	public static string ReadOnlyCsvExtract(string FilePath, int LevelNumber)
	{
		string returnstring = string.Empty;
		
		WWW www = new WWW( FilePath );
		while(!www.isDone);
		// Empty lines are kept here, so LevelNumber counts every line in the file.
		string[] lines = www.text.Split(new string[] {"\r\n"},System.StringSplitOptions.None);
		if(lines.Length > LevelNumber)
		{
			returnstring = lines[LevelNumber];
		}
		
		// An index past the end and an empty line both return null rather than an empty string.
		if(!returnstring.Equals(string.Empty))
		{
			return returnstring;	
		}
		return null;
	}
	public static string[] GetFileContent(string FilePath)
	{
		TextAsset configs = Resources.Load(FilePath) as TextAsset;
		return configs.text.Split(new string[] {"\r\n"},System.StringSplitOptions.RemoveEmptyEntries);
	}
	public static string GetCSVFilePath(string FileName)
	{
		return Application.streamingAssetsPath + "/CSV/" + FileName + ".csv";
	}
	
	
}
