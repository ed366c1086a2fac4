/*
 * Previews a Meteor's straight-line path as PosNum cyan cubes spaced Timegap seconds apart at its
 * Velocity, ignoring gravity and collisions.
 */
using UnityEngine;

public class GizmosMeteorForcast : MonoBehaviour {

    public float PosNum;
    public float Timegap;
    void OnDrawGizmos()
    {


        Meteor met = transform.GetComponent<Meteor>();
        Vector3 Velo = met.Velocity;
        Color col = Gizmos.color;
        Vector3 currPos = transform.position;

        Gizmos.color = Color.cyan;
        for (int i = 0; i < PosNum; i++)
        {
            // With Velocity (0,-10,0) and Timegap 0.1, each cube sits one unit below the previous
            // one.
            currPos += Velo * Timegap;
            Gizmos.DrawCube(currPos, new Vector3(0.2f, 0.2f, 0.2f));
        }

        Gizmos.color = col;
    }
}
