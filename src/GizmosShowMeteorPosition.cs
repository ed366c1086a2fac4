/*
 * Each editor gizmo pass places the target meteor where it must start so that, moving at its
 * velocity, it reaches this marker just as the player does.
 */
using UnityEngine;

public class GizmosShowMeteorPosition : MonoBehaviour
{

    public Transform TargetMeteor;
    public Transform Player;

    private Vector3 MeteorVelocity;
    private float PlayerLinearSpeed;

    private Transform tr;
    void OnDrawGizmos()
    {
        
        Meteor m = TargetMeteor.GetComponent<Meteor>();
        MeteorVelocity = m.Velocity;
        PlayerLinearSpeed = Player.GetComponent<RollingSkyBall>().linearspeed;
		tr = transform;

        Color oldColor = Gizmos.color;
        Gizmos.color = Color.cyan;

        float distance = tr.position.z - Player.position.z;
        // The z gap divided by the player's speed is the travel time: a gap of 20 at speed 10
        // gives 2, so a velocity of (0,-5,0) puts the meteor 10 units above.
        distance /= PlayerLinearSpeed;
        Vector3 pointPos = tr.position + distance * -MeteorVelocity;

        Gizmos.DrawCube(pointPos, new Vector3(0.2f, 0.2f, 0.2f));
        Gizmos.color = oldColor;

        TargetMeteor.position = pointPos;
    }
}
