using UnityEngine;

/// <summary>
/// Runs in the editor as well, so starting the scene adds MaterialChange components to matching
/// objects in edit mode.
/// </summary>
[ExecuteInEditMode]
public class AddScript : MonoBehaviour {
	public Material Normal,Normal_Trans,Hidden;
	int i;
	// Use this for initialization
	
	void Start () {
	
		// Scans every transform in the scene, including inactive ones.
		Object[] all=Object.FindSceneObjectsOfType(typeof(Transform));
		
		foreach(Transform go in all)
		{
			// Skips objects that already carry MaterialChange, so rerunning never adds a
			// duplicate.
			if(go.GetComponent<Renderer>()&&go.renderer.sharedMaterial&&!go.GetComponent<MaterialChange>())
			{
				if(go.renderer.sharedMaterial.Equals(Normal)||go.renderer.sharedMaterial.Equals(Normal_Trans)||go.renderer.sharedMaterial.Equals(Hidden))
				{
					go.gameObject.AddComponent<MaterialChange>();
				}
			}
		}
	}
	
		
	
}
