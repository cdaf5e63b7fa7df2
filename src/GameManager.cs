using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Opens and closes the game's screens. Scene holds one screen object for each SceneName, in the
/// enum's order.
/// </summary>
public class GameManager : MonoBehaviour 
{
	public  static  GameManager  Instance;
	
	public enum SceneName
	{
		Prompt,
		ChooseLV,
		Statistical,
		Adventure,
		Reward,
		ScreenRange,
		Menu,
		Share,
		Gift,
	};
	
	public  GameObject [] Scene;
	
	public  static  SceneName  CurrentScene;
	
	public  static  bool  Bo_Adv = true;
	public  static  bool  Bo_Share;
	public  static  int   GoldAdCount;
	
	// The screen that was current when each screen was opened.
	private Dictionary<SceneName,SceneName> Before = new Dictionary<SceneName,SceneName> ();
	
	void  Awake ()
	{
		Instance = this;
	}
	
	public void OpenScene (SceneName name)
	{
		if(!Scene[(int)name].activeSelf)
		{
			Before[name] = CurrentScene;
		}
		CurrentScene = name;
		Scene[(int)name].SetActive(true);
	}
	
	/// <summary>
	/// Hides the screen; if it was current, the screen that was current before it opened is current
	/// again.
	/// </summary>
	public void CloseScene (SceneName name)
	{
		if(CurrentScene==name && Before.ContainsKey(name))
		{
			CurrentScene = Before[name];
		}
		Scene[(int)name].SetActive(false);
	}
	
	public void ChangeTo (SceneName name)
	{
		foreach(GameObject scene in Scene)
		{
			scene.SetActive(false);
		}
		OpenScene(name);
	}
	
	/// <summary>
	/// A tap on a pop-up's own area closes the current screen.
	/// </summary>
	void Close ()
	{
		CloseScene(CurrentScene);
	}
}
