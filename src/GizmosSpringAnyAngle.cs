/*
 * Always draws, not only when selected, a red arc for a launch that combines two pushes, the
 * forward axes of two helper transforms scaled by InitialSpeed and VelocityChange, with Gravity
 * acting on world Y.
 */
using UnityEngine;

public class GizmosSpringAnyAngle : MonoBehaviour
{
    public Transform InitialSpeedDirTrans;
    public Transform SpringForceDirTrans;
    public float InitialSpeed;
    public float VelocityChange;
    public float Gravity;
    private float gvelocity;
    public int pointnumber = 10;
    public float timegap = 0.1f;
	// Use this for initialization
	void Start ()
    {
	}

    // Update is called once per frame
    void Update () {
	
	}

    void OnDrawGizmos()
    {
        Vector3 initForce = SpringForceDirTrans.forward * VelocityChange + InitialSpeedDirTrans.forward * InitialSpeed;
        // Only Y changes over time, while X and Z stay fixed per step. gvelocity is added upward,
        // so Gravity must be negative for the arc to fall.
        gvelocity = initForce.y;
        float xOffset = initForce.x * timegap;
        float zOffset = initForce.z * timegap;

        Color oldgismocolor = Gizmos.color;

        Vector3 startpos = transform.position;

        Gizmos.color = Color.red;
		for (int i = 0; i < pointnumber; i++)
        {
            gvelocity += Gravity * timegap;
            startpos += new Vector3(xOffset, 0, zOffset);
			
            startpos += new Vector3(0, timegap * gvelocity, 0);

            Gizmos.DrawCube(startpos, new Vector3(0.2f, 0.2f, 0.2f));
        }

        gvelocity = 0;

        Gizmos.color = oldgismocolor;
    }
}
