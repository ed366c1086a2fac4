/*
 * When the Player enters, moves tr 16 units ahead of the current front marker along z, makes tr
 * the new front, and has TrapManager pick a trap.
 */
using UnityEngine;

public class MoveTrigger : MonoBehaviour
{
    public Transform tr;
    public TrapManager TM;
    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            tr.position = MarchForwardGameManager.instance.Frontest.position + Vector3.forward * 16;
            MarchForwardGameManager.instance.SetFrontest(tr);
            TM.TrapGenerate();
            
        }
    }

}
