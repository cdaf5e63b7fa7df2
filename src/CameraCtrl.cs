using UnityEngine;

/// <summary>
/// The game camera: follows the main player while bo_move is set.
/// </summary>
public class CameraCtrl : MonoBehaviour 
{
	public  static  CameraCtrl  Instance;
	public  static  bool        bo_move = true;
	
	public  float  ZoomFactor = 1;
	
	private Camera cam;
	private float  Size;
	private float  ZoomTarget = 1;
	private float  ZoomSpeed;
	
	void  Awake ()
	{
		Instance = this;
		cam = GetComponent<Camera>();
		Size = cam.orthographicSize;
	}
	
	void OnEnable ()
	{
		GameEventManager.CheckCamera += CheckCamera;
	}
	
	void OnDisable ()
	{
		GameEventManager.CheckCamera -= CheckCamera;
	}
	
	void Update ()
	{
		if(bo_move)
		{
			CheckCamera();
		}
		ZoomFactor = Mathf.MoveTowards(ZoomFactor, ZoomTarget, ZoomSpeed*Time.deltaTime);
		cam.orthographicSize = Size/ZoomFactor;
	}
	
	void CheckCamera ()
	{
		transform.position = new Vector3(GameData.MainPlayer.transform.position.x, GameData.MainPlayer.transform.position.y, transform.position.z);
	}
	
	public void MoveTo (Vector3 pos, float time)
	{
		iTween.MoveTo(gameObject, iTween.Hash("position",pos, "time",time, "easetype",iTween.EaseType.linear));
	}
	
	public void ZoomFactorTo (float zoom, float time)
	{
		ZoomTarget = zoom;
		ZoomSpeed = Mathf.Abs(zoom-ZoomFactor)/time;
	}
}
