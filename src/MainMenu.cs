/*
 * Drives the main menu. Awake writes the menu labels held by the RadioBtn component in the saved
 * language and sets the language toggles to match. It then creates any missing level flags and
 * LanguageID with the value 0. Start hides the options and stages panels so only Menu1 shows.
 * GoOptions and GoStages swap Menu1 for one of those panels, and GoStages also decides which stage
 * buttons can be pressed from the saved flags.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour
{
    public GameObject Menu1;
    public GameObject Menu2;
    public GameObject Menu3;
    public Button lv1;
    public Button lv2;
    public Button lv3;
    public Button lv4;
    public Button lv5;
    public Button lv6;
    public Toggle en;
    public Toggle tr;
    public GameObject radio;

    public AudioSource BGM;

    public void Awake()
    {
        // A missing LanguageID reads as 0, so a first launch takes the English branch even though
        // the default is only written further down; any value other than 0 or 1 leaves the labels
        // as they were authored.
        if (PlayerPrefs.GetInt("LanguageID") == 0) {
            //ENGLISH
            radio.GetComponent<RadioBtn>().startText.text = "Start";
            radio.GetComponent<RadioBtn>().stagesText.text = "Stages";
            radio.GetComponent<RadioBtn>().settingsText.text = "Options";
            radio.GetComponent<RadioBtn>().stagesTitleText.text = "STAGES";
            radio.GetComponent<RadioBtn>().stagesBackText.text = "Back";
            radio.GetComponent<RadioBtn>().optionsTitleText.text = "OPTIONS";
            radio.GetComponent<RadioBtn>().optionsLanguageText.text = "Languages";
            radio.GetComponent<RadioBtn>().optionsVolumeText.text = "Volume";
            radio.GetComponent<RadioBtn>().optionsSaveText.text = "Save";
            radio.GetComponent<RadioBtn>().optionsBackText.text = "Back";
            radio.GetComponent<RadioBtn>().dataReset.text = "DATA RESET";
            radio.GetComponent<RadioBtn>().dataText.text = "Are you sure you want to delete all of your progress?";
            radio.GetComponent<RadioBtn>().dataText2.text = "IT WON'T COME BACK";
            radio.GetComponent<RadioBtn>().dataYes.text = "DELETE";
            radio.GetComponent<RadioBtn>().dataNo.text = "NO";
            // The toggles match the loaded language, so RadioBtn.Submit saves the same choice
            // unless the player changes it.
            en.isOn = true;
            tr.isOn = false;
        } else if (PlayerPrefs.GetInt("LanguageID") == 1)
        {
            //TURKISH
            radio.GetComponent<RadioBtn>().startText.text = "Oyna";
            radio.GetComponent<RadioBtn>().stagesText.text = "Sahneler";
            radio.GetComponent<RadioBtn>().settingsText.text = "Ayarlar";
            radio.GetComponent<RadioBtn>().stagesTitleText.text = "SAHNELER";
            radio.GetComponent<RadioBtn>().stagesBackText.text = "Geri";
            radio.GetComponent<RadioBtn>().optionsTitleText.text = "AYARLAR";
            radio.GetComponent<RadioBtn>().optionsLanguageText.text = "Diller";
            radio.GetComponent<RadioBtn>().optionsVolumeText.text = "Ses Seviyesi";
            radio.GetComponent<RadioBtn>().optionsSaveText.text = "Kaydet";
            radio.GetComponent<RadioBtn>().optionsBackText.text = "Geri";
            radio.GetComponent<RadioBtn>().dataReset.text = "VERİ SIFIRLAMA";
            radio.GetComponent<RadioBtn>().dataText.text = "Tüm ilerlemeni silmek istediğine eminmisin?";
            radio.GetComponent<RadioBtn>().dataText2.text = "BU İŞLEM GERİ ALINAMAZ";
            radio.GetComponent<RadioBtn>().dataYes.text = "SİL";
            radio.GetComponent<RadioBtn>().dataNo.text = "HAYIR";
            en.isOn = false;
            tr.isOn = true;
        }
        

        // A flag is only created when absent, so existing progress is kept; after OptionsMenu's
        // data reset wipes PlayerPrefs, the next run of this Awake writes the flags again as 0.
        if (!PlayerPrefs.HasKey("lv1gecildimi"))
        {   
            PlayerPrefs.SetInt("lv1gecildimi", 0);
        }
        if (!PlayerPrefs.HasKey("lv2gecildimi"))
        {
            PlayerPrefs.SetInt("lv2gecildimi", 0);
        }
        if (!PlayerPrefs.HasKey("lv3gecildimi"))
        {
            PlayerPrefs.SetInt("lv3gecildimi", 0);
        }
        if (!PlayerPrefs.HasKey("lv4gecildimi"))
        {
            PlayerPrefs.SetInt("lv4gecildimi", 0);
        }
        if (!PlayerPrefs.HasKey("lv5gecildimi"))
        {
            PlayerPrefs.SetInt("lv5gecildimi", 0);
        }
        if (!PlayerPrefs.HasKey("lv6gecildimi"))
        {
            PlayerPrefs.SetInt("lv6gecildimi", 0);
        }
        if (!PlayerPrefs.HasKey("LanguageID"))
        {
            PlayerPrefs.SetInt("LanguageID", 0);
        }
    }

    //-- MOVE TO BETWEEN SCENES --

    public void Start()
    {
        // Both panels are hidden here whatever their state in the scene.
        Menu2.SetActive(false);
        Menu3.SetActive(false);
    }

    // scene move start
    public void PlayGame()
    {
        // Opens the scene after this one in build order, and resets timeScale because a level may
        // have left time frozen.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
        Time.timeScale = 1f;
    }

    // options move
    public void GoOptions()
    {
        Menu1.SetActive(false);
        Menu2.SetActive(true);
    }

    // stages move
    public void GoStages()
    {
        Menu1.SetActive(false);
        Menu3.SetActive(true);
        int lv1 = PlayerPrefs.GetInt("lv1gecildimi");
        int lv2 = PlayerPrefs.GetInt("lv2gecildimi");
        int lv3 = PlayerPrefs.GetInt("lv3gecildimi");
        int lv4 = PlayerPrefs.GetInt("lv4gecildimi");
        int lv5 = PlayerPrefs.GetInt("lv5gecildimi");

        // Completing level N unlocks button N+1; the others are locked again, as after a data
        // reset.
        if(lv1 == 1)
        {
            // Example: flags 1,1,0,0,0 make lv2 and lv3 pressable and lock lv4 to lv6; lv1 is
            // never changed here, so it keeps its state from the scene.
            this.lv2.interactable = true;
        }
        else this.lv2.interactable = false;
        if(lv2 == 1)
        {
            this.lv3.interactable = true;
        }
        else this.lv3.interactable = false;
        if(lv3 == 1)
        {
            this.lv4.interactable = true;
        }
        else this.lv4.interactable = false;
        if(lv4 == 1)
        {
            this.lv5.interactable = true;
        }
        else this.lv5.interactable = false;
        if (lv5 == 1)
        {
            this.lv6.interactable = true;
        }
        else this.lv6.interactable = false;
    }
}
