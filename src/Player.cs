using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A playable role; the one whose PlayerID is GameData.MainPlayerID is the main player.
/// </summary>
public class Player : MonoBehaviour 
{
	public  int   PlayerID;
	public  bool  bo_AI;
	
	// The enemies engaged with this role.
	public  List<GameObject>  Enemy = new List<GameObject> ();
	
	private Vector3 StartPos;
	
	void  Awake ()
	{
		StartPos = transform.position;
	}
	
	void OnEnable ()
	{
		if(PlayerID==GameData.MainPlayerID)
		{
			GameData.MainPlayer = this;
		}
		GameEventManager.GameStart += GameStart;
	}
	
	void OnDisable ()
	{
		GameEventManager.GameStart -= GameStart;
	}
	
	// After a revive or a return scroll the main player goes back to the revive point it reached,
	// or else to where it started the level.
	void GameStart ()
	{
		if(GameData.MainPlayer==this)
		{
			transform.position = ResurrectPos.bo_Resurrect ? ResurrectPos.Pos : StartPos;
		}
	}
}
