// The start: does the engine's part for the scripts of src/. It builds their prefabs and scenes as the scene
// files and the Inspector would, then plays the commands typed on standard input.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;

public static class Game
{
    public static AudioMixer mixer;
    static GameObject fireball, coin;

    static void Main()
    {
        Boot();
        string line;
        // The loop ends at the end of input or once Application.Quit has set the flag; the flag is
        // checked before reading, so no line is read after a quit.
        while (!Application.quitting && (line = Console.ReadLine()) != null)
        {
            Command(line);
            // Each command is followed by one status line; reading exposed["volume"] works only
            // because Boot adds that key.
            Console.WriteLine($"scene {SceneManager.GetActiveScene().buildIndex}, timeScale {Time.timeScale}, volume {mixer.exposed["volume"]}: "
                + string.Join(", ", Engine.objects.Where(o => o.activeSelf).Select(o => o.name + " " + o.transform.position)));
        }
    }

    public static void Boot()
    {
        // The prefabs never go into Engine.objects, so Frame neither updates them nor gives them
        // to physics, and scene loads leave them alone; Instantiate copies them into the scene.
        fireball = Prefab("Fireball", 3, 6);
        fireball.AddComponent<DamageOnCollision>().fireballSound = new AudioClip { name = "fireball" };
        coin = Prefab("Coin", 2, 4);
        coin.AddComponent<CoinOnCollision>().coinSound = new AudioClip { name = "coin" };
        mixer = new AudioMixer();
        mixer.exposed["volume"] = 0;
        // Index 0 is the main menu and index 1 the game; LoadScene(0) calls MainMenu at once,
        // which fills Engine.objects.
        SceneManager.scenesInBuild = new Action[] { MainMenu, GameScene };
        SceneManager.LoadScene(0);
    }

    // A prefab asset, in no scene, on the spawn line right of the view.
    static GameObject Prefab(string name, float minSpeed, float maxSpeed)
    {
        var prefab = new GameObject(name);
        // x = 12 is where the prefab is placed, and Instantiate copies that position to every
        // clone.
        prefab.transform.position = new Vector3(12, 0, 0);
        prefab.AddComponent<Collider>();
        var fly = prefab.AddComponent<FlyLeft>();
        fly.minSpeed = minSpeed;
        fly.maxSpeed = maxSpeed;
        return prefab;
    }

    /// <summary>
    /// AddComponent has already run Awake even on an inactive object, but Start and Update wait
    /// until Frame finds it active.
    /// </summary>
    static GameObject Add(string name, bool active = true)
    {
        var obj = new GameObject(name);
        obj.SetActive(active);
        Engine.objects.Add(obj);
        return obj;
    }

    static void MainMenu()
    {
        Add("MainMenu").AddComponent<MainMenuController>();
        var music = Add("Music");
        music.AddComponent<AudioSource>();
        music.AddComponent<DontDestroy>();
    }

    static void GameScene()
    {
        var player = Add("Player");
        player.tag = "Player";
        player.AddComponent<Rigidbody>().mass = 0.25f;
        player.AddComponent<Collider>();
        player.AddComponent<AudioSource>();
        player.AddComponent<BoxBehavior>().bounceSound = new AudioClip { name = "bounce" };
        // The prefab fields are set after AddComponent, so the controller's Awake runs before they
        // exist; only its Start, on the first frame, sees them.
        var controller = Add("GameController").AddComponent<GameController>();
        controller.fireballPrefab = fireball;
        controller.goodStuffPrefab = coin;
        var menu = Add("PauseMenu").AddComponent<PauseMenuController>();
        // Both panels start inactive, so Shown finds no SettingsMenuController until a panel is
        // shown.
        menu.pauseMenuUI = Add("PausePanel", false);
        menu.settingsMenuUI = Add("SettingsPanel", false);
        menu.settingsMenuUI.AddComponent<SettingsMenuController>().audioMixer = mixer;
    }

    // A script on an active object, whose buttons can be clicked.
    static T Shown<T>() where T : Component =>
        Engine.objects.Where(o => o.activeSelf).Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);

    public static void Command(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // With one word, ElementAtOrDefault gives null, TryParse fails and number is false, so
        // "wait" alone falls to the help text.
        bool number = float.TryParse(words.ElementAtOrDefault(1), NumberStyles.Float, CultureInfo.InvariantCulture, out float n);
        var main = Shown<MainMenuController>();
        var pause = Shown<PauseMenuController>();
        var settings = Shown<SettingsMenuController>();
        switch (words.FirstOrDefault())
        {
            // The key counts as pressed for this one frame only, because Frame clears Input.down
            // at its end.
            case "space": Engine.Frame(KeyCode.Space); break;
            case "escape": Engine.Frame(KeyCode.Escape); break;
            // The number of frames is the seconds divided by the 0.02 step and rounded: "wait 0.1"
            // runs 5 frames and "wait 1.3" runs 65. "wait 0.01" gives 0.5, which Math.Round rounds
            // to even, so no frame runs.
            case "wait" when number: for (int i = 0; i < Math.Round(n / Time.fixedDeltaTime); i++) Engine.Frame(); break;
            case "play" when main != null: main.PlayGame(); break;
            // When both menus are shown, the main menu's quit is chosen first; a word whose guard
            // fails drops to the help text.
            case "quit" when main != null: main.QuitGame(); break;
            case "quit" when pause != null: pause.Quit(); break;
            case "resume" when pause != null: pause.Resume(); break;
            case "settings" when pause != null: pause.OpenSettings(); break;
            case "volume" when number && settings != null: settings.SetVolume(n); break;
            default: Console.WriteLine("commands: space, escape, wait SECONDS, play, quit, resume, settings, volume DECIBELS"); break;
        }
    }
}
