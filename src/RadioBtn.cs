/*
 * Holds the menu's text labels and applies a language to them. Submit stores LanguageID as 0 for
 * English or 1 for Turkish, taken from whichever toggle is on, then rewrites every label from the
 * stored value. MainMenu.Awake writes most of these same labels when the scene loads, so a label
 * added here also needs a line there if it should show the saved language at load.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Linq;
using TMPro;

public class RadioBtn : MonoBehaviour
{
    /// <summary>
    /// Taken from the same GameObject in Start, so calling Submit before Start, or on an object
    /// without a ToggleGroup, fails at the ActiveToggles call.
    /// </summary>
    private ToggleGroup toggleGroup;
    public Toggle English;
    public Toggle Turkish;

    //English-Turkish texts of the menu
    public TMP_Text startText;
    public TMP_Text stagesText;
    public TMP_Text settingsText;
    public TMP_Text stagesTitleText;
    public TMP_Text stagesBackText;
    public TMP_Text optionsTitleText;
    public TMP_Text optionsLanguageText;
    public TMP_Text optionsVolumeText;
    public TMP_Text optionsSaveText;
    public TMP_Text optionsBackText;
    public TMP_Text optionsColor;
    public TMP_Text optionsRed;
    public TMP_Text optionsBlue;
    public TMP_Text optionsGreen;
    public TMP_Text dataReset;
    public TMP_Text dataText;
    public TMP_Text dataText2;
    public TMP_Text dataYes;
    public TMP_Text dataNo;


    private void Start()
    {
        toggleGroup = GetComponent<ToggleGroup>();
    }

    public void Submit()
    {
        // ActiveToggles yields the toggles that are on, and FirstOrDefault gives null when none is
        // on; the branch below reads the English and Turkish toggles directly instead.
        Toggle toggle = toggleGroup.ActiveToggles().FirstOrDefault();

        // English wins if both are on; if neither is, LanguageID keeps its saved value and the
        // labels are rewritten from that value.
        if (English.isOn)
        {
            PlayerPrefs.SetInt("LanguageID", 0);
        }
        else if(Turkish.isOn)
        {
            PlayerPrefs.SetInt("LanguageID", 1);
        }

        // The labels follow the stored value, not the toggles, so an unknown saved value leaves
        // every label unchanged.
        if (PlayerPrefs.GetInt("LanguageID") == 0)
        {
            startText.text = "Start";
            stagesText.text = "Stages";
            settingsText.text = "Options";
            stagesTitleText.text = "STAGES";
            stagesBackText.text = "Back";
            optionsTitleText.text = "OPTIONS";
            optionsLanguageText.text = "Languages";
            optionsVolumeText.text = "Volume";
            optionsSaveText.text = "Save";
            optionsBackText.text = "Back";
            optionsColor.text = "Colors";
            optionsRed.text = "Red";
            optionsBlue.text = "Blue";
            optionsGreen.text = "Green";
            dataReset.text = "DATA RESET";
            dataText.text = "Are you sure you want to delete all of your progress?";
            dataText2.text = "IT WON'T COME BACK";
            dataYes.text = "DELETE";
            dataNo.text = "NO";
        }
        else if (PlayerPrefs.GetInt("LanguageID") == 1)
        {
            startText.text = "Oyna";
            stagesText.text = "Sahneler";
            settingsText.text = "Ayarlar";
            stagesTitleText.text = "SAHNELER";
            stagesBackText.text = "Geri";
            optionsTitleText.text = "AYARLAR";
            optionsLanguageText.text = "Diller";
            optionsVolumeText.text = "Ses Seviyesi";
            optionsSaveText.text = "Kaydet";
            optionsBackText.text = "Geri";
            optionsColor.text = "Renkler";
            optionsRed.text = "Kırmızı";
            optionsBlue.text = "Mavi";
            optionsGreen.text = "Yeşil";
            dataReset.text = "VERİ SIFIRLAMA";
            dataText.text = "Tüm ilerlemeni silmek istediğine eminmisin?";
            dataText2.text = "BU İŞLEM GERİ ALINAMAZ";
            dataYes.text = "SİL";
            dataNo.text = "HAYIR";
        }
    }


    
}
