/*
 * While the game runs, steers the player ball toward the pointer while it is held in the lower 40
 * percent of the screen.
 */
using UnityEngine;
public class RollingSkyInput : MonoBehaviour {

    public Transform PlayerBall;
    private RollingSkyBall RSB;
    private Vector2 PlayerFingerMoved;
	// Use this for initialization
	void Start () {
        RSB = PlayerBall.GetComponent<RollingSkyBall>();
        
	}

    
    
    
	// Update is called once per frame
	void Update () {
        if (RollingSkyGameManager.instance.GameState == BaseGameManager.GameState_Running)
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                // On Android a touch must also be active, not just the mouse button.
                if (Input.GetMouseButton(0) && Input.touchCount > 0)
                {
                    
                    // On a 1000-pixel-high screen, a press at y 350 (0.35) steers, and one at y
                    // 500 is ignored.
                    if (Input.mousePosition.y / Screen.height < 0.4f)
                    {
                       
                        RSB.MoveToFingerPosition(Input.mousePosition);
                       
                       
                    }
                }
            }
            else if (Input.GetMouseButton(0))
            {

                if (Input.mousePosition.y / Screen.height < 0.4f)
                {

                    RSB.MoveToFingerPosition(Input.mousePosition);


                }
            }

         
                
        }
     
    }
}
