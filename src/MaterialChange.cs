/*
 * In Awake, loads five baseline materials from Resources. Only when GlobalData.isGoodDevice is
 * true, it swaps the renderer's shared material for the matching asset under
 * DynamicMaterial/LiuGuang. On other devices, or when no baseline material matches, the material
 * is left unchanged. AddScript attaches this component to objects that use the floor materials.
 */
using UnityEngine;

public class MaterialChange : MonoBehaviour{
	Material NormalFloor,TransNormalFloor,HiddenFloor,GreenBallNormal,RedBallNormal;
	// Use this for initialization
	
	void Awake()
	{
		
		NormalFloor=Resources.Load("Normal/Normal") as Material;
		TransNormalFloor=Resources.Load("Normal/Normal_Trans") as Material;
		HiddenFloor=Resources.Load("Normal/HideNormal") as Material;
		GreenBallNormal=Resources.Load("Normal/GreenNormal") as Material;
		RedBallNormal=Resources.Load("Normal/RedNormal") as Material;
		if(GlobalData.isGoodDevice)
		{
			// The checks are tried in order and the first match wins, so each renderer is swapped
			// at most once.
			if(renderer.sharedMaterial.Equals(NormalFloor))
			{
				renderer.sharedMaterial=Resources.Load("DynamicMaterial/LiuGuang/LiuGuang") as Material;
			}
			else if(renderer.sharedMaterial.Equals(TransNormalFloor))
			{
				renderer.sharedMaterial=Resources.Load("DynamicMaterial/LiuGuang/LiuGuang_Trans") as Material;
			}
			else if(renderer.sharedMaterial.Equals(HiddenFloor))
			{
				renderer.sharedMaterial=Resources.Load("DynamicMaterial/LiuGuang/HideLiuGuang") as Material;
			}
			else if(renderer.sharedMaterial.Equals(GreenBallNormal))
			{
				renderer.sharedMaterial=Resources.Load("DynamicMaterial/LiuGuang/GreenReflective") as Material;
			}
			else if(renderer.sharedMaterial.Equals(RedBallNormal))
			{
				renderer.sharedMaterial=Resources.Load("DynamicMaterial/LiuGuang/RedReflective") as Material;
			}
		}
	}
	
}
