/*
 * Orbits the object around Center's up axis at Speed degrees per second, with Direction (-1 or 1)
 * flipping the sense once in Start.
 */
using UnityEngine;

public class PlanetRotateAround : MonoBehaviour {
 
    public Transform Center;
    public float Speed;
	public static int Direction_Clockwise = -1;
	public static int Direction_AntiClockwise = 1;
    public int Direction;
    private Transform  tr;
	// Use this for initialization
	void Start () 
	{
	    tr = transform;
	   
		// A Direction left at 0 makes Speed 0, so nothing moves.
		Speed = Speed * Direction;
	}
	
	
	void Update () 
	{
	    tr.RotateAround(Center.position,Center.up,Speed * Time.deltaTime);    
	}
}
