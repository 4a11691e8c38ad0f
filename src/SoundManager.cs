/*
 * Keeps one sound manager alive across scene loads. The first instance to wake registers itself as
 * instance, restores the music and effect mute settings from PlayerPrefs, and starts the music.
 * Any later copy destroys its own object.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {

    public static SoundManager  instance;
    public static bool          OnBGM = true;
    public static bool          OnFX = true;

    public AudioSource          FX;
    public AudioSource          BGM;
    public AudioClip[]          fxSound;

    void Awake() {
        if (instance != null) {
            Destroy(gameObject);
            return;
        }
        instance = this;
        DontDestroyOnLoad(gameObject);

        // A missing key reads as 1, so music and effects both start on; each setter then saves its
        // value again at once.
        SetBGM(PlayerPrefs.GetInt("BGM", 1).Equals(1));
        SetFX(PlayerPrefs.GetInt("FX", 1).Equals(1));
        BGM.Play();
    }

    public void SetBGM(bool chk) {
        OnBGM = chk;
        PlayerPrefs.SetInt("BGM", chk ? 1 : 0);
        BGM.mute = !chk;
    }

    public void SetFX(bool chk) {
        OnFX = chk;
        PlayerPrefs.SetInt("FX", chk ? 1 : 0);
        FX.mute = !chk;
    }
}
