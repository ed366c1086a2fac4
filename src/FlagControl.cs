/*
 * Disables the InteractiveCloth on this object while Time.timeScale is zero and re-enables it when
 * time runs again.
 */
using UnityEngine;


public class FlagControl : MonoBehaviour {

	InteractiveCloth MyFlag;

	void Start () 
	{
		MyFlag = this.GetComponent<InteractiveCloth>();
	}
	
	// Update is called once per frame
	void Update () {
	
		if(Time.timeScale == 0)
		{
			if(MyFlag.enabled)
			    MyFlag.enabled = false;
		}else
		{
			if(!MyFlag.enabled)
			    MyFlag.enabled = true;
		}
	}
}
