/*
 * Runs a level: it tints the player cube with the colour saved in PlayerPrefs, counts down a timer
 * on some scenes, and, when the player touches a finish object, saves that level's completion
 * flag, freezes time and shows a result panel. The public methods are button handlers for the
 * panels. Each one sets Time.timeScale and menuBTN.interactable together, so the pause button is
 * disabled while the game is frozen and enabled while it runs. The menus read the lv*gecildimi
 * flags written here.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;
using UnityEngine.UI;
using System;
public class Level1Script : MonoBehaviour
{

    public GameObject panel;
    public GameObject panel2;
    public GameObject panel3;
    public GameObject panelTimer;
    public GameObject timeOut;
    public Button menuBTN;
    public bool Level2Unlocked;
    public bool Level3Unlocked;
    public bool Level4Unlocked;
    public bool Level5Unlocked;
    public bool Level6Unlocked;
    public TMP_Text timer;
    public bool isTimerRunning;
    public float timeRemaining;
    public GameObject cube;
    Renderer rend;
    public Material[] myMaterial;
    public int x;
    private String bgmName;

    public void Start()
    {
        // put the colour chosen in options on the cube: 0 red, 1 blue, 2 green, as in myMaterial
        rend = cube.GetComponent<Renderer>();
        // An unsaved PlayerColor reads as 0, so the first material is used; a value outside the
        // array's bounds would throw here.
        x = PlayerPrefs.GetInt("PlayerColor");
        rend.material = myMaterial[x];
        // check if it's level3 to show starting panel
        int activeScene = SceneManager.GetActiveScene().buildIndex;
        if (activeScene == 3) panelTimer.SetActive(true);
        // Scenes 4 to 6 start the countdown at once, while scene 3 waits for startTimer from its
        // starting panel.
        if (activeScene == 4 || activeScene == 5 || activeScene == 6)
        {
            Time.timeScale = 1f;
            menuBTN.interactable = true;
            isTimerRunning = true;
        }
    }

    void Update()
    {
        //controls to set timer uptade
        if (isTimerRunning)
        {
            // timeRemaining comes from the Inspector; if it starts at 0 or below, the time-out
            // branch runs on the first running frame.
            if (timeRemaining > 0)
            {
                DisplayTime(timeRemaining);
                timeRemaining -= Time.deltaTime;
            }
            else
            {
                Debug.Log("Time has run out!");
                timeOut.SetActive(true);
                timeRemaining = 0;
                // Time stops on timeout and the pause button is disabled, so only the time-out
                // panel's buttons lead on.
                Time.timeScale = 0;
                menuBTN.interactable = false;
                // Clearing the flag makes the time-out branch run once instead of every frame.
                isTimerRunning = false;
            }
        }
    }

    void DisplayTime(float timeToDisplay)
    {
        // Example: 125.7 seconds gives 2 minutes and 5 seconds, shown as "Time: 02:05"; both parts
        // are floored, so fractions are dropped.
        float minutes = Mathf.FloorToInt(timeToDisplay / 60);
        float seconds = Mathf.FloorToInt(timeToDisplay % 60);
        timer.text = string.Format("Time: {0:00}:{1:00}", minutes, seconds);
    }


    private void OnCollisionEnter(Collision collisionFinish)
    {
        // if player's collider comes to a point that has come with finish tag it executes 
        if (collisionFinish.gameObject.tag == "Finish")
        {
            // Each finish tag sets only its own level's flag; MainMenu.GoStages unlocks the next
            // stage button from it and StagesMenu.PlayGame picks the resume scene from it.
            PlayerPrefs.SetInt("lv1gecildimi", 1);
            Debug.Log(PlayerPrefs.GetInt("lv1gecildimi"));
            if (panel.activeInHierarchy) panel.SetActive(false);
            menuBTN.interactable = false;
            panel2.SetActive(true);
            Time.timeScale = 0;
        }

        if (collisionFinish.gameObject.tag == "Finish2")
        {
            PlayerPrefs.SetInt("lv2gecildimi", 1);
            Debug.Log(PlayerPrefs.GetInt("lv2gecildimi"));
            if (panel.activeInHierarchy) panel.SetActive(false);
            menuBTN.interactable = false;
            panel2.SetActive(true);
            Time.timeScale = 0;
        }

        if (collisionFinish.gameObject.tag == "Finish3")
        {
            PlayerPrefs.SetInt("lv3gecildimi", 1);
            Debug.Log(PlayerPrefs.GetInt("lv3gecildimi"));
            if (panel.activeInHierarchy) panel.SetActive(false);
            menuBTN.interactable = false;
            panel2.SetActive(true);
            Time.timeScale = 0;
        }

        if (collisionFinish.gameObject.tag == "Finish4")
        {
            PlayerPrefs.SetInt("lv4gecildimi", 1);
            Debug.Log(PlayerPrefs.GetInt("lv4gecildimi"));
            if (panel.activeInHierarchy) panel.SetActive(false);
            menuBTN.interactable = false;
            panel2.SetActive(true);
            Time.timeScale = 0;
        }

        if (collisionFinish.gameObject.tag == "Finish5")
        {
            PlayerPrefs.SetInt("lv5gecildimi", 1);
            Debug.Log(PlayerPrefs.GetInt("lv5gecildimi"));
            if (panel.activeInHierarchy) panel.SetActive(false);
            menuBTN.interactable = false;
            panel2.SetActive(true);
            Time.timeScale = 0;
        }

        if (collisionFinish.gameObject.tag == "Finish6")
        {
            PlayerPrefs.SetInt("lv6gecildimi", 1);
            Debug.Log(PlayerPrefs.GetInt("lv6gecildimi"));
            if (panel.activeInHierarchy) panel.SetActive(false);
            menuBTN.interactable = false;
            // This last finish shows panel3, where every other finish shows panel2.
            panel3.SetActive(true);
            Time.timeScale = 0;
        }

    }

    public void startTimer()
    {
        // Handler for the scene 3 starting panel: it unfreezes time and starts the countdown that
        // Start left off.
        panelTimer.SetActive(false);
        Time.timeScale = 1f;
        menuBTN.interactable = true;
        isTimerRunning = true;
    }
    
    public void backToGame()
    {
        panel.SetActive(false);
        Time.timeScale = 1f;
        menuBTN.interactable = true;
    }
    
    public void nextLevel()
    {
        // LoadScene takes effect after this frame, so the lines below still run, and the global
        // timeScale carries into the new scene.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
        Time.timeScale = 1f;
        menuBTN.interactable = true;
    }

    public void retryLevel()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        Time.timeScale = 1f;
        menuBTN.interactable = true;
    }

    public void returnMenu()
    {
        // timeScale is left as it was; the load handlers in MainMenu and StagesMenu set it back to
        // 1.
        SceneManager.LoadScene(0);
        menuBTN.interactable = true; // to prevent a bug 
    }

    public void showMenu()
    {
        menuBTN.interactable = false;
        panel.SetActive(true);
        Time.timeScale = 0; //stops the game
    }
}
