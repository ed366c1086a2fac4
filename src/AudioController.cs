/*
 * Keeps one AudioSource per AudioType value and plays, stops or adjusts it by casting the enum to
 * an array index. Playback is gated by PlayerData: slots flagged in isMusicList follow MusicOn,
 * and all others follow SoundOn. Other code reaches it through the static instance, which is set
 * in Awake and cleared in OnDestroy.
 */
using UnityEngine;

public class AudioController : MonoBehaviour
{
    public const int AudioCount = 8;
    public static AudioController instance;

    public AudioSource[] audioSources = new AudioSource[AudioCount];
    
    //true bgm sound
    public static bool[] isMusicList = new bool[AudioCount] { true, true, false, false, false, false, false ,false};

    void Awake()
    {
        instance = this;
    }
    void OnDestroy()
    {
        instance = null;
    }
    public void play(AudioType audioType)
    {
        int index = (int)audioType;
        // An enum value with no slot is ignored rather than throwing; IsAudioPlaying reports false
        // for it.
        if (index < 0 || index >= audioSources.Length)
        {
            return;
        }

        bool isAudioOn = true;
        AudioSource player = audioSources[index];
        bool isMusic = isMusicList[index];
        if (isAudioOn && player != null)
        {
            if (isMusic)
            {
               

                if (PlayerData.MusicOn)
                {
                    player.Play();
                   
                }
                
            }
            else
            {
                if (PlayerData.SoundOn)
                {
                    player.Play();
                   
                }
                
            }
        }
    }

    public void stop(AudioType audioType)
    {
        int index = (int)audioType;
        if (index < 0 || index >= audioSources.Length)
        {
            return;
        }

        AudioSource player = audioSources[index];
        if (player != null)
        {
            player.Stop();
            
        }
    }
    public void stopAll()
    {
        for (int i = 0; i < audioSources.Length; i++)
        {
            if (audioSources[i] != null)
            {
                audioSources[i].Stop();
            }
        }
    }
    
    
    public void ChangeVolume(AudioType type,float Targetvolume)
    {
        int index = (int)type;
        if (index < 0 || index >= audioSources.Length)
        {
            return;
        }

		audioSources[index].volume = Targetvolume;
        
    }

	public bool IsAudioPlaying(AudioType type)
	{
        int index = (int)type;
        if (index < 0 || index >= audioSources.Length)
        {
            return false;
        }

		return audioSources[index].isPlaying;
	}

}
