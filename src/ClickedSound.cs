/*
 * The static CSound gives other code one-call access to play the click AudioSource found on this
 * object in Start.
 */
using UnityEngine;

public class ClickedSound : MonoBehaviour {

	public static ClickedSound CSound;
	AudioSource Sound ;
	void Awake()
	{
		CSound = this;
	}
	void Start () 
	{
		Sound = GetComponent<AudioSource>();
	}
	
	public void SoundPlay()
	{
		Sound.Play();
	}
	void OnDestroy()
	{
		CSound = null;
	}
}
