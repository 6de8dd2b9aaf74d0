// The host's part for this game, in place of the Unity editor's scenes and player: it registers the
// build list, builds each scene in code with only what the scripts reference or a player presses,
// and plays the game from typed commands.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Holds no fields: every object it builds lives in the engine's static lists, so Start, Command
/// and the scene builders all act on whichever scene SceneManager loaded last.
/// </summary>
public static class Game
{
    /// <summary>
    /// Reads commands until standard input ends and prints one reply for each. The optional first
    /// argument names the PlayerPrefs file; without it, saved values last only for this run.
    /// </summary>
    public static void Main(string[] args)
    {
        Start(args.Length > 0 ? args[0] : null);
        for (string line; (line = Console.ReadLine()) != null;) Console.WriteLine(Command(line));
    }

    // Registers the build list and loads the menu; prefsFile keeps PlayerPrefs between runs
    public static void Start(string prefsFile)
    {
        // Invariant culture makes Command's float.TryParse and the numbers in replies use a dot,
        // so "slide Volume 0.5" reads 0.5 on any machine.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        // The file is read before the menu is built, so anything read during the first load comes
        // from it.
        if (prefsFile != null) PlayerPrefs.UseFile(prefsFile);
        // A new list on each call lets Start run again, as the tests do, without doubling the
        // build list; index 0 is the menu.
        SceneManager.scenesInBuild = new List<(string name, Action build)> { ("Menu", BuildMenu) };
        // Indexes 1 to 6 build Level1 to Level6. Each lambda captures its own foreach variable, so
        // index 4 calls BuildLevel(4).
        foreach (int n in Enumerable.Range(1, 6)) SceneManager.scenesInBuild.Add(("Level" + n, () => BuildLevel(n)));
        // LoadScene only records the index. LoadPending then removes every object that isn't kept,
        // builds the menu and sends Awake, then Start.
        SceneManager.LoadScene(0);
        SceneManager.LoadPending();
    }

    /// <summary>
    /// A missing object or an unparsable number gives a message or a value of 0, never an error
    /// from this method itself.
    /// </summary>
    public static string Command(string line)
    {
        // Splitting into at most two parts keeps a name with spaces whole: "click DATA RESET"
        // gives rest "DATA RESET".
        string[] words = line.Trim().Split(' ', 2);
        string rest = words.Length > 1 ? words[1] : "";
        // slide and key take a name, then a value
        int cut = rest.LastIndexOf(' ');
        // For "slide Volume 0.5", rest is "Volume 0.5", cut is 6, name is "Volume" and value is
        // 0.5. With no space, cut is -1, so name is all of rest and rest itself is parsed as the
        // value.
        string name = cut < 0 ? rest : rest.Substring(0, cut);
        // A failed parse leaves value at 0: "wait" alone runs no frames, and "key Horizontal"
        // holds that axis at 0.
        float.TryParse(rest.Substring(cut + 1), out float value);
        switch (words[0])
        {
            case "click":
                // Find sees only objects shown in the hierarchy, so a button on a hidden panel
                // gets the same refusal as one whose interactable is false.
                Button button = GameObject.Find(rest)?.GetComponent<Button>();
                if (button == null || !button.interactable) return rest + " can't be pressed";
                button.onClick.Invoke();
                // Handlers can only ask for a scene load. Running it here, before the reply, lets
                // the next command see the new scene.
                SceneManager.LoadPending();
                return "pressed " + rest;
            case "toggle":
                Toggle toggle = GameObject.Find(rest)?.GetComponent<Toggle>();
                if (toggle == null) return "no toggle " + rest + " is shown";
                // This only switches a toggle on, which turns the rest of its group off; no event
                // follows.
                toggle.isOn = true;
                return rest + " on";
            case "slide":
                Slider slider = GameObject.Find(name)?.GetComponent<Slider>();
                if (slider == null) return "no slider " + name + " is shown";
                // The slider raises no event, so the value counts only when a script later reads
                // it.
                slider.value = value;
                return name + " at " + value;
            case "key":
                // The axis keeps this value across frames and scene loads until another key
                // command changes it.
                Input.axes[name] = value;
                return name + " held at " + value;
            case "wait":
                // Runs fixed 1/60 s frames, so "wait 0.5" runs 30 of them. While timeScale is 0,
                // deltaTime is 0, so scripts still run but nothing scaled by deltaTime advances.
                for (int frame = 0; frame < Math.Round(value * 60); frame++) Engine.Frame(1 / 60f);
                return "waited " + value + " s";
            case "touch":
                // The player is the first shown object tagged Player. The other object is found by
                // name, so "touch Finish" reaches the Finish object whatever tag its level gave
                // it.
                GameObject player = GameObject.FindWithTag("Player"), other = GameObject.Find(rest);
                if (player == null || other == null) return "no " + rest + " to touch";
                // Both sides get OnCollisionEnter, the player's scripts first. No LoadPending
                // follows, so a load asked for here waits for the next wait or click.
                Engine.Collide(player, other);
                return "touched " + rest;
            case "show":
                return Show();
        }
        return "commands: click NAME, toggle NAME, slide NAME VALUE, key AXIS VALUE, wait SECONDS, touch NAME, show";
    }

    // The active scene, then each shown object, below its parent, with what a player sees of it
    static string Show()
    {
        List<string> lines = new List<string> { $"scene {SceneManager.GetActiveScene().name}, timeScale {Time.timeScale}" };
        // A hidden panel and everything under it are left out; a null parent selects the roots.
        Show(lines, UnityEngine.Object.FindObjectsOfType<GameObject>(), null, "");
        return string.Join("\n", lines);
    }

    /// <summary>
    /// Depth first: each child of parent is written in creation order, then its own children below
    /// it. Every call scans the whole array, so the work grows with the square of the object count.
    /// </summary>
    static void Show(List<string> lines, GameObject[] shown, Transform parent, string indent)
    {
        foreach (GameObject child in shown.Where(g => g.transform.parent == parent))
        {
            List<string> seen = new List<string>();
            // Parts are joined in this fixed order. A labelled button shows as "Start: button",
            // with its Text child on the next line two spaces deeper.
            if (child.GetComponent<TMP_Text>() is TMP_Text text) seen.Add($"\"{text.text}\"");
            if (child.GetComponent<Button>() is Button button) seen.Add(button.interactable ? "button" : "button, can't be pressed");
            if (child.GetComponent<Toggle>() is Toggle toggle) seen.Add(toggle.isOn ? "on" : "off");
            if (child.GetComponent<Slider>() is Slider slider) seen.Add("at " + slider.value);
            if (child.GetComponent<CameraFollow>() != null) seen.Add("at " + child.transform.position);
            if (child.GetComponent<Renderer>() is Renderer rend) seen.Add($"at {child.transform.position}, material {rend.material?.name}");
            if (child.GetComponent<AudioSource>() is AudioSource music) seen.Add("volume " + music.volume);
            lines.Add(indent + child.name + (seen.Count > 0 ? ": " + string.Join(", ", seen) : ""));
            Show(lines, shown, child.transform, indent + "  ");
        }
    }

    /// <summary>
    /// The constructor adds the object to the live list at once, so it joins the scene being built.
    /// </summary>
    static GameObject Make(string name, GameObject parent, string tag = "Untagged")
    {
        GameObject made = new GameObject(name) { tag = tag };
        if (parent != null) made.transform.parent = parent.transform;
        return made;
    }

    /// <summary>
    /// The label is its own child named Text, and the returned text belongs to that child, not to
    /// the parent.
    /// </summary>
    static TMP_Text Label(GameObject parent, string words)
    {
        TMP_Text text = Make("Text", parent).AddComponent<TMP_Text>();
        text.text = words;
        return text;
    }

    /// <summary>
    /// Listeners run in the order given, so Save runs RadioBtn's Submit before audioscript's
    /// saveVolumeButton.
    /// </summary>
    static Button Press(string name, GameObject parent, params Action[] onClick)
    {
        Button button = Make(name, parent).AddComponent<Button>();
        foreach (Action call in onClick) button.onClick.AddListener(call);
        return button;
    }

    // A panel of buttons, hidden at load
    static GameObject Panel(string name, GameObject parent, params (string name, Action onClick)[] buttons)
    {
        GameObject panel = Make(name, parent);
        foreach ((string name, Action onClick) button in buttons) Press(button.name, panel, button.onClick);
        // The panel is hidden before LoadPending collects the shown objects, so neither it nor its
        // buttons get Awake or Start in this load.
        panel.SetActive(false);
        return panel;
    }

    /// <summary>
    /// One Canvas carries all three menu scripts, and their fields are handed the same panels and
    /// buttons, so they share those objects.
    /// </summary>
    static void BuildMenu()
    {
        GameObject canvas = Make("Canvas", null);
        MainMenu mainMenu = canvas.AddComponent<MainMenu>();
        StagesMenu stagesMenu = canvas.AddComponent<StagesMenu>();
        OptionsMenu optionsMenu = canvas.AddComponent<OptionsMenu>();
        GameObject menu1 = Make("Menu1", canvas), stages = Make("Stages panel", canvas), options = Make("Options panel", canvas);
        mainMenu.Menu1 = stagesMenu.Menu1 = optionsMenu.Menu1 = menu1;
        // Field names differ by script: MainMenu's Menu2 is the Options panel and its Menu3 the
        // Stages panel, while StagesMenu's Menu2 is the Stages panel.
        mainMenu.Menu2 = optionsMenu.Menu2 = options;
        mainMenu.Menu3 = stagesMenu.Menu2 = stages;
        GameObject radio = mainMenu.radio = Make("radio", options);
        ToggleGroup group = radio.AddComponent<ToggleGroup>();
        RadioBtn texts = radio.AddComponent<RadioBtn>();

        texts.startText = Label(Press("Start", menu1, mainMenu.PlayGame).gameObject, "Start");
        texts.stagesText = Label(Press("Stages", menu1, mainMenu.GoStages).gameObject, "Stages");
        texts.settingsText = Label(Press("Options", menu1, mainMenu.GoOptions).gameObject, "Options");

        texts.stagesTitleText = Label(stages, "STAGES");
        mainMenu.lv1 = stagesMenu.lv1 = Press("lv1", stages, stagesMenu.GoLevel1);
        mainMenu.lv2 = stagesMenu.lv2 = Press("lv2", stages, stagesMenu.GoLevel2);
        mainMenu.lv3 = stagesMenu.lv3 = Press("lv3", stages, stagesMenu.GoLevel3);
        mainMenu.lv4 = stagesMenu.lv4 = Press("lv4", stages, stagesMenu.GoLevel4);
        mainMenu.lv5 = stagesMenu.lv5 = Press("lv5", stages, stagesMenu.GoLevel5);
        mainMenu.lv6 = stagesMenu.lv6 = Press("lv6", stages, stagesMenu.GoLevel6);
        // As built, only lv1 can be pressed; any other lv button opens only if a script sets it
        // interactable after the load.
        mainMenu.lv2.interactable = mainMenu.lv3.interactable = mainMenu.lv4.interactable = mainMenu.lv5.interactable = mainMenu.lv6.interactable = false;
        Press("Continue", stages, stagesMenu.PlayGame);
        texts.stagesBackText = Label(Press("Back", stages, stagesMenu.GoBack).gameObject, "Back");

        texts.optionsTitleText = Label(options, "OPTIONS");
        texts.optionsLanguageText = Label(radio, "Languages");
        mainMenu.en = texts.English = Make("English", radio).AddComponent<Toggle>();
        mainMenu.tr = texts.Turkish = Make("Turkish", radio).AddComponent<Toggle>();
        // Setting group adds each toggle to the group's list. Neither starts on, and switching one
        // on later turns the other off.
        mainMenu.en.group = mainMenu.tr.group = group;
        texts.optionsVolumeText = Label(options, "Volume");
        Slider volume = Make("Volume", options).AddComponent<Slider>();
        texts.optionsColor = Label(options, "Colors");
        texts.optionsRed = Label(Press("Red", options, optionsMenu.setPlayerColorRed).gameObject, "Red");
        texts.optionsBlue = Label(Press("Blue", options, optionsMenu.setPlayerColorBlue).gameObject, "Blue");
        texts.optionsGreen = Label(Press("Green", options, optionsMenu.setPlayerColorGreen).gameObject, "Green");
        texts.dataReset = Label(Press("DATA RESET", options, optionsMenu.dataMenu).gameObject, "DATA RESET");
        texts.optionsBackText = Label(Press("Back", options, optionsMenu.GoBack).gameObject, "Back");
        GameObject confirm = optionsMenu.dataYesNo = Make("Confirm panel", options);
        texts.dataText = Label(confirm, "Are you sure you want to delete all of your progress?");
        texts.dataText2 = Label(confirm, "IT WON'T COME BACK");
        texts.dataYes = Label(Press("DELETE", confirm, optionsMenu.dataMenuYes).gameObject, "DELETE");
        texts.dataNo = Label(Press("NO", confirm, optionsMenu.dataMenuNo).gameObject, "NO");
        confirm.SetActive(false);

        GameObject music = Make("Music", null, "music");
        audioscript audio = music.AddComponent<audioscript>();
        // The AudioSource is shared by mainMenu and audioscript. The next line needs a private
        // field named exactly volumeSlider; otherwise GetField returns null and the build throws.
        mainMenu.BGM = audio.BGM = music.AddComponent<AudioSource>();
        // A scene sets the private serialized field too
        typeof(audioscript).GetField("volumeSlider", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(audio, volume);
        texts.optionsSaveText = Label(Press("Save", options, texts.Submit, audio.saveVolumeButton).gameObject, "Save");
    }

    /// <summary>
    /// The six levels share one layout. n changes only the Finish tag and gives levels 3 to 6 a
    /// 60-second countdown.
    /// </summary>
    static void BuildLevel(int n)
    {
        GameObject player = Make("Player", null, "Player");
        player.transform.position = new Vector3(-9, 1, -3);
        player.AddComponent<Renderer>();
        player.AddComponent<CubeController>().speed = 5;
        Level1Script level = player.AddComponent<Level1Script>();
        player.AddComponent<onColliderReset>();
        level.cube = player;
        // The order is Red, Blue, Green, and a material's name is what show prints.
        level.myMaterial = new[] { new Material("Red"), new Material("Blue"), new Material("Green") };
        if (n >= 3) level.timeRemaining = 60;

        GameObject camera = Make("Main Camera", null, "MainCamera");
        camera.transform.position = new Vector3(-9, 11, -13);
        // The camera starts at the player's position plus the offset: (-9, 1, -3) + (0, 10, -10) =
        // (-9, 11, -13).
        camera.AddComponent<CameraFollow>().offset = new Vector3(0, 10, -10);
        Make("Wall", null, "Wall");
        // The name stays Finish, so "touch Finish" works on every level; the tag is Finish on
        // level 1 and Finish2 to Finish6 after that.
        Make("Finish", null, n == 1 ? "Finish" : "Finish" + n);

        GameObject canvas = Make("Canvas", null);
        level.menuBTN = Press("Pause", canvas, level.showMenu);
        // The text starts null until a script writes it.
        level.timer = Make("Timer", canvas).AddComponent<TMP_Text>();
        // Several panels hold buttons named Retry and Menu. A click presses the first shown one,
        // so it belongs to whichever panel is shown.
        level.panel = Panel("panel", canvas, ("Resume", level.backToGame), ("Retry", level.retryLevel), ("Menu", level.returnMenu));
        level.panel2 = Panel("panel2", canvas, ("Next", level.nextLevel), ("Retry", level.retryLevel), ("Menu", level.returnMenu));
        level.panel3 = Panel("panel3", canvas, ("Menu", level.returnMenu));
        level.panelTimer = Panel("panelTimer", canvas, ("Start", level.startTimer));
        level.timeOut = Panel("timeOut", canvas, ("Retry", level.retryLevel), ("Menu", level.returnMenu));
    }
}
