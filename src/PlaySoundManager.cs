using UnityEngine;

/// <summary>
/// Background music and sound effects, loaded from Resources/Music/. Made on first use on its own
/// DontDestroyOnLoad object, with the saved music switch and volume applied.
/// </summary>
public class PlaySoundManager : MonoBehaviour
{
    private static PlaySoundManager instance;
    private AudioSource musicSource;
    private AudioSource audioSource;

    public static PlaySoundManager Instance
    {
        get
        {
            if (instance == null)
            {
                GameObject go = new GameObject("PlaySoundManager");
                DontDestroyOnLoad(go);
                instance = go.AddComponent<PlaySoundManager>();
            }
            return instance;
        }
    }

    private void Awake()
    {
        musicSource = gameObject.AddComponent<AudioSource>();
        musicSource.loop = true;
        audioSource = gameObject.AddComponent<AudioSource>();
        SetMusic(PlayerPrefsTools.GetBool(GameKeys.Option_Music_, true));
        musicSource.volume = audioSource.volume = PlayerPrefsTools.GetFloat(GameKeys.Option_Volume, 1);
    }

    public static void PlayButtonSound()
    {
        Instance.PlayAudio("click");
    }

    public void PlayAudio(string clip)
    {
        audioSource.PlayOneShot(ResourceManager.Load<AudioClip>(GameConfigs.ResourcesPath_Music + clip));
    }

    public void PlayMusic(string clip)
    {
        musicSource.clip = ResourceManager.Load<AudioClip>(GameConfigs.ResourcesPath_Music + clip);
        musicSource.Play();
    }

    /// <summary>
    /// Turns the background music on or off; SettingView saves the switch.
    /// </summary>
    public void SetMusic(bool on)
    {
        musicSource.mute = !on;
    }

    /// <summary>
    /// Sets the volume of music and effects and saves it.
    /// </summary>
    public void SetVolume(float volume)
    {
        musicSource.volume = audioSource.volume = volume;
        PlayerPrefsTools.SetData(GameKeys.Option_Volume, volume);
    }
}
