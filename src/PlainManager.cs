/*
 * Sets up a platform that shuttles between two return points: it centres the platform between
 * them, starts it toward Return2 and gives each point a direction to send it back.
 */
using UnityEngine;

public class PlainManager : MonoBehaviour {
	public PlainReturnFixedSpeed Return1;
	public PlainReturnFixedSpeed Return2;
	private Vector3 Return1Pos;
	private Vector3 Return2Pos;
	private Vector3 Dir;
	public Plain PL;
	// Use this for initialization
	void Start () {
		Initialize();	
	}
	
	// Update is called once per frame
	void Update () {

	}
	void Initialize(){
		Return1Pos = Return1.transform.position;
		Return2Pos = Return2.transform.position;
		PL.transform.position = (Return2Pos + Return1Pos)*0.5f;
		// Return1 sends the platform along Dir, toward Return2, and Return2 sends it back along
		// -Dir.
		Dir = (Return2Pos - Return1Pos).normalized;
		PL.SetVelocityDir(Dir);
		Return1.SetDir(Dir);
		Return2.SetDir(-Dir);
	}
}
