/*
 * Only holds a gravity vector set in the Inspector; this class never applies it.
 */
using UnityEngine;

public class GravityControl : MonoBehaviour {

    public Vector3 NewGravity;
	
	
}
