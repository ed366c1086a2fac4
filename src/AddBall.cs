/*
 * When a Player-tagged collider enters this trigger, it grants three lives and destroys this
 * pickup 0.05 seconds later.
 */
using UnityEngine;

public class AddBall : MonoBehaviour {
	
	void OnTriggerEnter(Collider other)
	{
		if (other.CompareTag("Player"))
		{
			LevelGameManager.instance.AddLife(3);
			Invoke("DestroyObj",0.05f);
			
		}
	}
	
	void DestroyObj(){
		Destroy(gameObject);
	}
}
