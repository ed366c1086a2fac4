/*
 * Shows the first touch's movement on each frame it moves: its delta vector, length, speed, and
 * share of screen width and height. Each is written into the next slot of five parallel label
 * arrays, which cycle through indices 0 to 7.
 */
using UnityEngine;

public class FingerSlideDisplay : MonoBehaviour 
{
    public UILabel[] FingerVec;

    public UILabel[] FingerLength;

    public UILabel[] FingerSpeed;

    public UILabel[] WideSlideRatio;
    public UILabel[] HeightSlideRatio;

    int nowindex = 0;

    int HeightLength;
    int WideLength;

    Vector2 Slide;

	// Use this for initialization
	void Start () 
    {
        HeightLength = Screen.height;
        WideLength = Screen.width;
        Slide = Vector2.zero;
	}
	
	// Update is called once per frame
	void Update () 
    {
        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                Slide = Input.GetTouch(0).deltaPosition;
                FingerVec[nowindex].text = Slide.ToString();
                FingerLength[nowindex].text = Slide.magnitude.ToString();
                // Pixels per second from this frame's delta; a zero deltaTime gives Infinity or
                // NaN.
                FingerSpeed[nowindex].text = (Slide.magnitude / Input.GetTouch(0).deltaTime).ToString();
                WideSlideRatio[nowindex].text = (Slide.x / WideLength).ToString();
                HeightSlideRatio[nowindex].text = (Slide.y / HeightLength).ToString();
                nowindex++;
                // The index wraps after 7, so each label array needs at least eight entries.
                if (nowindex > 7)
                {
                    nowindex = 0;
                }
            }
        }
	}
}
