/*
 * Timed hazard that resets its tilt and start time on every enable and rotates about its own
 * forward axis each frame. It deactivates itself after AppearTime seconds, or when it hits the
 * Player.
 */
using UnityEngine;

public class Hammer : MonoBehaviour
{
    void OnEnable()
    {
        transform.eulerAngles = new Vector3(0, 0, 315);
        LastAppearTime = Time.time;
    }

    public float AppearTime;
    float LastAppearTime;

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            // VelocityChange ignores mass, so 7.5 is taken straight off the player's upward
            // velocity.
            other.rigidbody.AddForce(-Vector3.up * 7.5f, ForceMode.VelocityChange);
            gameObject.SetActiveRecursively(false);
        }
    }
    void Smash()
    {
        transform.RotateAround(transform.forward, 10 * Time.deltaTime);
    }
    void Update()
    {
        Smash();
        if (Time.time > LastAppearTime + AppearTime)
        {
            gameObject.SetActiveRecursively(false);
        }
    }
    public void SetPosition(Vector3 NewPos)
    {
        transform.position = NewPos;
    }
}
