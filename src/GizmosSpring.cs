/*
 * Previews a spring launch while the object is selected: red cubes trace motion forward at
 * initialspeed along the object's own axes, starting with an upward boost of springvchange.
 */
using UnityEngine;

public class GizmosSpring : MonoBehaviour {

	public float initialspeed;
    public float springvchange;
    public float gravity;
    private float gvelocity;
    public int pointnumber = 10;
	public float timegap=0.1f;

    void OnDrawGizmosSelected()
    {
        Color oldgismocolor = Gizmos.color;
        Vector3 startpos = transform.position;
        // A negative start moves the path up along transform.up until the gravity*timegap steps
        // cancel it.
        gvelocity = -springvchange;
        Gizmos.color = Color.red;
        for (int i = 0; i < pointnumber;i++ )
        {
            gvelocity += gravity*timegap;
            startpos += transform.forward * initialspeed * timegap;
            startpos += -transform.up * timegap* gvelocity;
            Gizmos.DrawCube(startpos, new Vector3(0.2f, 0.2f, 0.2f));
        }

        gvelocity = 0;
        Gizmos.color = oldgismocolor;
    }

}
