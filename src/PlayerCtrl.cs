using UnityEngine;

/// <summary>
/// The on-screen controls.
/// </summary>
public class PlayerCtrl : MonoBehaviour 
{
	public  static  PlayerCtrl  Instance;
	
	public  GameObject [] Control;
	
	void  Awake ()
	{
		Instance = this;
	}
	
	public void Open (int id)
	{
		Control[id].SetActive(true);
	}
	
	public void Close (int id)
	{
		Control[id].SetActive(false);
	}
}
