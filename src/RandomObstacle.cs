/*
 * Every periodtime seconds, picks state 0 (move at Speed) or 1 (stand still) at random; each
 * moving period ends by reversing Speed, so consecutive moving periods go opposite ways.
 */
using UnityEngine;

public class RandomObstacle : MonoBehaviour {
    
    public Vector3 Speed;
    public float periodtime;
    private float lastchangetime;
    private int FinalState;
    private Transform tr;
    public int State;
	// Use this for initialization
	void Start () 
	{
	    lastchangetime = Time.time;
	    tr = transform;
        State = 0;
	}
	
	// Update is called once per frame
	void Update ()
	{
	    if (State != 1)
	    {
	        tr.Translate(Speed * Time.deltaTime);
	    }
        
        
        //每单位时间换一次状态
	    if (Time.time > lastchangetime + periodtime)
	    {
	        // FinalState is the state just ending, so a stop-period ending leaves Speed as it is.
	        if (FinalState == 0)
	        {
	            Speed =-Speed;
	        }
	        // Integer Random.Range excludes 2, so only 0 or 1 comes out.
	        State = Random.Range(0, 2);
	        FinalState = State;
	        
            
	        
	        lastchangetime = Time.time;
	    }
	}
    
}
