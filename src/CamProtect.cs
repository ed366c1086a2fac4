/*
 * On devices flagged good, casts a ray each frame from Target toward this camera. Every solid
 * rendered object it hits, except the Player, has its material swapped to AirWall.
 * LastColliderObjects holds the objects swapped on the previous frame with their original
 * materials. Objects still hit keep that saved original, and objects no longer hit get it
 * restored.
 */
using UnityEngine;
using System.Collections.Generic;
public class CamProtect : MonoBehaviour {

	private Transform Cam;


	public Transform Target;// the ball

	Material WantChangeMaterial;

	List<ObjectAndMaterial> LastColliderObjects;
	List<ObjectAndMaterial> ColliderObjects;

	Vector3 RayDir;
	void Start () {
		Cam=transform;
		WantChangeMaterial=(Material) Resources.Load("DynamicMaterial/AirWall");
		LastColliderObjects=new List<ObjectAndMaterial>();
		ColliderObjects=new List<ObjectAndMaterial>();
		LastColliderObjects.Clear();
		ColliderObjects.Clear();
	}
	
	// Update is called once per frame
	void Update () {
		if(GlobalData.isGoodDevice==false){
			return;
		}
		//change
		RayDir=(Cam.position-Target.position).normalized;
		// The ray runs 10 units from the ball, whatever the camera's distance.
		RaycastHit[] hits=Physics.RaycastAll(Target.position,RayDir,10);
		for(int i=0;i<hits.Length;i++){

			if(hits[i].collider.GetComponent<Renderer>()!=null&&hits[i].collider.tag!="Player"&&hits[i].collider.isTrigger==false){
				if(LastColliderObjects.Count==0){
					ColliderObjects.Add(new 
						ObjectAndMaterial(hits[i].collider.gameObject,hits[i].collider.renderer.sharedMaterial));
					hits[i].collider.renderer.sharedMaterial=WantChangeMaterial;
				}else{
					int j;
					for(j=0;j<LastColliderObjects.Count;j++){
					// An object already swapped reuses its saved material, so AirWall is never
					// stored as the original.
					if(object.Equals(hits[i].collider.gameObject,LastColliderObjects[j].GetObj())){
					ColliderObjects.Add(new 
						ObjectAndMaterial(hits[i].collider.gameObject,LastColliderObjects[j].GetMaterial()));
						break;
					}
					}if(j==LastColliderObjects.Count){
					ColliderObjects.Add(new 
					ObjectAndMaterial(hits[i].collider.gameObject,hits[i].collider.renderer.sharedMaterial));
					hits[i].collider.renderer.sharedMaterial=WantChangeMaterial;

					}

				}
			}
		}

		//update
		for(int i=0;i<LastColliderObjects.Count;i++){
			// Drops from the previous list every object still hit, leaving only the ones to
			// restore below.
			for(int j=0;j<ColliderObjects.Count;j++){
				if(object.Equals(LastColliderObjects[i].GetObj(),ColliderObjects[j].GetObj())){
					LastColliderObjects.RemoveAt(i);
					i--;
					break;
				}
			}
		}

		for(int i=0;i<LastColliderObjects.Count;i++){
					LastColliderObjects[i].GetObj().renderer.sharedMaterial=LastColliderObjects[i].GetMaterial();
		}
		LastColliderObjects.Clear();
		for(int i=0;i<ColliderObjects.Count;i++){
			LastColliderObjects.Add(ColliderObjects[i]);
		}
		ColliderObjects.Clear();

	}
}
