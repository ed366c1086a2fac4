/*
 * A trigger that gives any entering RSPlain this object's Speed, replacing its current one.
 */
using UnityEngine;

public class RSPlainReturn : MonoBehaviour {

    public Vector3 Speed;
    void OnTriggerEnter(Collider other)
    {
        if (other.GetComponent<RSPlain>() != null)
        {
            other.GetComponent<RSPlain>().ChangeSpeed(Speed);
        }     
    } 
}
