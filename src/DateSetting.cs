using UnityEngine;

/// <summary>
/// Sets one coordinate or the alpha and keeps the rest.
/// </summary>
public class DateSetting 
{
	public static void SetLocalPositionX (Transform t, float x)
	{
		t.localPosition = new Vector3(x, t.localPosition.y, t.localPosition.z);
	}
	
	public static void SetLocalPositionY (Transform t, float y)
	{
		t.localPosition = new Vector3(t.localPosition.x, y, t.localPosition.z);
	}
	
	public static void SetColorA (Material m, float a)
	{
		Color c = m.color;
		c.a = a;
		m.color = c;
	}
}
