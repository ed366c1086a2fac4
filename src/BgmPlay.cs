/*
 * The static handle bp lets other code start the background music source; it is set in Awake and
 * cleared on destroy.
 */
using UnityEngine;

public class BgmPlay : MonoBehaviour {

    public static BgmPlay bp;
    public AudioSource Sound;
        void Awake()
        {
            bp = this;   
            
        }

    void OnDestroy()
    {
        bp = null;
    }

	public void PlayBgm()
        {
            Sound.Play();
       
        }
}
