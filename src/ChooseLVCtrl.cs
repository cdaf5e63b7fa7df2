using UnityEngine;

public class ChooseLVCtrl : MonoBehaviour 
{
	// The level being played, 1 to 3.
	public  static  int  CurrentLV = 1;
}
