/*
 * Each frame closes a deltaTime share of the gap to Front, so it trails Front and slows as it
 * catches up; Move jumps the whole gap at once.
 */
using UnityEngine;

public class Sector : MonoBehaviour {

    public Transform Front;
    
    private Transform tr;
	// Use this for initialization
	void Start () 
    {
        tr = transform;
	}
	
    void Move()
    {
        tr.Translate(Front.position - tr.position);
    }
    void Update ()
    {
	    tr.Translate((Front.position - tr.position)*Time.deltaTime);
	}
}
