using UnityEngine;

/// <summary>
/// Like MultiPlayerCheck, the first instance survives scene loads; it plays each sound once on the
/// AudioSource it is given and the background music on its own.
/// </summary>
public class MusicPlayer : MonoBehaviour
{
    public static MusicPlayer Instance { get; set; }
    public AudioClip selectClip, laddingWinningClip, outClip, successClip;
    AudioSource music;

    void Awake()
    {
        if (Instance != null)
        {
            Destroy(gameObject);
        }
        else
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }
        music = GetComponent<AudioSource>();
    }

    public void SelectSound(AudioSource audio)
    {
        audio.PlayOneShot(selectClip);
    }

    public void LaddingWinningSound(AudioSource audio)
    {
        audio.PlayOneShot(laddingWinningClip);
    }

    public void OutSound(AudioSource audio)
    {
        audio.PlayOneShot(outClip);
    }

    public void SuccessSound(AudioSource audio)
    {
        audio.PlayOneShot(successClip);
    }

    public void PlayMusic()
    {
        music.Play();
    }

    public void StopMusic()
    {
        music.Stop();
    }
}
