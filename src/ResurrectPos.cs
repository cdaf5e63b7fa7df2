using UnityEngine;

/// <summary>
/// A revive point: reached by the main player, it is where the player comes back.
/// </summary>
public class ResurrectPos : MonoBehaviour 
{
	public  static  bool     bo_Resurrect;
	public  static  Vector3  Pos;
	
	void OnTriggerEnter (Collider other)
	{
		if(other.CompareTag("Player") && other.GetComponent<Player>().PlayerID==GameData.MainPlayerID)
		{
			bo_Resurrect = true;
			Pos = transform.position;
		}
	}
}
