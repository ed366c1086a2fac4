/*
 * Reactivates a container object and all its children, then broadcasts InGameReset or Restart to
 * their components.
 */
using UnityEngine;

public class ResetManager : MonoBehaviour 
{
    public GameObject NeedResetObjects;

    // Use this for initialization
    void Start () 
    {
    }

    public void Reset()
    {
        // An empty container is skipped; activation comes first because BroadcastMessage reaches
        // only active objects.
        if (NeedResetObjects.transform.childCount > 0)
        {
            NeedResetObjects.SetActiveRecursively(true);
            NeedResetObjects.BroadcastMessage("InGameReset", SendMessageOptions.DontRequireReceiver);
        }
    }
    public void Restart()
    {
        NeedResetObjects.SetActiveRecursively(true);
        NeedResetObjects.BroadcastMessage("Restart", SendMessageOptions.DontRequireReceiver);
    }
}
