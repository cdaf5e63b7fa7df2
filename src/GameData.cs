using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The player's stock, kept in PlayerPrefs; a change is sent to the counters that show it. The
/// rest is the plain state of the current run.
/// </summary>
public class GameData 
{
	public  static  int  TreasureNum
	{
		get { return PlayerPrefs.GetInt("TreasureNum",0); }
		set { Save("TreasureNum", value, TextManger.ShowType.GiftNum); }
	}
	
	public  static  int  LightNum
	{
		get { return PlayerPrefs.GetInt("LightNum",0); }
		set { Save("LightNum", value, TextManger.ShowType.light, TextManger.ShowType.Lslight, TextManger.ShowType.AllLight); }
	}
	
	public  static  int  SendNum
	{
		get { return PlayerPrefs.GetInt("SendNum",0); }
		set { Save("SendNum", value, TextManger.ShowType.send); }
	}
	
	public  static  int  SavePointNum
	{
		get { return PlayerPrefs.GetInt("SavePointNum",0); }
		set { Save("SavePointNum", value, TextManger.ShowType.save); }
	}
	
	public  static  int           LsLightNum;
	public  static  List<string>  LsMapPiece = new List<string> ();
	public  static  List<string>  LsTreasure = new List<string> ();
	
	public  static  Player  MainPlayer;
	public  static  int     MainPlayerID;
	public  static  int     SaveID;
	
	static void Save (string key, int value, params TextManger.ShowType[] shows)
	{
		PlayerPrefs.SetInt(key, value);
		foreach(TextManger.ShowType show in shows)
		{
			GameEventManager.TriggerCheckData((int)show);
		}
	}
}
