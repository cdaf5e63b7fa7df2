/*
 * Runs a per-level treasure-chest screen. OnEnable reloads the saved ad count for
 * ChooseLVCtrl.CurrentLV and rebuilds LeftStyles from the nine reward styles that PlayerPrefs has
 * not yet recorded for that level. A chest click spends one GameData.TreasureNum and draws a
 * random remaining style. It saves the style, and GetGift applies the level's reward and opens the
 * Prompt scene with PromptCtrl's statics set. With no treasure, the click opens Prompt with AdvID
 * or TipID instead. WatchAdv plays a rewarded ad, and its success path, AdvCallBack, grants one
 * treasure and counts toward a limit of four ads per level.
 */
using UnityEngine;
using System.Collections.Generic;

public class GiftCtrl : MonoBehaviour 
{
	/// <summary>
	/// Set in Awake, so the most recently awakened instance is the one other code reaches.
	/// </summary>
	public  static  GiftCtrl   Instance;
	
	/// <summary>
	/// Needs at least nine entries: OnEnable indexes 0–8, and ChooseGift indexes GiftID-1.
	/// </summary>
	public  GameObject [] Gift;
	public  GameObject    Bt_WatchAdv;
	public  GameObject    ClearText;
	
	/// <summary>
	/// Ads watched on the current level. It is loaded in OnEnable, raised in AdvCallBack and capped
	/// at 4 by the button checks.
	/// </summary>
	private int    WatchAdvNum;
	
	private int GiftNum;
	private int GiftStyle;
	private int GiftID;
	/// <summary>
	/// Style numbers 0–8 not yet won on the current level. It is rebuilt only in OnEnable and
	/// shrinks by one per opened chest.
	/// </summary>
	private List<int>    LeftStyles = new List<int> ();
	
	void  Awake ()
	{
		Instance = this;
	}
	
	void OnEnable ()
	{
		GiftNum = PlayerPrefs.GetInt("GiftNum",0);
		
		// The key carries the level number, so level 2 reads "AdvNum2" and each level has its own
		// ad count.
		WatchAdvNum = PlayerPrefs.GetInt("AdvNum"+ChooseLVCtrl.CurrentLV.ToString(),0);
		
		if(!GameManager.Bo_Adv)
		{
			Bt_WatchAdv.SetActive(false);
		}
		else
		{
			// Four ads per level, the same limit used by ChooseGift and AdvCallBack.
			if(WatchAdvNum>=4)
			{
				Bt_WatchAdv.SetActive(false);
			}
			else
			{
				Bt_WatchAdv.SetActive(true);
			}
		}
		
		LeftStyles.Clear ();
		for(int i=0;i<9;i++)
		{
			Gift[i].SetActive(true);
			
			// Level and style are concatenated, so level 1 style 3 checks "GiftStyle13". Any style
			// saved by ChooseGift is left out of the pool.
			if(!PlayerPrefs.HasKey("GiftStyle"+ChooseLVCtrl.CurrentLV.ToString()+i.ToString()))
			{
				LeftStyles.Add(i);
			}
		}
		
		if(LeftStyles.Count==0)
		{
			ClearText.SetActive(true);
		}
		else
		{
			ClearText.SetActive(false);
		}
	}
	
	void OnDisable ()
	{
		
	}
	
	
	void ChooseGift (tk2dUIItem bt)
	{
		// A cleared level's chests spend nothing and give nothing.
		if(LeftStyles.Count==0)
		{
			return;
		}
		
		if(GameData.TreasureNum>0)
		{
			GameData.TreasureNum--;
			
			GiftNum++;
			PlayerPrefs.SetInt("GiftNum",GiftNum);
			
			// Drops the first four characters of the clicked item's name and parses the rest as a
			// 1-based chest number. A name whose fifth character onward is "5" gives GiftID 5 and
			// chest Gift[4]. A non-numeric remainder makes int.Parse throw.
			GiftID = int.Parse(bt.name.Remove(0,4));
			
			// Paired with the SetActive(true) after GetGift, so the chest ends the click active
			// again.
			Gift[GiftID-1].SetActive(false);
			
			// The reward is drawn from the remaining styles, not tied to the chest clicked.
			GiftStyle=LeftStyles[Random.Range(0,LeftStyles.Count)];
			
			// Removes by value, and the pool holds each style number once, so exactly one entry
			// goes.
			LeftStyles.Remove(GiftStyle);
			
			if(LeftStyles.Count==0)
			{
				ClearText.SetActive(true);
			}
			
			// Saving the style is what keeps it out of LeftStyles the next time OnEnable runs for
			// this level.
			PlayerPrefs.SetInt("GiftStyle"+ChooseLVCtrl.CurrentLV.ToString()+GiftStyle.ToString(),1);
			PlayerPrefs.SetInt("Gift"+ChooseLVCtrl.CurrentLV.ToString()+GiftID.ToString(),1);
			
			GetGift(GiftStyle);
			
			Gift[GiftID-1].SetActive(true);
		}
		else
		{
			// Out of treasure: below four ads the prompt offers an ad (AdvID 0), otherwise it
			// shows tip 0.
			if(WatchAdvNum<4)
			{
				PromptCtrl.AdvID = 0;
				GameManager.Instance.OpenScene(GameManager.SceneName.Prompt);
			}
			else
			{
				PromptCtrl.TipID = 0;
				GameManager.Instance.OpenScene(GameManager.SceneName.Prompt);
			}
		}
	}
	
	void WatchAdv()
	{
		// On the path from ChooseGift the prompt is still open, so it is closed before the ad is
		// requested.
		if(GameManager.CurrentScene==GameManager.SceneName.Prompt)
		{
			GameManager.Instance.CloseScene(GameManager.SceneName.Prompt);
		}
		// The callback acts only on success; a failed or skipped ad grants nothing.
		BelviNia.Tools.TJSingleton<TJSDK>.Instance.ShowIncent(delegate(bool success){
			if(success){
				AdvCallBack();
			}
		},null);
	}
	
	/// <summary>
	/// Grants one treasure for a watched ad and persists the new count. It refreshes the ad button
	/// and shows Prompt with GiftID 9 and ShowNum 1, which PromptCtrl renders as obj[6] with "* 1".
	/// </summary>
	public void AdvCallBack()
	{
		WatchAdvNum++;
		GameData.TreasureNum++;
		
		PlayerPrefs.SetInt("AdvNum"+ChooseLVCtrl.CurrentLV.ToString(),WatchAdvNum);
		
		if(WatchAdvNum>=4)
		{
			Bt_WatchAdv.SetActive(false);
		}
		else
		{
			Bt_WatchAdv.SetActive(true);
		}
		
		PromptCtrl.GiftID = 9;
		PromptCtrl.ShowNum = 1;
		GameManager.Instance.OpenScene(GameManager.SceneName.Prompt);
	}
	
	/// <summary>
	/// Levels 1–3 each map styles 0–4 to light amounts in steps of 10. Level 2 starts 5 higher and
	/// level 3 starts 10 higher, so style 2 on level 3 adds 40. Styles 5–7 add one SendNum, and
	/// style 8 sets a role key without setting ShowNum. Any other level grants nothing but still
	/// opens the prompt.
	/// </summary>
	void GetGift (int id)
	{
		switch(ChooseLVCtrl.CurrentLV)
		{
			case 1:
				switch(id)
				{
					case 0:
						GameData.LightNum+=10;
						PromptCtrl.ShowNum = 10;
						break;
					case 1:
						GameData.LightNum+=20;
						PromptCtrl.ShowNum = 20;
						break;
					case 2:
						GameData.LightNum+=30;
						PromptCtrl.ShowNum = 30;
						break;
					case 3:
						GameData.LightNum+=40;
						PromptCtrl.ShowNum = 40;
						break;
					case 4:
						GameData.LightNum+=50;
						PromptCtrl.ShowNum = 50;
						break;
					case 5:
						GameData.SendNum+=1;
						PromptCtrl.ShowNum = 1;
						break;
					case 6:
						GameData.SendNum+=1;
						PromptCtrl.ShowNum = 1;
						break;
					case 7:
						GameData.SendNum+=1;
						PromptCtrl.ShowNum = 1;
						break;
					case 8:
						PlayerPrefs.SetString("Role3","1");
						break;
				}
				break;
			case 2:
				switch(id)
				{
					case 0:
						GameData.LightNum+=15;
						PromptCtrl.ShowNum = 15;
						break;
					case 1:
						GameData.LightNum+=25;
						PromptCtrl.ShowNum = 25;
						break;
					case 2:
						GameData.LightNum+=35;
						PromptCtrl.ShowNum = 35;
						break;
					case 3:
						GameData.LightNum+=45;
						PromptCtrl.ShowNum = 45;
						break;
					case 4:
						GameData.LightNum+=55;
						PromptCtrl.ShowNum = 55;
						break;
					case 5:
						GameData.SendNum+=1;
						PromptCtrl.ShowNum = 1;
						break;
					case 6:
						GameData.SendNum+=1;
						PromptCtrl.ShowNum = 1;
						break;
					case 7:
						GameData.SendNum+=1;
						PromptCtrl.ShowNum = 1;
						break;
					case 8:
						PlayerPrefs.SetString("Role7","1");
						break;
				}
				break;
			case 3:
				switch(id)
				{
					case 0:
						GameData.LightNum+=20;
						PromptCtrl.ShowNum = 20;
						break;
					case 1:
						GameData.LightNum+=30;
						PromptCtrl.ShowNum = 30;
						break;
					case 2:
						GameData.LightNum+=40;
						PromptCtrl.ShowNum = 40;
						break;
					case 3:
						GameData.LightNum+=50;
						PromptCtrl.ShowNum = 50;
						break;
					case 4:
						GameData.LightNum+=60;
						PromptCtrl.ShowNum = 60;
						break;
					case 5:
						GameData.SendNum+=1;
						PromptCtrl.ShowNum = 1;
						break;
					case 6:
						GameData.SendNum+=1;
						PromptCtrl.ShowNum = 1;
						break;
					case 7:
						GameData.SendNum+=1;
						PromptCtrl.ShowNum = 1;
						break;
					case 8:
						PlayerPrefs.SetString("Role11","1");
						break;
				}
				break;
		}
		
		// PromptCtrl picks its icon from this id using the same bands: below 5, 5–7, and 8.
		PromptCtrl.GiftID = id;
		GameManager.Instance.OpenScene(GameManager.SceneName.Prompt);
	}
	
}
