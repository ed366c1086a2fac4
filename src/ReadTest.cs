/*
 * The static rt handle lets other code write a string into this object's UILabel through Show; it
 * is cleared on destroy.
 */
using UnityEngine;

public class ReadTest : MonoBehaviour {
    public static ReadTest rt;
	// Use this for initialization
    void Awake()
    {
        rt = this;
    }
    void OnDestroy()
    {
        rt = null;
    }
    public void Show(string s)
    {
        GetComponent<UILabel>().text = s;
    }
    
}
