/*
 * Drives the in-game menu. OnEnable plays a sound, disables the panel's own UI item during the
 * plot, and lays out the save-point and send buttons by PlotManager.PlotID. One button spends a
 * save point to spawn LsSavePoint above the player. The other spends a send, setting
 * GameData.SaveID and firing the game-start and camera-check events. Update closes the menu as
 * soon as the player has enemies, and OnDisable and Quit both restore Time.timeScale to 1.
 */
using UnityEngine;

public class MenuCtrl : MonoBehaviour 
{
	public  GameObject LsSavePoint;
	
	public  GameObject Bt_LSpoint;
	public  GameObject Bt_Send;
	public  TextMesh   Tip;
	
	private tk2dUIItem      UI;
	
	void  Awake ()
	{
		UI = GetComponent<tk2dUIItem>();
	}
	
	void OnEnable ()
	{
		MusicCtrl.Instance.Play(11, false);
		
		Tip.text = string.Empty;
		
		if(PlotManager.bo_Plot)
		{
			// While the plot runs, the panel's own tk2dUIItem takes no input; the buttons stay
			// usable.
			UI.enabled = false;
		}
		else
		{
			UI.enabled = true;
		}
		
		// From PlotID 8 on, the save-point button moves to -1.75 beside the send button; before
		// that only the save point is offered, at -0.4.
		if(PlotManager.PlotID>=8)
		{
			if(PlotManager.bo_Plot)
			{
				PlayerCtrl.Instance.Close(2);
				Tip.text = LanguageManager.Array[118][LanguageManager.LanguageID];
			}
			DateSetting.SetLocalPositionX(Bt_LSpoint.transform, -1.75f);
			Bt_LSpoint.SetActive(true);
			Bt_Send.SetActive(true);
		}
		else
		{
			if(PlotManager.bo_Plot)
			{
				Tip.text = LanguageManager.Array[117][LanguageManager.LanguageID];
			}
			DateSetting.SetLocalPositionX(Bt_LSpoint.transform, -0.4f);
			Bt_Send.SetActive(false);
		}
		
	}
	
	void OnDisable ()
	{
		Time.timeScale = 1;
	}
	
	
	void  Update ()
	{
		// Checked every frame, so the menu cannot stay open while the player has any enemy.
		if(GameData.MainPlayer.Enemy.Count!=0)
		{
			GameManager.Instance.CloseScene(GameManager.CurrentScene);
		}
	}
	
	
	void  UseLSPoint ()
	{
		if(GameData.SavePointNum>0)
		{
			GameData.SavePointNum--;
			
			// The save point spawns one unit above the player at a fixed z of 3.
			Instantiate(LsSavePoint, new Vector3(GameData.MainPlayer.transform.position.x,GameData.MainPlayer.transform.position.y+1,3f), Quaternion.identity);
			
			GameManager.Instance.CloseScene(GameManager.CurrentScene);
		}
	}
	
	void  UseSend ()
	{
		if(GameData.SendNum>0)
		{
			
			// Cleared whenever a send is available, even if the unlock check below then does
			// nothing.
			ResurrectPos.bo_Resurrect = false;
			
			if(PlotManager.bo_Plot)
			{
				PlayerCtrl.Instance.Open(0);
				PlayerCtrl.Instance.Open(1);
				
				PlotManager.bo_Plot = false;
				
				// Using a send during the plot ends the plot and records level 1 as unlocked.
				PlayerPrefs.SetInt("UnLockNum",1);
				
				GameData.SendNum--;
				GameData.SaveID = ChooseLVCtrl.CurrentLV;
				
				GameEventManager.TriggerGameStart();
				GameEventManager.TriggerCheckCamera();
				
				GameManager.Instance.CloseScene(GameManager.CurrentScene);
			}
			else
			{
				// Outside the plot, a send is spent only when UnLockNum reaches the current level.
				// With UnLockNum 1 on level 2, nothing happens.
				if(PlayerPrefs.GetInt("UnLockNum",0)>=ChooseLVCtrl.CurrentLV)
				{
					GameData.SendNum--;
					GameData.SaveID = ChooseLVCtrl.CurrentLV;
					
					GameEventManager.TriggerGameStart();
					GameEventManager.TriggerCheckCamera();
					
					GameManager.Instance.CloseScene(GameManager.CurrentScene);
				}
			}
			
		}
	}
	
	void Quit ()
	{
		Time.timeScale = 1;

		// Time.timeScale is reset before the scene change so the next scene does not inherit a
		// paused clock.
		GameManager.Instance.ChangeTo(GameManager.SceneName.ChooseLV);
	}
	
}
