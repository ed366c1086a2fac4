/*
 * A simple holder that pairs a game object with a material. The object can be replaced later, but
 * the material is set only in the constructor.
 */
using UnityEngine;

public class ObjectAndMaterial {

	private GameObject obj;
	private Material m;
	public ObjectAndMaterial(GameObject OBJ,Material M){
		obj = OBJ;
		m = M;
	}
	public GameObject GetObj(){
		return obj;
	}
	public void SetObj(GameObject OBJ){
		obj = OBJ;
	}
	public Material GetMaterial(){
		return m;
	}
}
