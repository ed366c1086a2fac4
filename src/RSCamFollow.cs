/*
 * Camera follow. At start it centers on the ball's x and keeps the initial z offset. Each physics
 * step while the ball is active, it eases toward that offset. Once the ball is inactive and the
 * game is not paused, it drifts slowly toward a point two units past its last live position.
 */
using UnityEngine;

public class RSCamFollow : MonoBehaviour
{
    public Transform TargetBall;
    private float Distance;
    private Transform tr;
    private void Start()
    {
        tr = transform;
        tr.position = new Vector3(TargetBall.position.x, tr.position.y, tr.position.z);
        Distance = TargetBall.position.z - tr.position.z;
    }
    Vector3 DeadTargetPos;
    Vector3 TargetPos;
    Vector3 differVec;
    Vector3 InitialPos;

    private void FixedUpdate()
    {


        if (TargetBall.gameObject.active)
        {
            TargetPos = new Vector3(tr.position.x, tr.position.y, TargetBall.position.z-Distance);
            // Each fixed step closes 5% of the gap, so a 10-unit lag becomes 9.5.
            tr.position = Vector3.Lerp(tr.position, TargetPos, 0.05f);
            DeadTargetPos = tr.position + Vector3.forward * 2;
        }
        else if(!RollingSkyGameManager.instance.Pausing)//球死亡，且未暂停状态
        {
            BallDead();
        }
    }

    public void BallDead()
    {
        // A 0.01 factor makes the drift twenty times slower than live following.
        tr.position = Vector3.Lerp(tr.position, DeadTargetPos, 0.01f);
    }
}
