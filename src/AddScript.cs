/*
 * When started, including in edit mode, scans every scene Transform and adds a MaterialChange to
 * each object without one whose renderer's shared material is Normal, Normal_Trans or Hidden.
 */
using UnityEngine;

[ExecuteInEditMode]
public class AddScript : MonoBehaviour {
	public Material Normal,Normal_Trans,Hidden;
	int i;
	// Use this for initialization
	
	void Start () {
	
		Object[] all=Object.FindSceneObjectsOfType(typeof(Transform));
		
		foreach(Transform tr in all)
		{
			if(tr.GetComponent<Renderer>()&&tr.renderer.sharedMaterial&&!tr.GetComponent<MaterialChange>())
			{
				if(tr.renderer.sharedMaterial.Equals(Normal)||tr.renderer.sharedMaterial.Equals(Normal_Trans)||tr.renderer.sharedMaterial.Equals(Hidden))
				{
					tr.gameObject.AddComponent<MaterialChange>();
				}
			}
		}
	}
	
		
	
}
