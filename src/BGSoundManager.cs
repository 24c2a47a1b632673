/*
 * Plays background music and an ambience layer on two sources, switching both between menu and
 * gameplay pairs, and applies the saved mute setting at startup. The static Instance holds the
 * last one awakened.
 */
using UnityEngine;

public class BGSoundManager : MonoBehaviour
{
    public static BGSoundManager Instance;

    public AudioClip _MenuBG;
    public AudioClip _MenuBGEffect;

    public AudioClip _PlayBG;
    public AudioClip _PlayBGEffect;

    public AudioSource _BGSource;
    public AudioSource _BGEffectSource;

    /// <summary>
    /// Starts true, so a first ChangeSound(true) changes nothing; only calls that flip the mode
    /// restart both sources.
    /// </summary>
    bool isMenuSound = true;

    void Awake()
    {
        Instance = this;
        CheckForSoundEnable();
    }

    public void ChangeSound(bool isMenu)
    {
        if (isMenu != isMenuSound)
        {
            isMenuSound = isMenu;
            if (isMenu)
            {
                _BGSource.Stop();
                _BGSource.clip = _MenuBG;
                _BGSource.Play();

                _BGEffectSource.Stop();
                _BGEffectSource.clip = _MenuBGEffect;
                _BGEffectSource.Play();
            }
            else
            {
                _BGSource.Stop();
                _BGSource.clip = _PlayBG;
                _BGSource.Play();

                _BGEffectSource.Stop();
                _BGEffectSource.clip = _PlayBGEffect;
                _BGEffectSource.Play();
            }
        }
    }

    void CheckForSoundEnable()
    {
        // GetInt returns 0 for a missing key, so sound stays on until the setting is saved as
        // non-zero; muting goes through AudioListener.volume and silences every source.
        if (PlayerPrefs.GetInt(StaticVariables._sSoundState) == 0)
        {
            AudioListener.volume = 1;
        }
        else
        {
            AudioListener.volume = 0;
        }
    }
}
