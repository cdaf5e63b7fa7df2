/*
 * Runs a redemption-code panel. EditEnd accepts a code only if its prefix and exact length match,
 * its numeric suffix is in range, and that prefix's PlayerPrefs flag is unset. An accepted code
 * stores an ID of 1–11, locks the input and shows the reward button. GetReward grants the items
 * for that ID and writes the flag so the prefix cannot be redeemed again. A rejected code goes to
 * TipError, and OnDisable restores the panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class RewardCtrl : MonoBehaviour 
{
	public  GameObject TipObj;
	public  GameObject BtnReward;
	public  GameObject RewardTip;
	
	public  InputField IF;
	
	/// <summary>
	/// 0 means no accepted code, and GetReward then grants nothing.
	/// </summary>
	private int ID;
	
	private TextMesh TipText;
	
	public void EditEnd(string code)
	{
		// Reset first, so a rejected entry cannot leave an earlier accepted ID in place.
		ID = 0;
		
		// Twelve characters minus the eight-character prefix leaves four, so a suffix "0042"
		// parses to 42, inside 1..5000. If the flag is already set, the code falls through every
		// branch to TipError.
		if(code.Length == 12 && code.StartsWith("xunguang") && !PlayerPrefs.HasKey("XGReward"))
		{
			
			try
			{
				// int.Parse throws on non-digit text, and the catch below turns that into
				// TipError.
				int num = int.Parse(code.Remove(0,8));
				
				if(num>0 && num<=5000)
				{
					ID = 1;
					IF.enabled = false;
					BtnReward.SetActive(true);
					TipObj.SetActive(false);
				}
				else
				{
					TipError();
				}
			}
			catch
			{
				TipError();
			}
			
		}
		else if(code.Length == 10 && code.StartsWith("AGUANG")&& !PlayerPrefs.HasKey("AGUANG"))
		{
			
			try
			{
				int num = int.Parse(code.Remove(0,6));
				
				if(num>=31 && num<=5000)
				{
					ID = 2;
					IF.enabled = false;
					BtnReward.SetActive(true);
					TipObj.SetActive(false);
				}
				else
				{
					TipError();
				}
			}
			catch
			{
				TipError();
			}
			
		}
		else if(code.Length == 10 && code.StartsWith("BGUANG")&& !PlayerPrefs.HasKey("BGUANG"))
		{
			try
			{
				int num = int.Parse(code.Remove(0,6));
				
				if(num>=31 && num<=5000)
				{
					ID = 3;
					IF.enabled = false;
					BtnReward.SetActive(true);
					TipObj.SetActive(false);
				}
				else
				{
					TipError();
				}
			}
			catch
			{
				TipError();
			}

		}
		else if(code.Length == 10 && code.StartsWith("CGUANG")&& !PlayerPrefs.HasKey("CGUANG"))
		{
			try
			{
				int num = int.Parse(code.Remove(0,6));
				
				if(num>=31 && num<=5000)
				{
					ID = 4;
					IF.enabled = false;
					BtnReward.SetActive(true);
					TipObj.SetActive(false);
				}
				else
				{
					TipError();
				}
			}
			catch
			{
				TipError();
			}
			
		}
		else if(code.Length == 10 && code.StartsWith("DGUANG")&& !PlayerPrefs.HasKey("DGUANG"))
		{
			 try
			{
				int num = int.Parse(code.Remove(0,6));
				
				if(num>=31 && num<=5000)
				{
					ID = 5;
					IF.enabled = false;
					BtnReward.SetActive(true);
					TipObj.SetActive(false);
				}
				else
				{
					TipError();
				}
			}
			catch
			{
				TipError();
			}

		}
		else if(code.Length == 10 && code.StartsWith("EGUANG")&& !PlayerPrefs.HasKey("EGUANG"))
		{
			 try
			{
				int num = int.Parse(code.Remove(0,6));
				
				if(num>=31 && num<=5000)
				{
					ID = 6;
					IF.enabled = false;
					BtnReward.SetActive(true);
					TipObj.SetActive(false);
				}
				else
				{
					TipError();
				}
			}
			catch
			{
				TipError();
			}
		}
		else if(code.Length == 9 && code.StartsWith("BCXUN")&& !PlayerPrefs.HasKey("BCXUN"))
		{
			 try
			{
				int num = int.Parse(code.Remove(0,5));
				
				if(num>=1 && num<=9999)
				{
					ID = 7;
					IF.enabled = false;
					BtnReward.SetActive(true);
					TipObj.SetActive(false);
				}
				else
				{
					TipError();
				}
			}
			catch
			{
				TipError();
			}

		}
		else if(code.Length == 9 && code.StartsWith("GKXUN")&& !PlayerPrefs.HasKey("GKXUN"))
		{
			 try
			{
				int num = int.Parse(code.Remove(0,5));
				
				if(num>=1 && num<=9999)
				{
					ID = 8;
					IF.enabled = false;
					BtnReward.SetActive(true);
					TipObj.SetActive(false);
				}
				else
				{
					TipError();
				}
			}
			catch
			{
				TipError();
			}

		}
		else if(code.Length == 9 && code.StartsWith("PLXUN")&& !PlayerPrefs.HasKey("PLXUN"))
		{
			 try
			{
				int num = int.Parse(code.Remove(0,5));
				
				if(num>=1 && num<=9999)
				{
					ID = 9;
					IF.enabled = false;
					BtnReward.SetActive(true);
					TipObj.SetActive(false);
				}
				else
				{
					TipError();
				}
			}
			catch
			{
				TipError();
			}

		}
		else if(code.Length == 9 && code.StartsWith("QAXUN")&& !PlayerPrefs.HasKey("QAXUN"))
		{
			 try
			{
				int num = int.Parse(code.Remove(0,5));
				
				if(num>=1 && num<=9999)
				{
					ID = 10;
					IF.enabled = false;
					BtnReward.SetActive(true);
					TipObj.SetActive(false);
				}
				else
				{
					TipError();
				}
			}
			catch
			{
				TipError();
			}

		}
		else if(code.Length == 9 && code.StartsWith("MKXUN")&& !PlayerPrefs.HasKey("MKXUN"))
		{
			 try
			{
				int num = int.Parse(code.Remove(0,5));
				
				if(num>=1 && num<=9999)
				{
					ID = 11;
					IF.enabled = false;
					BtnReward.SetActive(true);
					TipObj.SetActive(false);
				}
				else
				{
					TipError();
				}
			}
			catch
			{
				TipError();
			}

		}
		else
		{
			TipError();
		}
		
	}
	
	/// <summary>
	/// Clears the input as well as hiding the reward button, so the user must retype the code.
	/// </summary>
	void TipError()
	{
		BtnReward.SetActive(false);
		TipText.text = "请输入正确的兑换码";
		TipObj.SetActive(true);
		IF.text = string.Empty;
	}
	
	/// <summary>
	/// TipObj must carry a TextMesh; TipError and GetReward both write to TipText.
	/// </summary>
	void Awake()
	{
		TipText = TipObj.GetComponent<TextMesh>();
	}
	
	void OnEnable()
	{
		TipObj.SetActive(false);
	}
	
	/// <summary>
	/// Returns the panel to its entry state so reopening starts with an empty, editable input.
	/// </summary>
	void OnDisable()
	{
		BtnReward.SetActive(false);
		RewardTip.SetActive(false);
		TipObj.SetActive(false);
		IF.enabled = true;
		IF.text = string.Empty;
	}
	
	/// <summary>
	/// Only ID 1 shows RewardTip; every other case reports through TipObj with a fixed message.
	/// Each case writes its flag after granting, which blocks the same prefix in later EditEnd
	/// calls.
	/// </summary>
	void GetReward()
	{
		switch(ID)
		{
			case 1:
			BtnReward.SetActive(false);
			RewardTip.SetActive(true);
			
			GameData.LightNum = GameData.LightNum + 150;
			GameData.SendNum = GameData.SendNum + 20;
			PlayerPrefs.SetInt("XGReward",1);
			break;
			
			case 2:
			BtnReward.SetActive(false);
			RewardTip.SetActive(false);
			TipText.text = "恭喜获得30x光元素，5x回城卷轴";
			TipObj.SetActive(true);
			
			GameData.LightNum = GameData.LightNum + 30;
			GameData.SendNum = GameData.SendNum + 5;
			PlayerPrefs.SetInt("AGUANG",1);
			break;
			
			case 3:
			BtnReward.SetActive(false);
			RewardTip.SetActive(false);
			TipText.text = "恭喜获得150x光元素，20x回城卷轴";
			TipObj.SetActive(true);
			
			GameData.LightNum = GameData.LightNum + 150;
			GameData.SendNum = GameData.SendNum + 20;
			PlayerPrefs.SetInt("BGUANG",1);
			break;
			
			case 4:
			BtnReward.SetActive(false);
			RewardTip.SetActive(false);
			TipText.text = "恭喜获得新角色《茸茸》";
			TipObj.SetActive(true);
			
			PlayerPrefs.SetString("Role2","1");
			PlayerPrefs.SetInt("CGUANG",1);
			break;
			
			case 5:
			BtnReward.SetActive(false);
			RewardTip.SetActive(false);
			TipText.text = "恭喜获得新角色《呆毛》，150x光元素";
			TipObj.SetActive(true);
			
			GameData.LightNum = GameData.LightNum + 150;
			PlayerPrefs.SetString("Role1","1");
			PlayerPrefs.SetInt("DGUANG",1);
			break;
			
			case 6:
			BtnReward.SetActive(false);
			RewardTip.SetActive(false);
			TipText.text = "恭喜获得新角色《呆毛》，20x回城卷轴";
			TipObj.SetActive(true);
			
			GameData.SendNum = GameData.SendNum + 20;
			PlayerPrefs.SetString("Role1","1");
			PlayerPrefs.SetInt("EGUANG",1);
			break;
			
			case 7:
			BtnReward.SetActive(false);
			RewardTip.SetActive(false);
			TipText.text = "恭喜获得30x光元素";
			TipObj.SetActive(true);
			
			GameData.LightNum = GameData.LightNum + 30;
			PlayerPrefs.SetInt("BCXUN",1);
			break;
			
			case 8:
			BtnReward.SetActive(false);
			RewardTip.SetActive(false);
			TipText.text = "恭喜获得20x回城卷轴";
			TipObj.SetActive(true);
			
			GameData.SendNum = GameData.SendNum + 20;
			
			PlayerPrefs.SetInt("GKXUN",1);
			break;
			
			case 9:
			BtnReward.SetActive(false);
			RewardTip.SetActive(false);
			TipText.text = "恭喜获得新角色《茸茸》";
			TipObj.SetActive(true);
			
			PlayerPrefs.SetString("Role2","1");
			PlayerPrefs.SetInt("PLXUN",1);
			break;
			
			case 10:
			BtnReward.SetActive(false);
			RewardTip.SetActive(false);
			TipText.text = "恭喜获得新角色《呆毛》";
			TipObj.SetActive(true);
			
			PlayerPrefs.SetString("Role1","1");
			PlayerPrefs.SetInt("QAXUN",1);
			break;
			
			case 11:
			BtnReward.SetActive(false);
			RewardTip.SetActive(false);
			TipText.text = "恭喜获得150x光元素";
			TipObj.SetActive(true);
			
			GameData.LightNum = GameData.LightNum + 150;
			PlayerPrefs.SetInt("MKXUN",1);
			break;
		}
		
		// Cleared after granting, so pressing the button again gives nothing until a new code is
		// accepted.
		ID = 0;
	}
	
	/// <summary>
	/// Closing the scene disables the panel, which runs the OnDisable reset.
	/// </summary>
	void Close()
	{
		GameManager.Instance.CloseScene(GameManager.SceneName.Reward);
	}
	
}
