using UnityEngine;

public class AdventureCtrl : MonoBehaviour 
{
	// GameData.LightNum at the current save point.
	public  static  int  LN;
}
