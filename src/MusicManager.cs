/*
 * Keeps one audio manager that persists across scenes, and Awake destroys any duplicate. Init
 * restores the background-music volume and on/off flag, and the effect volume and flag, from
 * PlayerPrefs, writing defaults when a key is absent. It then loops bgClip on the required
 * AudioSource. The setters change the live state and write back to the same keys, so choices
 * survive restarts. Effects play through PlayClipAtPoint at efmVolume only while effects are
 * enabled.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class MusicManager : MonoBehaviour
{
    private AudioSource audio;

    public AudioClip bgClip;
    float bgVolume = 1;
    float efmVolume = 1;

    public bool isHasBGM = true;
    public bool isHasEFM = true;

    public static MusicManager Instance { get; private set; }

    void Awake()
    {
        if (Instance != null && Instance != this)
        {
            // Destroy takes effect at the end of the frame, so a duplicate still runs Init below
            // on its own AudioSource.
            Destroy(gameObject);
        }
        if (Instance == null)
        {
            Instance = this;
        }
        Init();
    }

    // Use this for initialization
    void Start()
    {
        // Asks the AdManager singleton to load a splash ad before the object is kept across scene
        // loads.
        MonoSingleton<AdManager>.Instance.LoadSplash("YOUR_SPLASH_AD_ID");

        if (Instance != null)
        {
            DontDestroyOnLoad(gameObject);
        }
    }

    void Init()
    {
        audio = GetComponent<AudioSource>();
        if (PlayerPrefs.HasKey("BGVulume"))
        {
            SetBGMVolume(PlayerPrefs.GetFloat("BGVulume"));
        }
        else
        {
            PlayerPrefs.SetFloat("BGVulume", bgVolume);
        }

        if (PlayerPrefs.HasKey("EFVulume"))
        {
            SetEFMVolume(PlayerPrefs.GetFloat("EFVulume"));
        }
        else
        {
            PlayerPrefs.SetFloat("EFVulume", efmVolume);
        }

        if (PlayerPrefs.HasKey("HasBGM"))
        {
            isHasBGM = PlayerPrefs.GetInt("HasBGM") == 1 ? true : false;
            // Going through SetHasBGM sets the source volume to 0 or bgVolume. This matters
            // because SetBGMVolume above ran with the default flag.
            SetHasBGM(isHasBGM);
        }
        else
        {
            PlayerPrefs.SetInt("HasBGM", isHasBGM ? 1 : 0);
        }

        if (PlayerPrefs.HasKey("HasEFM"))
        {
            // No volume change is needed here, since PlayEFM checks the flag on each call.
            isHasEFM = PlayerPrefs.GetInt("HasEFM") == 1 ? true : false;
        }
        else
        {
            PlayerPrefs.SetInt("HasEFM", isHasEFM ? 1 : 0);
        }
        audio.loop = true;
        if (bgClip != null)
        {
            PlayBGM();
        }
    }

    public void PlayBGM()
    {
        audio.clip = bgClip;
        audio.Play();
    }

    /// <summary>
    /// pos defaults to the world origin.
    /// </summary>
    public void PlayEFM(AudioClip ac, Vector3 pos = new Vector3())
    {
        if (isHasEFM)
        {
            AudioSource.PlayClipAtPoint(ac, pos, efmVolume);
        }
    }

    public void SetBGMVolume(float volume)
    {
        bgVolume = volume;
        // While BGM is muted the source stays silent; SetHasBGM applies bgVolume on unmute.
        audio.volume = isHasBGM ? volume : 0;
        PlayerPrefs.SetFloat("BGVulume", bgVolume);
    }

    public void SetEFMVolume(float volume)
    {
        efmVolume = volume;
        PlayerPrefs.SetFloat("EFVulume", efmVolume);
    }

    public void SetHasBGM(bool hasBGM)
    {
        isHasBGM = hasBGM;
        audio.volume = isHasBGM ? bgVolume : 0;
        PlayerPrefs.SetInt("HasBGM", isHasBGM ? 1 : 0);
    }

    public void SetHasEFM(bool hasEFM)
    {
        isHasEFM = hasEFM;
        PlayerPrefs.SetInt("HasEFM", isHasEFM ? 1 : 0);
    }

}
