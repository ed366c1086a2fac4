/*
 * Finish zone that runs the base ForcedToArea trigger handling and then reports the finish to the
 * game manager, for any collider that enters.
 */
using UnityEngine;

public class RSfinish : ForcedToArea
{
    protected override void OnTriggerEnter(Collider other)
    {
        base.OnTriggerEnter(other);
        RollingSkyGameManager.instance.Finished();
    }
}
