/*
 * Shows one shared popup whose content comes from static fields set before the Prompt scene opens.
 * OnEnable checks GiftID, then AdvID, then TipID, then RoleID, and the first one above -1 decides
 * the text and icon. OnDisable resets them all to -1 and ShowNum to 0, so callers must set them
 * before each OpenScene. The popup ignores taps for its first second until CanClose re-enables it.
 */
using UnityEngine;

public class PromptCtrl : MonoBehaviour 
{
	public TextMesh ShowNumT;
	public TextMesh Tips;
	public TextMesh Tips2;
	
	public GameObject[] obj;
	
	private tk2dUIItem tui;
	
	/// <summary>
	/// Zero hides the count line; any other value shows as "* N".
	/// </summary>
	public static int ShowNum;
	public static int GiftID = -1;
	public static int AdvID = -1;
	public static int TipID = -1;
	public static int RoleID = -1;
	
	void Awake ()
	{
		tui = GetComponent<tk2dUIItem>();
	}
	
	void OnEnable ()
	{
		tui.enabled = false;
		
		// Blocks dismissal for one second. The CancelInvoke in OnDisable stops a pending call from
		// firing after an early close.
		Invoke("CanClose",1f);
		
		Tips.text = string.Empty;
		Tips2.text = string.Empty;
		
		if(ShowNum!=0)
		{
			ShowNumT.text = "* "+ShowNum.ToString();
		}
		else
		{
			ShowNumT.text = string.Empty;
		}
		
		// Every icon is hidden first. The branches below index up to obj[13], so the array needs
		// at least fourteen entries.
		foreach(GameObject icon in obj)
		{
			icon.SetActive(false);
		}
		
		if(GiftID>-1)
		{
			Tips.text = LanguageManager.Array[56][LanguageManager.LanguageID];
			
			// GiftID 0–4 shows obj[0] and 5–7 shows obj[1]. 8 shows obj[1+level], so levels 1–3
			// use obj[2]–obj[4], and 9 shows obj[6].
			if(GiftID<5)
			{
				obj[0].SetActive(true);
			}
			else if(GiftID<8)
			{
				obj[1].SetActive(true);
			}
			else if(GiftID==8)
			{
				obj[1+ChooseLVCtrl.CurrentLV].SetActive(true);
			}
			else if(GiftID==9)
			{
				obj[6].SetActive(true);
			}
			else if(GiftID == 10)
			{
				// Ids 10–12 also write a role key and fire TriggerCheckRoleLock, and they do so
				// again each time the popup opens with that id.
				obj[9].SetActive(true);
				
				PlayerPrefs.SetString("Role4","1");
				GameEventManager.TriggerCheckRoleLock(4);
			}
			else if(GiftID == 11)
			{
				obj[11].SetActive(true);
				
				PlayerPrefs.SetString("Role8","1");
				GameEventManager.TriggerCheckRoleLock(8);
			}
			else if(GiftID == 12)
			{
				obj[12].SetActive(true);
				
				PlayerPrefs.SetString("Role12","1");
				GameEventManager.TriggerCheckRoleLock(12);
			}
		}
		else if(AdvID>-1)
		{
			if(GameManager.Bo_Adv)
			{
				Tips2.text = LanguageManager.Array[20][LanguageManager.LanguageID];
				obj[5].SetActive(true);
			}
			else
			{
				Tips2.text = LanguageManager.Array[19][LanguageManager.LanguageID];
			}
		}
		else if(TipID>-1)
		{
			if(TipID==0)
			{
				Tips2.text = LanguageManager.Array[19][LanguageManager.LanguageID];
			}
			else if(TipID==1)
			{
				// The icon and localized text show only when ads are on and GoldAdCount is below
				// 3. Otherwise a fixed literal message is used.
				if(GameManager.Bo_Adv&&GameManager.GoldAdCount<3)
				{
					obj[13].SetActive(true);
					Tips2.text = LanguageManager.Array[47][LanguageManager.LanguageID];
				}
				else
				{
					obj[13].SetActive(false);
					Tips2.text = "需要更多的        ，可以在关卡中收集";
				}
				obj[8].SetActive(true);
			}
			else if(TipID==2)
			{
				Tips2.text = LanguageManager.Array[45][LanguageManager.LanguageID];
			}
			else if(TipID==3)
			{
				Tips2.text = LanguageManager.Array[55][LanguageManager.LanguageID];
				obj[10].SetActive(true);
			}
			else if(TipID==4)
			{
				Tips2.text = LanguageManager.Array[46][LanguageManager.LanguageID];
			}
			else if(TipID==5)
			{
				Tips2.text = "暂无广告";
			}
		}
		else if(RoleID>-1)
		{
			obj[7].SetActive(true);
			// obj[7] is always shown here. A RoleID not listed below leaves Tips2 empty.
			switch(RoleID)
			{
				case 1:
					Tips2.text = LanguageManager.Array[48][LanguageManager.LanguageID];
					break;
				case 2:
					Tips2.text = LanguageManager.Array[49][LanguageManager.LanguageID];
					break;
				case 5:
					Tips2.text = LanguageManager.Array[50][LanguageManager.LanguageID];
					break;
				case 6:
					Tips2.text = LanguageManager.Array[51][LanguageManager.LanguageID];
					break;
				case 9:
					Tips2.text = LanguageManager.Array[52][LanguageManager.LanguageID];
					break;
				case 10:
					Tips2.text = LanguageManager.Array[53][LanguageManager.LanguageID];
					break;
			}
		}
		
	}
	
	void OnDisable ()
	{
		CancelInvoke("CanClose");
		
		ShowNum = 0;
		
		GiftID = -1;
		AdvID = -1;
		TipID = -1;
		RoleID = -1;
	}
	
	void CanClose ()
	{
		tui.enabled = true;
	}
}
