/*
 * Each frame sets RSB.Grounded to false when exactly one collider lies within 0.1 units of this
 * point, and to true for any other count, including zero.
 */
using UnityEngine;

public class RSGroundDetection : MonoBehaviour
{
    public RollingSkyBall RSB;
    // Update is called once per frame
    void Update()
    {
        Collider[] cols;
        cols=Physics.OverlapSphere(transform.position,0.1f);
        if (cols.Length == 1)
        {
            RSB.Grounded = false;
        }
        else RSB.Grounded = true;
    }
}
