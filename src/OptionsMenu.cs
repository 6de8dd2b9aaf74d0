/*
 * Handles the options panel: it returns to Menu1, shows and hides the data-reset confirmation, and
 * saves the player colour as 0, 1 or 2 for Level1Script to use as a material index.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class OptionsMenu : MonoBehaviour
{
    public GameObject Menu1;
    public GameObject Menu2;
    public GameObject dataYesNo;
    public int selection;
    public Renderer rend;
    public void Start()
    {
        // When this object starts, any earlier colour choice is overwritten with 0.
        PlayerPrefs.SetInt("PlayerColor", 0);
    }
    public void GoBack()
    {
        Menu1.SetActive(true);
        Menu2.SetActive(false);  

    }

    public void dataMenu()
    {
        dataYesNo.SetActive(true);
    }
    public void dataMenuNo()
    {
        dataYesNo.SetActive(false);
    }

    public void dataMenuYes()
    {
        // This clears every key, including LanguageID, PlayerColor and volumeValue, not only the
        // level flags.
        PlayerPrefs.DeleteAll();
        dataYesNo.SetActive(false);
    }
    public void setPlayerColorRed()
    {
        PlayerPrefs.SetInt("PlayerColor", 0);
    }
    public void setPlayerColorBlue()
    {
        PlayerPrefs.SetInt("PlayerColor", 1);
    }
    public void setPlayerColorGreen()
    {
        PlayerPrefs.SetInt("PlayerColor", 2);
    }
}
