// The start: does the engine's part for the scripts in src/, on the stand-ins in stubs/. It builds each scene's
// objects and wires their fields as the inspector would, runs frames (Start, Update, bodies moved), turns typed
// commands into clicks and touches, and prints one line of what the screen shows.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using CompleteProject;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Game
{
    // The keypad code of each level, scenes 3 to 5.
    public static readonly int[][] codes = { new[] { 1, 2, 3, 4 }, new[] { 4, 0, 7, 1 }, new[] { 9, 5, 2, 8 } };
    /// <summary>
    /// Seconds of game time per frame. A body moves velocity × 0.02 × Time.timeScale each frame, so
    /// velocity 5 moves 0.1 units at scale 1 and nothing at scale 0.
    /// </summary>
    const float frameTime = 0.02f;

    readonly List<GameObject> objects = new List<GameObject>();
    readonly List<GameObject> shown = new List<GameObject>(); // what a player sees, named on the screen line while active
    readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();

    static void Main()
    {
        Game game = new Game();
        Console.WriteLine(game.Screen());
        for (string line; (line = Console.ReadLine()) != null;)
        {
            Console.WriteLine(game.Run(line));
        }
    }

    public Game()
    {
        // Both must be set before LoadScene(0): the list gives each index its name (0 MainMenu, 3
        // to 5 Level1 to Level3, 6 NoMoreLevels), and sceneLoaded builds the objects. Frame then
        // runs their Start.
        SceneManager.scenesInBuild = new[] { "MainMenu", "LevelSelect", "Screen2", "Level1", "Level2", "Level3", "NoMoreLevels" };
        SceneManager.sceneLoaded = Build;
        SceneManager.LoadScene(0);
        Frame();
    }

    GameObject Add(string name, bool active = true, bool seen = false)
    {
        GameObject gameObject = new GameObject(name);
        gameObject.SetActive(active);
        objects.Add(gameObject);
        if (seen)
        {
            shown.Add(gameObject);
        }
        return gameObject;
    }

    GameObject Hidden(string name)
    {
        return Add(name, false, true);
    }

    /// <summary>
    /// SceneManager calls this on every load. Every scene gets the coin, store, pause, password and
    /// level objects, and only Level1 to Level3 get the keypad, player and camera.
    /// </summary>
    void Build(Scene scene, LoadSceneMode mode)
    {
        // A single load replaces the scene. An additive one keeps the earlier objects, and Find
        // then prefers the newer ones.
        if (mode == LoadSceneMode.Single)
        {
            objects.Clear();
            shown.Clear();
        }
        CoinNumberForUi coinCounter = Add("coin counter").AddComponent<CoinNumberForUi>();
        coinCounter.coins = coinCounter.gameObject.AddComponent<Text>();
        CoinButtons coinButtons = Add("coin buttons").AddComponent<CoinButtons>();
        coinButtons.tip1 = Hidden("tip1");
        coinButtons.tip2 = Hidden("tip2");
        coinButtons.notEnoughCoinsText = Hidden("not enough coins");
        GameObject storeButtons = Add("store buttons");
        storeButtons.AddComponent<PurchaseFunctions>();
        storeButtons.AddComponent<Purchaser>();
        Hidden("pause panel").AddComponent<PauseMenu>();
        Hidden("password panel").AddComponent<Password>();
        Add("level buttons").AddComponent<LevelLoader>();
        if (scene.name == "MainMenu")
        {
            Add("data").AddComponent<DataLoadScript>();
        }
        if (scene.buildIndex < 3 || scene.buildIndex > 5)
        {
            return;
        }
        GameObject background = Add("background", true, true);
        GameObject keypadObject = Add("keypad", true, true);
        keypadObject.AddComponent<ButtonPress>();
        KeyPad keypad = keypadObject.AddComponent<KeyPad>();
        // Build indices 3 to 5 map to codes 0 to 2, so Level2 (index 4) gets 4 0 7 1.
        keypad.answer = codes[scene.buildIndex - 3];
        keypad.background = background;
        keypad.backgroundAfterSolution = Hidden("solved background");
        keypad.levelComplete = Hidden("level complete");
        keypad.wrong = Hidden("wrong");
        keypad.number1 = Add("number1").AddComponent<Text>();
        keypad.number2 = Add("number2").AddComponent<Text>();
        keypad.number3 = Add("number3").AddComponent<Text>();
        keypad.number4 = Add("number4").AddComponent<Text>();
        GameObject player = Add("player");
        player.AddComponent<Rigidbody2D>();
        // This Animator is also Movement's animator, and Run polls its isMoving flag to keep
        // walking.
        player.AddComponent<Movement>().animator = player.AddComponent<Animator>();
        Camera.main = Add("main camera").AddComponent<Camera>();
    }

    // One frame: Start once on each newly active behaviour, Update on each active one, then the bodies move.
    public void Frame()
    {
        // HashSet.Add is true only the first time, so Start runs once per behaviour. Only active
        // objects are scanned, so a behaviour on a hidden object gets Start in the first frame it
        // is active.
        foreach (MonoBehaviour behaviour in Behaviours().Where(started.Add))
        {
            Call(behaviour, "Start");
        }
        // This is a fresh list, so objects made or shown by Start also update this frame.
        // activeSelf is checked again because an earlier Update may have hidden an object.
        foreach (MonoBehaviour behaviour in Behaviours())
        {
            if (behaviour.gameObject.activeSelf)
            {
                Call(behaviour, "Update");
            }
        }
        foreach (Rigidbody2D body in objects.Where(o => o.activeSelf).SelectMany(o => o.GetComponents<Rigidbody2D>()))
        {
            Vector3 position = body.transform.position;
            float step = frameTime * Time.timeScale;
            body.transform.position = new Vector3(position.x + body.velocity.x * step, position.y + body.velocity.y * step, position.z);
        }
    }

    /// <summary>
    /// ToList takes a copy, so a Start or Update that loads a scene and clears objects does not
    /// break the loop walking it.
    /// </summary>
    List<MonoBehaviour> Behaviours()
    {
        return objects.Where(o => o.activeSelf).SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList();
    }

    static void Call(MonoBehaviour behaviour, string method)
    {
        // Private as well as public methods are found. The null check skips a behaviour that lacks
        // the method.
        behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(behaviour, null);
    }

    // The newest component of this type on the screen, or also on a hidden object.
    public T Find<T>(bool hiddenToo = false) where T : Component
    {
        // LastOrDefault gives the component on the last-created matching object, and GetComponent
        // gives the first of its kind there.
        return objects.Where(o => hiddenToo || o.activeSelf).Select(o => o.GetComponent<T>()).LastOrDefault(c => c != null);
    }

    // One click or touch, then one frame (and more while the player walks); answers with the screen line.
    public string Run(string line)
    {
        Action click = Click(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
        if (click == null)
        {
            return "unknown command: " + line;
        }
        // The sentinel is compared by reference, which tells a known command whose target isn't on
        // screen apart from an unknown one.
        if (click == missing)
        {
            return "no such button on this screen: " + line;
        }
        click();
        Frame();
        // A touch lasts one frame: the one set by the click is seen only by the Frame just above.
        Input.touches = new Touch[0];
        // Frames keep running while the newest active Animator says isMoving, up to 5000 frames
        // (100 seconds at 0.02). With no Animator, ?. gives null, which is not true, so no extra
        // frame runs.
        for (int frames = 0; frames < 5000 && Find<Animator>()?.GetBool("isMoving") == true; frames++)
        {
            Frame();
        }
        return Screen();
    }

    static readonly Action missing = () => { };

    /// <summary>
    /// The target is looked up now, when the command is parsed, and the click captures it.
    /// </summary>
    Action On<T>(Action<T> click, bool hiddenToo = false) where T : Component
    {
        T target = Find<T>(hiddenToo);
        return target == null ? missing : () => click(target);
    }

    Action Click(string[] words)
    {
        int x = 0, y = 0;
        // The tip arms also use x, and their exact text makes it 40 or 80. "key 10" fails the 0 to
        // 9 range and falls through to the unknown-command arm.
        bool number = words.Length == 2 && int.TryParse(words[1], out x);
        // Pause and password show also search hidden objects, because their panels start hidden;
        // resume and hide find only a shown one. The touch arm uses Movement only to require a
        // player.
        return string.Join(" ", words) switch
        {
            "clear" => On<ButtonPress>(b => b.resetSequence()),
            "tip 40" or "tip 80" => On<CoinButtons>(b => b.getTip(x)),
            "ad" => On<CoinButtons>(b => b.getCoinsFromWatchingAd()),
            "buy 1000" => On<PurchaseFunctions>(b => b.purchase1000Coins()),
            "buy 200" => On<PurchaseFunctions>(b => b.purchase200Coins()),
            "buy support" => On<PurchaseFunctions>(b => b.supportMe()),
            "restore" => On<Purchaser>(b => b.RestorePurchases()),
            "pause" => On<PauseMenu>(b => b.pause(b.gameObject), true),
            "resume" => On<PauseMenu>(b => b.resume(b.gameObject)),
            "menu" => On<PauseMenu>(b => b.mainMenu()),
            "levels" => On<PauseMenu>(b => b.levelSelect()),
            "password show" => On<Password>(b => b.setActive(b.gameObject), true),
            "password hide" => On<Password>(b => b.setInActive(b.gameObject)),
            "next" => On<LevelLoader>(b => b.playNextLevel()),
            "latest" => On<LevelLoader>(b => b.loadLatestLevel()),
            _ when number && words[0] == "key" && x >= 0 && x <= 9 => On<ButtonPress>(b => b.keyPress(x)),
            _ when number && words[0] == "level" => On<LevelLoader>(b => b.loadLevel(x)),
            _ when words.Length == 3 && words[0] == "touch" && int.TryParse(words[1], out x) && int.TryParse(words[2], out y) =>
                On<Movement>(b => Input.touches = new[] { new Touch { phase = TouchPhase.Began, position = new Vector2(x, y) } }),
            _ => null
        };
    }

    // The scene, the coins, the keypad, what is shown, and where the player stands and faces.
    public string Screen()
    {
        KeyPad keypad = Find<KeyPad>();
        Movement player = Find<Movement>();
        // With no coin counter active, ?. yields null and the line ends in "coins " with nothing
        // after it.
        string line = SceneManager.GetActiveScene().name + " | coins " + Find<CoinNumberForUi>()?.coins.text;
        if (keypad != null)
        {
            line += " | keypad " + string.Join(" ", new[] { keypad.number1, keypad.number2, keypad.number3, keypad.number4 }.Select(t => t.text));
        }
        line += " | shown: " + string.Join(", ", shown.Where(o => o.activeSelf).Select(o => o.name));
        if (player != null)
        {
            Vector3 position = player.transform.position;
            // Invariant formatting keeps a dot as the decimal mark in any culture. A negative x
            // scale reads as facing left.
            line += FormattableString.Invariant($" | player at {position.x:0.00}, {position.y:0.00} facing ") + (player.transform.localScale.x < 0 ? "left" : "right");
        }
        return line;
    }
}
