using UnityEngine;

/// <summary>
/// Only stores a Frontest transform through its setter and getter; it has no other behaviour.
/// </summary>
public class MoveManager : MonoBehaviour
{
    public Transform Frontest;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
    public void SetFrontestBack(Transform t)
    {
        Frontest = t;
    }
    public Transform GetFrontestBack()
    {
        return Frontest;
    }
}
