/*
 * Scores a ScoreBall that lands here and sends it back to its respawn point; the player ball
 * landing here is respawned instead.
 */
using UnityEngine;

public class PointArea : MonoBehaviour {

	public int AreaScore;
    
	private TargetBall tb;
	
	private void OnTriggerEnter(Collider other)
	{
	    if (other.CompareTag("ScoreBall"))
	    {
	        tb = other.GetComponent<TargetBall>();
	        // For example, multiple 2 in an area worth 5 adds 10 points; the ball still respawns
	        // even while the game is paused.
	        ShootGameManager.instance.Goal(tb.multiple * AreaScore);
	        tb.Respawn();
		
		    	       	
	    }
		
	    if (other.CompareTag("Player"))
	    {
	        other.GetComponent<BallMove>().Respawn();
	    }
	}
}
