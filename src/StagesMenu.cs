/*
 * Stage-select panel handlers. PlayGame resumes at the scene after the highest completed level,
 * and GoBack returns to Menu1. Each GoLevel method loads build index 1 to 6 and resets timeScale,
 * since a level may have left time frozen.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class StagesMenu : MonoBehaviour
{
    public GameObject Menu1;
    public GameObject Menu2;
    public Button lv1;
    public Button lv2;
    public Button lv3;
    public Button lv4;
    public Button lv5;
    public Button lv6;



    //-- MOVE TO BETWEEN SCENES --

    public void PlayGame()
    {
        int indexlv = 0;
        int lv6 = PlayerPrefs.GetInt("lv6gecildimi");
        int lv5 = PlayerPrefs.GetInt("lv5gecildimi");
        int lv4 = PlayerPrefs.GetInt("lv4gecildimi");
        int lv3 = PlayerPrefs.GetInt("lv3gecildimi");
        int lv2 = PlayerPrefs.GetInt("lv2gecildimi");
        int lv1 = PlayerPrefs.GetInt("lv1gecildimi");
       

        // The checks run from the last level down, so the highest completed level decides.
        // Example: flags set for levels 1 to 3 give scene 4, and level 6 set wraps back to scene
        // 1. Unsaved flags read as 0, so a fresh save also loads scene 1.
        if (lv6 == 1)
        {
            indexlv = 1;
            
        }

        else if (lv5 == 1)
        {
            indexlv = 6;
        }

        else if (lv4 == 1)
        {
            indexlv = 5;
        }

        else if (lv3 == 1)
        {
            indexlv = 4;
        }

        else if (lv2 == 1)
        {
            indexlv = 3;
        }

        else if (lv1 == 1)
        {
            indexlv = 2;
        }
        else if (lv1 == 0)
        {
            indexlv = 1;
        }

        SceneManager.LoadScene(indexlv);
        
        Time.timeScale = 1f;
    }

    // back to main menu
    public void GoBack()
    {
        Menu1.SetActive(true);
        Menu2.SetActive(false);
    }

    // level selection
    public void GoLevel1()
    {
        SceneManager.LoadScene(1); //load level 1
        Time.timeScale = 1f;
    }
    public void GoLevel2()
    {
        SceneManager.LoadScene(2);
        Time.timeScale = 1f;
    }
    public void GoLevel3()
    {
        SceneManager.LoadScene(3);
        Time.timeScale = 1f;
    }
    public void GoLevel4()
    {
        SceneManager.LoadScene(4);
        Time.timeScale = 1f;
    }
    public void GoLevel5()
    {
        SceneManager.LoadScene(5);
        Time.timeScale = 1f;
    }
    public void GoLevel6()
    {
        SceneManager.LoadScene(6);
        Time.timeScale = 1f;
    }
}
