/*
 * Keeps three NGUI toggles in step with MainManager's language and sound settings. Language 0 is
 * Korean and 1 is English. The Korean and English handlers set the stored language and force the
 * other toggle to the opposite state, so one of the two is on. The sound handler sets both volumes
 * to full or silent.
 */
using UnityEngine;

public class ToggleManager : MonoBehaviour {

    public UIToggle EnglishToggle;
    public UIToggle KoreanToggle;
    public UIToggle SoundToggle;

    // Use this for initialization
    void Start() 
    {
        // Language 1 turns English on; any other value turns Korean on.
        if (MainManager.Instance.language == 1)
        {
            EnglishToggle.value = true;
            OnEnglishToggle();
        }
        else
        {
            KoreanToggle.value = true;
            OnKoreanToggle();
        }

        // Calls the handlers directly, so the stored settings take effect at start and not only
        // when the user taps.
        if (MainManager.Instance.sound == 0)
        {
            SoundToggle.value = false;
            OnSoundToggle();
        }
        else
        {
            SoundToggle.value = true;
            OnSoundToggle();
        }
    }

    public void OnSoundToggle()
    {
        float vol = 0f;
        if (SoundToggle.value)
        {
            vol = 1f;
            MainManager.Instance.setSound(1);
        }
        else
        {
            vol = 0f;
            MainManager.Instance.setSound(0);
        }
        // Sets both Unity's global listener volume and NGUI's UI sound volume.
        AudioListener.volume = vol;
        NGUITools.soundVolume = vol;
    }

    public void OnKoreanToggle()
    {
        if (KoreanToggle.value)
        {
            MainManager.Instance.setLanguage(0);
            if (EnglishToggle.value)
            {
                EnglishToggle.value = false;
            }
        }
        else
        {
            MainManager.Instance.setLanguage(1);
            if (!EnglishToggle.value)
            {
                EnglishToggle.value = true;
            }
        }

    }

    public void OnEnglishToggle()
    {

        if (EnglishToggle.value)
        {
            MainManager.Instance.setLanguage(1);
            if (KoreanToggle.value)
            {
                KoreanToggle.value = false;
            }
        }
        else
        {
            MainManager.Instance.setLanguage(0);
            if (!KoreanToggle.value)
            {
                KoreanToggle.value = true;
            }
        }

    }

    /// <summary>
    /// Maps the current toggle's on state to 0 and its off state to 1, and saves the game data at
    /// once.
    /// </summary>
    public void OnLanguageToggle()
    {
        if (UIToggle.current.value)
        {
            MainManager.Instance.setLanguage(0);
        }
        else
        {
            MainManager.Instance.setLanguage(1);
        }
        MainManager.Instance.SaveGameData();
        Debug.Log("'MainManager.Instance.language' set : " + MainManager.Instance.language);
    }
}
