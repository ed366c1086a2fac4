/*
 * Shows TargetCam for passtime seconds whenever a ScoreBall enters this trigger, then hides it
 * again.
 */
using UnityEngine;

public class EventCamControl : MonoBehaviour 
{
    public Camera TargetCam;
	
	private float lastappeartime;
	private bool CamActive;
	
	private float passtime = 3;
	// Use this for initialization
	void Start () 
	{
	    lastappeartime = 0;
		CamActive = false;
	}
	
	// Update is called once per frame
	void Update () 
	{
	    if (CamActive)
	    {
	        // With passtime 3, a ball entering at 10 s keeps the camera on until just past 13 s.
	        if (Time.time > lastappeartime + passtime)
	        {
	            TargetCam.gameObject.active = false;
	            CamActive = false;
	        }
	    }
	}
	
	 void  OnTriggerEnter(Collider other)
	{
	    if (other.CompareTag("ScoreBall"))
	    {
	       	            
	        TargetCam.gameObject.active = true;
	        CamActive = true;
	        // Each new ball restarts the window rather than adding to it.
	        lastappeartime = Time.time;
	       
	           
	     
	    }
	}
}
