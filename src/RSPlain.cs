/*
 * Slides the object by Speed per second in its local axes; ChangeSpeed swaps the velocity, and
 * Restart restores the start position and speed captured in Start.
 */
using UnityEngine;

public class RSPlain : MonoBehaviour {

    public Vector3 Speed;
	Transform tr;
	private Vector3 InitialPos;
	private Vector3 InitialSpeed;
	// Use this for initialization
	void Start ()
  {
	tr = transform;
	InitialPos = transform.position;
	InitialSpeed = Speed;
	}
	
	// Update is called once per frame
  void Update ()
    {
     
      tr.Translate(Speed*Time.deltaTime);  
     
    }
    
	public void ChangeSpeed(Vector3 NewSpeed)
    {
        Speed = NewSpeed;
        
    }
    
	public void Restart()
	{
	    transform.position = InitialPos;
	    Speed = InitialSpeed;
	}
}
