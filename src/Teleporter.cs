/*
 * A Player entering this trigger is handed to BallMove.Teleport with TeleDes. An Enemy is moved to
 * TeleDes directly, with its rigidbody's velocity and spin zeroed so it arrives at rest. On good
 * devices, Awake also attaches a particle effect half a unit below this object.
 */
using UnityEngine;

public class Teleporter : MonoBehaviour {
	public Transform TeleDes;
	private GameObject TelePortParticle;
	
	private void Awake()
	{
		if(GlobalData.isGoodDevice){
			TelePortParticle = Instantiate(Resources.Load("DynamicPrefab/ResParticle_Before")) as GameObject;
			TelePortParticle.transform.parent = transform;
			TelePortParticle.transform.position = transform.position + new Vector3(0,-0.5f,0);
		}
	}
	protected virtual void OnTriggerEnter(Collider other)
	{
		if (other.CompareTag("Player"))
		{
			other.transform.GetComponent<BallMove>().Teleport(TeleDes);
		}
		else if(other.CompareTag("Enemy"))
		{
			TeleportEnemy(other.gameObject);
		}
	}
	
	private void TeleportEnemy(GameObject go)
	{
		go.transform.position = TeleDes.position;
		go.rigidbody.velocity = Vector3.zero;
		go.rigidbody.angularVelocity = Vector3.zero;
	}
}
