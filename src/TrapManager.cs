/*
 * Keeps one trap from Traps active. Each TrapGenerate sends InGameReset to every active reset
 * object, hides the current trap and shows a randomly chosen one, which may be the same trap.
 * Start and Restart hide all traps first, and Restart also moves the manager back to its start
 * position.
 */
using UnityEngine;

public class TrapManager : MonoBehaviour {
    public Vector3 InitialPos;
    public GameObject[] NeedResetObjects;
	public GameObject[] Traps;
    int RandomResult;
    int NowTrapIndex;
    // Use this for initialization
    void Start()
    {
        InitialPos = transform.position;
        SetAllTrapInactive();
		TrapGenerate();
	}

	public void TrapGenerate()
	{
        for (int i = 0; i < NeedResetObjects.Length;i++ )
        {
            if ( NeedResetObjects[i].active )
                NeedResetObjects[i].SendMessage("InGameReset");
        }
		// NowTrapIndex starts at 0, so the first call hides Traps[0]; this requires a non-empty
		// array.
		Traps[NowTrapIndex].SetActiveRecursively(false);
        // The integer Range excludes the maximum, so indices run from 0 to Traps.Length-1.
        RandomResult = Random.Range(0, Traps.Length);
        NowTrapIndex = RandomResult;
		Traps[NowTrapIndex].SetActiveRecursively(true);
		
	}
	
	public void SetAllTrapInactive()
	{
		for(int i=0;i<Traps.Length;i++)
		{
			Traps[i].SetActiveRecursively(false);
		}
	}
    public void Restart()
    {
        transform.position = InitialPos;
        SetAllTrapInactive();
        TrapGenerate();
    }
}
