/*
 * Sets up the scene for whichever small game GlobalData.NextLoadedIndex names. Awake destroys
 * every other game's scene root and panel; for RollingSky it also deletes one of two runways at
 * random and places the ball to match. Start then skins the ball, adds a shadow, hooks the
 * background camera to the main camera and swaps in the game's gravity, which OnDestroy restores.
 */
using UnityEngine;

public class SmallGameInitialize : MonoBehaviour {

    
    GameObject GameScenes;
	public GameObject Panels;
	int InSceneIndex;
	public Vector3[] Gravitys;
	private Vector3 OriginalGravity;
	
	GameObject Player;
	Transform BallTr;
	
	public BackGroundCamera BGCamera;
	
	void Awake()
	{
		DestroyUnused();
		

	}

	// Use this for initialization
	void Start () 
	{
		// Must run before SetBallShadow, which uses the Player found here.
		SetBallCloth();
		SetBallShadow();
		BackGroundCameraSet();
		
		
		OriginalGravity = Physics.gravity;
		// Gravitys needs at least three entries, one per game; an index matching no case leaves
		// gravity and GameType unchanged.
		switch(InSceneIndex)
		{
			case (int)SmallGames.MarchForward:
				GlobalData.GameType = SmallGames.MarchForward;
				Physics.gravity = Gravitys[0];
				break;
			case (int)SmallGames.RollingSky:
				GlobalData.GameType = SmallGames.RollingSky;
				Physics.gravity = Gravitys[1];
				break;
			case (int)SmallGames.ShootTheBall:
				GlobalData.GameType = SmallGames.ShootTheBall;
				Physics.gravity = Gravitys[2];
				break;
		}
	}
	
	void DestroyUnused()
	{
		InSceneIndex = GlobalData.NextLoadedIndex;
		
		GameScenes = GameObject.Find("GameScenes");
		
		// GameScenes and Panels must list their children in the same order, one per game.
		Transform WhiteObj = GameScenes.transform.GetChild(InSceneIndex);

		//将无用物体删除
		for(int i = 0; i < GameScenes.transform.childCount; i++)
		{
			if( GameScenes.transform.GetChild(i) != WhiteObj)
			{
				// DestroyImmediate removes the child at once and shifts later ones down, so i--
				// re-checks the same slot: with three games and index 1, child 0 goes, the kept
				// child moves to slot 0 and is skipped, then the last one goes.
				DestroyImmediate(GameScenes.transform.GetChild(i).gameObject);
				DestroyImmediate(Panels.transform.GetChild(i).gameObject);
				i--;
			}
			
		}
		
		if (InSceneIndex == (int)SmallGames.RollingSky)
		{
		    // Gives 0 or 1, naming child RollingSky0 or RollingSky1.
		    int randomindex = Random.Range(0,2);
		    string deletedrunway = "RollingSky" + randomindex.ToString();
		    DestroyImmediate(WhiteObj.FindChild(deletedrunway).gameObject);
		    SetBallPos(randomindex);
		}
		

	}

	void SetBallPos(int deletedindex)
	{
	    GameObject Ball = GameObject.FindGameObjectWithTag("Player");
	    // The ball goes to one of two fixed spots, according to which runway was removed.
	    if (deletedindex == 0)
	    {
	        Ball.transform.position = new Vector3(-89.83281f, 3.097563f, -48.34435f);
	    }
	    else
	    {
	        Ball.transform.position = new Vector3(-98.22545f, 3.097563f, -48.34435f);
	    }
	    
	}

	//Tips:让背景跟着小球运动
	void BackGroundCameraSet()
	{

		BGCamera.TargetCam = Camera.mainCamera.transform;

		
	}
	

    //设置小球皮肤
	void SetBallCloth()
    {
	    Player = GameObject.FindGameObjectWithTag("Player");

		BallTr = Player.transform.Find("RotateBall");

	    GameObject ballModel = Resources.Load("DynamicModel/ball2") as GameObject;
		Mesh bbmesh = ballModel.GetComponent<MeshFilter>().mesh;
	    GameObject goldBallModel = Resources.Load("DynamicModel/ballg") as GameObject;
		Mesh gbmesh = goldBallModel.GetComponent<MeshFilter>().mesh;

		// Values 1 and 2 use the ball2 mesh with blue or yellow material, and 3 uses the gold
		// mesh; 4 changes only the material, picking the reflective one on good devices.
		int index = PlayerData.GetBallCloth();
        
		switch(index)
		{
            case 1:
                BallTr.GetComponent<MeshFilter>().mesh = bbmesh;
                BallTr.renderer.sharedMaterial = Resources.Load("DynamicMaterial/BlueBallNormal") as Material;
				break;
			case 2:
                BallTr.GetComponent<MeshFilter>().mesh = bbmesh;
			    BallTr.renderer.sharedMaterial = Resources.Load("DynamicMaterial/YellowBallNormal") as Material;
				break;
			case 3:
                BallTr.GetComponent<MeshFilter>().mesh = gbmesh;
			    BallTr.renderer.sharedMaterial = Resources.Load("DynamicMaterial/GoldBallNormal") as Material;
				break;
            case 4:
                if (GlobalData.isGoodDevice)
                {
                    BallTr.renderer.sharedMaterial = Resources.Load("DynamicMaterial/Reflection_IronMan") as Material;
                }
                else
                {
                    BallTr.renderer.sharedMaterial = Resources.Load("DynamicMaterial/Ball_IronMan") as Material;
                }
				
				
				break;
			default:
				break ;
			
		}
        
		
        // Cloth 0 keeps the prefab look, except on good devices, which get the reflective default
        // material.
        if(GlobalData.isGoodDevice && index == 0)
            {
            BallTr.renderer.sharedMaterial = Resources.Load("DynamicMaterial/Reflection_Default") as Material;
        }
    }
    
	
	 //设置小球阴影
    void SetBallShadow()
    {
		if(GlobalData.isGoodDevice)
		{
			// Only good devices get the shadow, parented to the player 0.26 units above its center
			// so that it follows the ball.
			GameObject shadow = Instantiate(Resources.Load("DynamicPrefab/Shadow")) as GameObject;
			shadow.transform.parent = Player.transform;
			shadow.transform.position = Player.transform.position + new Vector3(0,0.26f,0);
		}
    }
    
	void OnDestroy()
	{
		RevertGravity();
	}

	void RevertGravity()
	{
		Physics.gravity = OriginalGravity;
		
	}
}
