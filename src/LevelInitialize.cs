/*
 * Builds the level scene in Start. It keeps only the "GameScenes" child named "Level" plus the
 * loaded level number, applies that level's gravity override, places the player and camera at the
 * initial respawn point and wires the reset manager. It may also spawn an item, then skins the
 * ball, shadow and sky. Gravity is saved first and restored on destroy. Restart repeats only the
 * placement.
 */
using UnityEngine;

public class LevelInitialize : MonoBehaviour {

	public static LevelInitialize instance;
	
	GameObject ResetManagerObject;
	GameObject InitialRespawnPoint;
	GameObject Player;
	GameObject LevelRoot;
	GameObject GameScenes;
	GameObject MainCamera;
	Transform BallTr;
	Transform sky;
	
	Vector3 CamPlayerVec;
	
	/// <summary>
	/// Saved before GravityDetect changes gravity and restored in OnDestroy, so a level's override
	/// does not carry into the next scene.
	/// </summary>
	Vector3 InitialGravityVec;
	
	/// <summary>
	/// Probability from 0 to 1 that GrowItem spawns the pickup.
	/// </summary>
	float ItemGrowChance;
	
	public GameObject Item;
	
	void Awake() {
		instance = this;
	}
	
	void OnDestroy() {
		Physics.gravity = InitialGravityVec;
		instance = null;
	}
	
	// Use this for initialization
	void Start () {
		
		ItemGrowChance = 0.15f;
		
		// Must run before GravityDetect replaces the value.
		InitialGravityVec = Physics.gravity;
		
		// Runs first because it sets LevelRoot, which GravityDetect reads. SetPositions in turn
		// sets Player, which the ball skin and shadow steps need.
		DestroyUnused();
		
		GravityDetect();
		
		SetPositions();
		
		SetResetManager();
		
		GrowItem();
		
		SetBallCloth();
		
		SetBallShadow();
		
		SetSkyMaterial();
		
		CamPlayerVec = new Vector3(0.0f, 0.75f , -2.5f);
		
		
	}
	
	void SetResetManager() {
		
		ResetManagerObject = GameObject.Find("ResetManager");
			
		ResetManager rm = ResetManagerObject.GetComponent<ResetManager>();
		
		// The reset manager receives the "ActiveObjects" root as the set it restores.
		rm.NeedResetObjects = GameObject.Find("ActiveObjects");
	}
	
	void GravityDetect() {
		// Gravity changes only when the level root has a GravityControl child.
		Transform gravity = LevelRoot.transform.FindChild("GravityControl");
		
		if(gravity != null) {
			Physics.gravity = gravity.gameObject.GetComponent<GravityControl>().NewGravity;
		}
	}
	
	void DestroyUnused() {
		GameScenes = GameObject.Find("GameScenes");
		
		string IncludeName = "Level" + GlobalData.NextLoadedLevel.ToString();
		
		Transform Include = GameScenes.transform.FindChild(IncludeName);
		
		// DestroyImmediate shifts later children down, so i steps back to recheck the same slot.
		// With Level1, Level2, Level3 and level 2 loaded, slot 0 is destroyed twice over two
		// passes, then Level2 is kept. If no child matches, all are removed and LevelRoot stays
		// null.
		for(int i = 0; i < GameScenes.transform.childCount; i ++) {
			if(GameScenes.transform.GetChild(i) != Include) {
				DestroyImmediate(GameScenes.transform.GetChild(i).gameObject);
				i--;
			}
			else {
				LevelRoot = GameScenes.transform.GetChild(i).gameObject;
			}
		}
		
	}
	
	void SetPositions() {
		
		//find main camera
		MainCamera = GameObject.FindGameObjectWithTag("MainCamera");
		
		//set player to a position
		InitialRespawnPoint = GameObject.Find("InitialRespawnPoint");
		Player = GameObject.FindGameObjectWithTag("Player");
		
		Player.transform.position = InitialRespawnPoint.transform.position;
		Player.transform.rotation = InitialRespawnPoint.transform.rotation;
		
		//set camera position and rotation
		MainCamera.transform.position = Player.transform.position + CamPlayerVec;
		MainCamera.transform.rotation = Player.transform.rotation;
		
		// The ball respawns at the initial point until something else changes RespawnPlace.
		Player.GetComponent<BallMove> ().RespawnPlace = InitialRespawnPoint.transform;
		
	}
	
	void GrowItem() {
		GameObject GrowObj = GameObject.Find("ItemGrowPos");
		
		Transform GrowPos = null;
		
		if( GrowObj != null )
			GrowPos = GrowObj.transform;
		
		if(GrowPos != null && GrowPos.childCount >= 1) {
		
			// With a chance of 0.15, rolls at or below it spawn one item.
			float chance = Random.Range(0.0f, 1.0f);
				
			if(chance <= ItemGrowChance) {
			
				Transform[] growPoints = new Transform[GrowPos.childCount];
			
				for(int i = 0; i < GrowPos.childCount; ++i) {
					growPoints[i] = GrowPos.GetChild(i);
				}
			
				// The integer Random.Range excludes its maximum, so every child index is possible.
				int PosIndex = Random.Range(0, GrowPos.childCount);
			
				Instantiate( Item, growPoints[PosIndex].position, growPoints[PosIndex].rotation );
			}
		}
	}
	
	void SetBallCloth() {
		BallTr = Player.transform.Find("RotateBall");
		
		GameObject tempBall = Resources.Load("DynamicModel/ball2") as GameObject;
		Mesh tempBallMesh = tempBall.GetComponent<MeshFilter>().mesh;
		
		GameObject tempBall_G = Resources.Load("DynamicModel/ballg") as GameObject;
		Mesh tempBallMesh_G = tempBall_G.GetComponent<MeshFilter>().mesh;
		
		int ClothIndex = PlayerData.GetBallCloth();
		
		// Cases 1–3 swap both mesh and material; case 3 uses the alternate mesh. Case 4 changes
		// only the material, chosen by device class. Other values keep the prefab look.
		switch (ClothIndex) {
		
			case 1: 
				BallTr.GetComponent<MeshFilter>().mesh = tempBallMesh;
				BallTr.renderer.sharedMaterial = (Resources.Load("DynamicMaterial/BlueBallNormal") as Material);
				break;
			case 2: 
				BallTr.GetComponent<MeshFilter>().mesh = tempBallMesh;
				BallTr.renderer.sharedMaterial = (Resources.Load("DynamicMaterial/YellowBallNormal") as Material);
				break;
			case 3: 
				BallTr.GetComponent<MeshFilter>().mesh = tempBallMesh_G;
				BallTr.renderer.sharedMaterial = (Resources.Load("DynamicMaterial/GoldBallNormal") as Material);
				break;
			case 4: 
				if( GlobalData.isGoodDevice )
					BallTr.renderer.sharedMaterial = (Resources.Load("DynamicMaterial/Reflection_IronMan") as Material);
				else
					BallTr.renderer.sharedMaterial = (Resources.Load("DynamicMaterial/Ball_IronMan") as Material);
			break;
			default: break;
		
		}
		
		// Skin 0 gets the reflective default material only on good devices.
		if( GlobalData.isGoodDevice && ClothIndex == 0)
			BallTr.renderer.sharedMaterial = (Resources.Load("DynamicMaterial/Reflection_Default") as Material);
	
	}
	
	void SetBallShadow() {
		
		// The shadow is parented to the player so it follows the ball.
		if( GlobalData.isGoodDevice ) {
			GameObject shadow = Instantiate(Resources.Load("DynamicPrefab/Shadow")) as GameObject;
			
			shadow.transform.parent = Player.transform;
			shadow.transform.position = Player.transform.position + new Vector3(0,0.26f,0f);
		}
		
	}
	
	void SetSkyMaterial() {
		sky = GameObject.Find("sky").transform;
		
		// Skies cycle every 18 levels in blocks of 6. Example: level 14 gives 13 % 18 = 13, and 13
		// / 6 = 2, so blue. Level 19 wraps back to red.
		int SkyIndex = GlobalData.NextLoadedLevel - 1;
		
		SkyIndex %= 18;
		SkyIndex /= 6;
		
		
		switch(SkyIndex) {
			case 0:
				sky.renderer.material = (Resources.Load("DynamicMaterial/Sky_Red") as Material);
				break;
			case 1:
				sky.renderer.material = (Resources.Load("DynamicMaterial/Sky_Purple") as Material);
				break;
			case 2:
				sky.renderer.material = (Resources.Load("DynamicMaterial/Sky_Blue") as Material);
				break;
			default: break;
			
		}
		
	}
	
	/// <summary>
	/// Uses the objects cached in Start to put the player and camera back at the initial point.
	/// </summary>
	public void Restart() {
		Player.transform.position = InitialRespawnPoint.transform.position;
		Player.transform.rotation = InitialRespawnPoint.transform.rotation;
		
		//set camera position and rotation
		MainCamera.transform.position = Player.transform.position + CamPlayerVec;
		MainCamera.transform.rotation = Player.transform.rotation;
		
		Player.GetComponent<BallMove> ().RespawnPlace = InitialRespawnPoint.transform;
	}
}
