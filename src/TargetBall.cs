/*
 * A scored ball that returns to RespawnPlace when it scores or falls below y -5, with all motion
 * cleared.
 */
using UnityEngine;

public class TargetBall : MonoBehaviour
{

    public Transform RespawnPlace;

    private Transform tr;
    private Rigidbody rig;

    public int multiple;


    // Use this for initialization
    void Start()
    {

        tr = transform;
        rig = rigidbody;

    }

    // Update is called once per frame
    void Update()
    {
        if (tr.position.y < -5)
        {
            Respawn();
        }
    }

    public void Respawn()
    {
        // Zeroing both velocities keeps the ball from carrying momentum out of the respawn.
        rig.velocity = Vector3.zero;
        rig.angularVelocity = Vector3.zero;
        tr.position = RespawnPlace.position;

    }

    public void Restart()
    {
        // Lets a broadcast Restart message reset the ball the same way.
        Respawn();
    }
}
