using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class HelpMenuController : MonoBehaviour
{
    public Slider MusicSlider;
    public Slider EffectSlider;

    private void Awake()
    {
        // The defaults of 1 and 0.8 apply until a value has been saved.
        MusicSlider.value = PlayerPrefs.GetFloat("Music", 1);
        EffectSlider.value = PlayerPrefs.GetFloat("Effect", 0.8f);
    }

    public void ShowMainMenu()
    {
        SceneManager.LoadScene(0);
    }

    public void ShowNextPage()
    {
        
    }

    public void SaveMusicVolume(float MusicVolume)
    {
        PlayerPrefs.SetFloat("Music", MusicVolume);
    }

    public void SaveEffectVolume(float EffectVolume)
    {
        PlayerPrefs.SetFloat("Effect", EffectVolume);
    }

    public void ShowPreviousPage()
    {
        
    }
}
