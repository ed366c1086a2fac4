/*
 * Level goal trigger. On good devices, Awake spawns a finish particle effect, and the effect is
 * shown only while InWork is true. A Player entering while the goal is inactive asks
 * LevelGameManager for a hint. While the goal is active, the first entry reports Passed and moves
 * the ball to FPt, and Entered blocks any repeat. Trigger activates the goal. Restart clears
 * Entered and restores the InWork value captured in Start.
 */
using UnityEngine;


public class FinishPoint : MonoBehaviour {
	public bool InWork;
	private ParticleSystem PS;
	private bool Entered;
	public Transform FPt;
	GameObject FinishParticle;
	private bool InitialState;
	private Color original;
	
	private void Awake () {
		if(GlobalData.isGoodDevice){
			FinishParticle = Instantiate(Resources.Load("DynamicPrefab/FinishParticle")) as GameObject;
			FinishParticle.name = "FinishParticle";
			// The effect is parented to this object's parent rather than to this object, and is
			// placed 0.1 above it.
			FinishParticle.transform.parent = transform.parent;
			FinishParticle.transform.position = transform.position + new Vector3(0,0.1f,0);
			FinishParticle.transform.rotation = transform.rotation;
		}
	}
	// Use this for initialization
	  void Start () {
		InitialState = InWork;
		if(!InWork && FinishParticle != null)
		{
			FinishParticle.SetActiveRecursively(false);
		}
	}
	
	 void OnTriggerEnter(Collider other)
	{
		if (other.CompareTag("Player"))
		{
			if (InWork  == false)
			{
				if (LevelGameManager.instance != null)
				{
					LevelGameManager.instance.ShowFinishNAHint();
				}
			}
			else if (Entered == false && InWork)
			{
				LevelGameManager.instance.Passed();

				Entered = true;
				other.GetComponent<BallMove>().MoveToTerminal(FPt.position);
			}
		}
	}
	
	public void Trigger()
	{
		InWork = true;
		if(FinishParticle != null)
		{
			FinishParticle.SetActiveRecursively(true);
		}
	}
	
	public void InGameReset()
	{
		if(!InWork && FinishParticle != null)
		{
			
			FinishParticle.SetActiveRecursively(false);
		}
	}
	
	
	public void Restart()
	{
		Entered = false; 
		InWork = InitialState;
		if(!InWork && FinishParticle != null)
		{
			FinishParticle.SetActiveRecursively(false);
		}
	}
}
