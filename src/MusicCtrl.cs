using UnityEngine;

public class MusicCtrl : MonoBehaviour 
{
	public  static  MusicCtrl  Instance;
	
	public  AudioClip [] Clip;
	
	private AudioSource Source;
	
	void  Awake ()
	{
		Instance = this;
		Source = GetComponent<AudioSource>();
	}
	
	public void Play (int id, bool loop)
	{
		Source.clip = Clip[id];
		Source.loop = loop;
		Source.Play();
	}
}
