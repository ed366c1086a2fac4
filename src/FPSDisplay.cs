/*
 * Counts frames between samples and shows frames per second on the UILabel of the same object,
 * recomputed once at least m_UpdateShowDeltaTime real seconds have passed.
 */
using UnityEngine;

public class FPSDisplay : MonoBehaviour {

    UILabel FPSLabel;

    float m_LastUpdateShowTime = 0f; //上一次更新帧率的时间;  
    float m_UpdateShowDeltaTime = 0.01f;//更新帧率的时间间隔;  

    int m_FrameUpdate = 0;//帧数;  
    float m_FPS = 0;

    // Use this for initialization
    void Start () 
    {
        FPSLabel = transform.GetComponent<UILabel>();
        m_LastUpdateShowTime = Time.realtimeSinceStartup;
	}
	
	// Update is called once per frame
	void Update () 
    {
        m_FrameUpdate++;

        if (Time.realtimeSinceStartup - m_LastUpdateShowTime >= m_UpdateShowDeltaTime)
        {
            // E.g. 3 frames over 0.05 s gives 60; real time ignores Time.timeScale.
            m_FPS = m_FrameUpdate / (Time.realtimeSinceStartup - m_LastUpdateShowTime);
            m_FrameUpdate = 0;
            m_LastUpdateShowTime = Time.realtimeSinceStartup;
        }
        FPSLabel.text = m_FPS.ToString();
	}
}
