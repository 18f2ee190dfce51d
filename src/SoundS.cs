using UnityEngine;

public class SoundS : MonoBehaviour
{
    public static SoundS Instance;

    /// <summary>
    /// Effect clips named by the scripts. The others are passed as numbers: 1 right, 3 and 6
    /// wrong, 4 level up, 5 dialog button, 8 menu opens.
    /// </summary>
    public enum SFXType
    {
        _ClickBtn = 0,
        _Highest = 2,
        _Erong = 7
    }

    public enum BgmType
    {
        _Music
    }

    [SerializeField] AudioSource sfxSource;
    [SerializeField] AudioSource bgmSource;
    [Space]
    [SerializeField] AudioClip[] sfxClips;
    [SerializeField] AudioClip[] bgmClips;

    private void Awake()
    {
        // Only the first instance survives scene loads, as with GlobalVarS.
        if (Instance == null)
            Instance = this;
        else
            Destroy(gameObject);
        DontDestroyOnLoad(this);
    }

    public void PlaySfx(int id)
    {
        sfxSource.PlayOneShot(sfxClips[id]);
    }

    public void PlayBgm(int id)
    {
        bgmSource.clip = bgmClips[id];
        bgmSource.loop = true;
        bgmSource.Play();
    }
}
