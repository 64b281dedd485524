using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class HelpMenuController : MonoBehaviour
{
    public Slider MusicSlider;
    public Slider EffectSlider;

    /// <summary>
    /// The help pages, one shown at a time; the first starts shown.
    /// </summary>
    public GameObject[] Pages;
    private int m_Page;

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
        // The pages do not turn past the last one.
        Pages[m_Page].SetActive(false);
        m_Page = System.Math.Min(m_Page + 1, Pages.Length - 1);
        Pages[m_Page].SetActive(true);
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
        Pages[m_Page].SetActive(false);
        m_Page = System.Math.Max(m_Page - 1, 0);
        Pages[m_Page].SetActive(true);
    }
}
