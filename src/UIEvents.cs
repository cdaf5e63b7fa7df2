using UnityEngine;

public class UIEvents : MonoBehaviour 
{
	// The text of tutorial hint 4.
	public  static  TextMesh  t;
}
