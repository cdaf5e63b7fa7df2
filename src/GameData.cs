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
		set { Save("TreasureNum", value, TextManger.ShowTpye.GiftNum); }
	}
	
	public  static  int  LightNum
	{
		get { return PlayerPrefs.GetInt("LightNum",0); }
		set { Save("LightNum", value, TextManger.ShowTpye.light, TextManger.ShowTpye.Lslight, TextManger.ShowTpye.AllLight); }
	}
	
	public  static  int  SendNum
	{
		get { return PlayerPrefs.GetInt("SendNum",0); }
		set { Save("SendNum", value, TextManger.ShowTpye.send); }
	}
	
	public  static  int  SavePointNum
	{
		get { return PlayerPrefs.GetInt("SavePointNum",0); }
		set { Save("SavePointNum", value, TextManger.ShowTpye.save); }
	}
	
	public  static  int           LsLightNum;
	public  static  List<string>  LsMapPiece = new List<string> ();
	public  static  List<string>  LsTreasure = new List<string> ();
	
	public  static  Player  MainPlayer;
	public  static  int     MainPlayerID;
	public  static  int     SaveID;
	
	static void Save (string key, int value, params TextManger.ShowTpye[] shows)
	{
		PlayerPrefs.SetInt(key, value);
		foreach(TextManger.ShowTpye show in shows)
		{
			GameEventManager.TriggerCheckDate((int)show);
		}
	}
}
