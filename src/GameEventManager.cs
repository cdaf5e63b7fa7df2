/// <summary>
/// The game's events; each Trigger method raises one.
/// </summary>
public class GameEventManager 
{
	public delegate void GameEvent ();
	public delegate void IDEvent (int id);
	
	public  static  event  GameEvent  GameStart;
	public  static  event  GameEvent  CheckCamera;
	public  static  event  IDEvent    CheckRoleLock;
	public  static  event  IDEvent    CheckData;
	
	public static void TriggerGameStart ()
	{
		if(GameStart!=null) GameStart();
	}
	
	public static void TriggerCheckCamera ()
	{
		if(CheckCamera!=null) CheckCamera();
	}
	
	public static void TriggerCheckRoleLock (int id)
	{
		if(CheckRoleLock!=null) CheckRoleLock(id);
	}
	
	public static void TriggerCheckData (int id)
	{
		if(CheckData!=null) CheckData(id);
	}
}
