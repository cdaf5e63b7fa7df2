using UnityEngine;

/// <summary>
/// The game's texts, Array[row][LanguageID], read on first use from StreamingAssets/Language.txt:
/// a line a row, its number and then its text in each language, separated by tabs, rows in
/// ascending order.
/// </summary>
public class LanguageManager 
{
	public  static  int  LanguageID = 0;
	
	private static string[][] Rows;
	
	public static string[][] Array
	{
		get
		{
			if(Rows==null)
			{
				string[] lines = ConfigUtil.ReadConfig(Application.streamingAssetsPath + "/Language.txt").Split('\n');
				Rows = new string[int.Parse(lines[lines.Length-1].Split('\t')[0])+1][];
				foreach(string line in lines)
				{
					string row = line.TrimEnd('\r');
					Rows[int.Parse(row.Remove(row.IndexOf('\t')))] = row.Substring(row.IndexOf('\t')+1).Split('\t');
				}
			}
			return Rows;
		}
	}
}
