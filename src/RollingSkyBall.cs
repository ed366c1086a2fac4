/*
 * Controls the rolling ball. It starts moving forward at linearspeed and spins a child visual to
 * match its speed. Each frame it forces velocity back to straight ahead at 3 when the ball slows
 * below 2.95 or drifts sideways. Finger input steers it along x within a 4-unit band. Falling
 * below y 0, or touching an Enemy or NGBall collider, kills it. MoveToForcedArea instead freezes
 * the ball and glides it to a point; Restart returns it to the start.
 */
using UnityEngine;
using System.Collections;

public class RollingSkyBall : MonoBehaviour
{
    Vector3 ForcedPos = Vector3.zero;
    Vector3 InitialPos;
    RigidbodyConstraints InitialConstraint;
    public bool Grounded;
    public float linearspeed;
    public Transform RotateBall;
    private Transform tr;

    private Rigidbody rig;
    Vector3 VerticalVelocity;
    Vector3 LinearVelocity;
    float BallBaseX;
    float Radius;
    float rotatespeed, timer;
    bool Died;
    private Vector3 RigVelocity;
    void Start()
    {
        Died = false;
        InitialPos = transform.position;
        InitialConstraint = rigidbody.constraints;
        // Left edge of the finger band, 1.8 left of the start x, so the 4-wide band spans
        // start-1.8 to start+2.2.
        BallBaseX = transform.position.x - 1.8f;
        tr = transform;
        rig = rigidbody;
        rig.velocity = Vector3.forward * linearspeed;
        rotatespeed = 0;
        Radius = tr.GetComponent<SphereCollider>().radius;
    }

    void Update()
    {
        RigVelocity = rig.velocity;
        if (tr.position.y < 0)
        {
            Die();
        }
        // 57.29578 converts radians to degrees: a speed of 3 and a radius of 0.5 give 6 rad/s,
        // about 344 degrees per second.
        rotatespeed = RigVelocity.magnitude / Radius*57.29578f;
        RotateFromMove();
        // For example, a z velocity of 2.5, or any x velocity beyond 0.001, is reset to (0, y, 3),
        // which keeps the fall speed; a dead ball is left alone.
        if (RigVelocity.z < 2.95f || !FloatEqual(RigVelocity.x, 0))
        {
            if(!Died)rig.velocity = new Vector3(0, RigVelocity.y, 3);
        }
    }
    private void RotateFromMove()
    {
        RotateBall.RotateAround(RotateBall.position, RotateBall.right, rotatespeed * Time.deltaTime);
    }
    public void MoveToFingerPosition(Vector2 FingerPos)
    {
        // ratioX runs from 0 to 1 across the screen, so a finger at mid-screen aims at
        // BallBaseX+2.
        float ratioX = FingerPos.x / Screen.width;
        Vector3 TargetPos = new Vector3(ratioX * 4 + BallBaseX, tr.position.y, tr.position.z);
        // Moves a fifth of the way to the target on each call, which smooths the steering.
        TargetPos = Vector3.Lerp(tr.position, TargetPos, 0.2f);
        rig.MovePosition(TargetPos);
    }
    /// <summary>
    /// Sets Died so velocity correction stops, notifies the manager, and deactivates the ball;
    /// RollingSkyGameManager.Restart reactivates it.
    /// </summary>
    public void Die()
    {
        Died = true;
        RollingSkyGameManager.instance.PlayerDied();
        gameObject.SetActiveRecursively(false);
    }
    void OnCollisionEnter(Collision co)
    {
        if (co.collider.CompareTag("Enemy") || co.collider.CompareTag("NGBall"))
        {
            Die();
        }
    }

    /// <summary>
    /// Reports a death to the manager, which leads to the fail menu, but freezes all motion and
    /// glides the ball to Pos instead of deactivating it.
    /// </summary>
    public void MoveToForcedArea(Vector3 Pos)
    {
        Died = true;
        RollingSkyGameManager.instance.PlayerDied();
        rig.constraints = RigidbodyConstraints.FreezeAll;
        ForcedPos = Pos;
        StartCoroutine("MoveTo");
    }
    IEnumerator MoveTo()
    {
        // Each frame closes 8% of the remaining gap, for about one second of scaled time.
        timer = 1f;
        while (timer > 0f)
        {
            tr.position = Vector3.Lerp(tr.position, ForcedPos, 0.08f);
            yield return 0;
            timer -= Time.deltaTime;
        }
    }
    /// <summary>
    /// Does not reactivate the object; the game manager activates it before calling this.
    /// </summary>
    public void Restart()
    {
        transform.position = InitialPos;
        Died = false;
        rig.constraints = InitialConstraint;
        rig.velocity = Vector3.forward * linearspeed;
        // Stopping by name works because MoveTo was started by name.
        StopCoroutine("MoveTo");
    }
    bool FloatEqual(float a, float b)
    {
        const float limit = 0.001f;
        return Mathf.Abs(a - b) < limit;
    }
}
