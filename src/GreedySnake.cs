/*
 * Moves the object continuously at ratio units per second in its local axes, steering with W, S, A
 * and D as in a snake game.
 */
using UnityEngine;

public class GreedySnake : MonoBehaviour {    

    //0为上 1为下 2为左 3为右
    private int Direction;

    private float ratio = 3;
	
	void Start () 
    {
        // The writes run in order, so the object starts heading right (3).
        Direction = 0;

        Direction = 1;

		Direction = 2;

        Direction = 3;



        
	}
	
	// Update is called once per frame
    void Update()
    {

        //改变方向
        if (Input.GetKeyDown(KeyCode.W))
        {
            // If several keys go down in the same frame, the else-if chain keeps only the first in
            // W, S, A, D order.
            Direction = 0;
        }
        else if (Input.GetKeyDown(KeyCode.S))
        {
            Direction = 1;
        }
        else if (Input.GetKeyDown(KeyCode.A))
        {
            Direction = 2;
        }
        else if (Input.GetKeyDown(KeyCode.D))
        {
            Direction = 3;
        }
        
        
        
        // At ratio 3 and 60 frames per second, the object moves 0.05 units per frame.
        switch(Direction)
        {
            case 0:
               transform.Translate(ratio * Vector3.forward*Time.deltaTime);
               break;
            case 1:
               transform.Translate(ratio * Vector3.back*Time.deltaTime);
                break;
           case 2:
               transform.Translate(ratio * Vector3.left*Time.deltaTime);
                break;
           case 3:
                transform.Translate(ratio * Vector3.right*Time.deltaTime);
                break;
            default:
                break;
        }
        
    }
}
