/*
 * Keeps one background music object across scene loads and sets its volume from the saved
 * volumeValue, which the options Save button writes from the slider.
 */
using UnityEngine;
using UnityEngine.UI;

public class audioscript : MonoBehaviour
{
    [SerializeField]
    private Slider volumeSlider;
    public AudioSource BGM;
    void Awake()
    {

        if (GameObject.FindGameObjectsWithTag("music").Length > 1)
        {

            Destroy(gameObject);
            BGM.volume = 0;
        }
        DontDestroyOnLoad(gameObject);
        loadValues();
    }

    public void saveVolumeButton()
    {
        float volumeValue = volumeSlider.value;
        PlayerPrefs.SetFloat("volumeValue", volumeValue);
        loadValues();
    }
    void loadValues()
    {
        // An unsaved volume reads as 0, so the music stays silent until a value is saved.
        float volumeValue = PlayerPrefs.GetFloat("volumeValue");
        BGM.volume = volumeValue;
    }
}
