/*
 * Records the last 500 positions of Cam in a ring buffer, one per frame, and draws them as a
 * connected gizmo path while playing.
 */
using UnityEngine;

public class CamTrace : MonoBehaviour {

    private Vector3[] Trace;
	public Transform Cam;
    int nowindex;
	// Use this for initialization
	void Start () 
    {
        // Seeded with the start position, so early frames draw no lines to the origin.
        Trace = new Vector3[500];
        for (int i = 0; i < Trace.Length; i++)
        {
            Trace[i] = Cam.position;
        }
	}
	
	// Update is called once per frame
	void Update () 
    {
        Trace[nowindex] = Cam.position;
        nowindex++;
        if (nowindex > Trace.Length -1)
        {
            nowindex = 0;
        }
	}

    void OnDrawGizmos()
    {
        // Trace exists only after Start, so drawing is limited to play mode.
        if (Application.isPlaying)
        {
            for (int i = 0; i < Trace.Length - 1; i++)
            {
                Gizmos.DrawLine(Trace[i], Trace[i + 1]);
            }

            for (int i = 0; i < Trace.Length; i++)
            {
                Gizmos.DrawWireCube(Trace[i], new Vector3(0.01f, 0.01f, 0.01f));
            }
        }
    }
}
