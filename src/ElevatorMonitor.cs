/*
 * Colours three indicator lamps, Power, Up and Down, red or green on request. Each setter takes a
 * colour index: Material_Green selects Green, and any other value, not only Material_Red, selects
 * Red.
 */
using UnityEngine;

public class ElevatorMonitor : MonoBehaviour {

	public Transform Power;
	public Transform Up;
	public Transform Down;
	public Material Red;
	public Material Green;
	/// <summary>
	/// These are the index values callers pass to the setters. Because they are static, all
	/// monitors share them.
	/// </summary>
	public static int Material_Red = 0;
	public static int Material_Green = 1;
	Renderer PR;
	Renderer UR;
	Renderer DR;


	/// <summary>
	/// The renderers are cached here, so a setter called before Start runs finds them unset.
	/// </summary>
	void Start () {
		PR = Power.GetComponent<Renderer>();
		UR = Up.GetComponent<Renderer>();
		DR = Down.GetComponent<Renderer>();
	}

	public void SetPowerMaterial(int colorindex){
		if(colorindex == Material_Green){
			// Assigning to .material gives this renderer its own material instance.
			PR.material = Green;
		}
		else{
			PR.material = Red;
		}

	}
	public void SetUpMaterial(int colorindex){
		if(colorindex == Material_Green){
			UR.material = Green;
		}
		else{
			UR.material = Red;
		}
	}
	public void SetDownMaterial(int colorindex){
		if(colorindex == Material_Green){
			DR.material = Green;
		}
		else{
			DR.material = Red;
		}
	}


}
