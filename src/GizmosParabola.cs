/*
 * Previews a launch arc in the editor: while the object is selected, cyan cubes mark each timegap
 * step of a shot at initialspeed and Angle degrees.
 */
using UnityEngine;

public class GizmosParabola : MonoBehaviour
{
	public float initialspeed;
    public float gravity;
    private float gvelocity;
    private float SVertical;
    private float SHorizontal;
    public int pointnumber=10;
    public float timegap=0.1f;
    public float Angle;
	
    void OnDrawGizmosSelected()
	{
		SVertical = initialspeed*Mathf.Sin(Angle*Mathf.Deg2Rad);
		SHorizontal = initialspeed*Mathf.Cos(Angle*Mathf.Deg2Rad);
		
        Color oldgismocolor = Gizmos.color;
        Vector3 startpos = transform.position;

        Gizmos.color = Color.cyan;
        for (int i = 0; i < pointnumber; i++)
        {
            gvelocity += gravity*timegap;
            startpos += transform.forward * SHorizontal*timegap;
            // Net vertical speed is gvelocity minus SVertical; with SVertical 5, gravity 9.8 and
            // timegap 0.1, the first step rises 0.1*(5-0.98) = 0.402.
            startpos += -Vector3.up * timegap*(gvelocity - SVertical);
            Gizmos.DrawCube(startpos, new Vector3(0.2f, 0.2f, 0.2f));
        }
        
		// Reset so each repaint starts the arc from rest.
		gvelocity = 0;
		Gizmos.color = oldgismocolor;
	}

}
