/*
 * When a Player-tagged collider enters, activates or deactivates every module according to
 * ModuleON and gives the button LitMat or UnLitMat to match.
 */
using UnityEngine;

public class ModuleSwitch : MonoBehaviour {

	public GameObject[] Modules;
	bool Triggered;
	public bool ModuleON;
	public GameObject Button;
	public Material LitMat;
	public Material UnLitMat;

	public bool NeedReset = true;
	// Use this for initialization
	void Start () {
		Triggered = false;
	}
	
	void OnTriggerEnter(Collider other){
		if(other.CompareTag("Player")){
			for(int i = 0;i<Modules.Length;i++){
				// SetActiveRecursively changes the module together with all its children.
				Modules[i].SetActiveRecursively(ModuleON);
			}
			Triggered = true;
			if(Button){
				if(ModuleON){
					Button.GetComponent<Renderer>().material = LitMat;
				}
				else{
					Button.GetComponent<Renderer>().material = UnLitMat;
				}
			}
		}
	}
	/// <summary>
	/// InGameReset shows UnLitMat on the button but leaves the modules in whatever state they were
	/// switched to.
	/// </summary>
	public void InGameReset(){
		if(NeedReset){
			Triggered = false;
			if(Button){
				Button.GetComponent<Renderer>().material = UnLitMat;
			}
		}
	}
	public void Restart(){
		Triggered = false;
	}
}
