// Plays the engine's part: builds the scenes and runs frames on the player's commands.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public static class Program
{
    public static void Main()
    {
        Begin();
        while (Console.ReadLine() is string line)
        {
            Command(line);
        }
    }

    public static void Begin()
    {
        // Invariant culture makes wait parse "0.5" with a dot and makes the printed positions use
        // a dot, whatever the machine's locale.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        // Scene 0 is the menu and scene 1 the game; the first frame then runs Awake, Start and
        // Update on the menu objects.
        SceneManager.scenes = new Action[] { Menu, Game };
        SceneManager.LoadScene(0);
        Engine.Frame();
    }

    public static void Command(string line)
    {
        // The limit of two keeps all text after the first space as the argument, so "click Start"
        // gives click and Start, and "space" gives an empty argument.
        string[] words = line.Split(' ', 2, StringSplitOptions.TrimEntries);
        string word = words.Length > 1 ? words[1] : "";
        // This object is never added to GameObject.all, so it is neither updated nor printed; it
        // only carries the argument as the tag of what the Bird hits or enters.
        GameObject other = new GameObject(word) { tag = word };
        int frames = 1;
        switch (words[0])
        {
            // Listeners run directly, before the frame, and the button is found by name even while
            // its object is inactive.
            case "click": GameObject.Find(word)?.GetComponent<Button>()?.onClick.ForEach(call => call()); break;
            case "space": Input.keyDown = KeyCode.Space; break;
            case "mouse": Input.mouseButtonDown = 0; break;
            // At 0.02 seconds per frame, "wait 1" gives 50 frames and "wait 13" gives 650; an
            // unparsable or zero time gives 0, and the do-while below still runs one frame.
            case "wait": float.TryParse(word, out float seconds); frames = (int)Math.Round(seconds / Time.deltaTime); break;
            case "hit": GameObject.Find("Bird")?.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = other }); break;
            case "enter": GameObject.Find("Bird")?.SendMessage("OnTriggerEnter2D", other.AddComponent<Collider2D>()); break;
            // Unknown commands run no frame and print nothing.
            default: return;
        }
        do
        {
            Engine.Frame();
        }
        while (--frames > 0);
        // Each active object is printed with its position to two decimals and any Text, and a
        // blank line ends the command's output.
        foreach (GameObject shown in GameObject.all.FindAll(g => g.activeSelf))
        {
            Console.WriteLine($"{shown.name} ({shown.transform.position.x:0.00}, {shown.transform.position.y:0.00}) {shown.GetComponent<Text>()?.text}");
        }
        Console.WriteLine();
    }

    static void Menu()
    {
        UIController ui = Add("UIController").AddComponent<UIController>();
        ui.startCanvas = Add("StartCanvas");
        ui.readyCanvas = Add("ReadyCanvas", 0, false);
        ui.startButton = Add("Start").AddComponent<Button>();
        ui.readyButton = Add("Ready").AddComponent<Button>();
    }

    static void Game()
    {
        Add("GameController").AddComponent<GameController>().gameObject.tag = "GameController";
        Bird bird = Add("Bird").AddComponent<Bird>();
        bird.gameObject.AddComponent<Rigidbody2D>();
        bird.gameObject.AddComponent<Animator>();
        bird.flyUpAC = new AudioClip { name = "flyUp" };
        bird.getScoreAC = new AudioClip { name = "getScore" };
        bird.hitPipe = new AudioClip { name = "hitPipe" };
        // The pipe template starts inactive, so Frame never updates it, and Instantiate copies
        // that inactive state along with its components.
        GameObject pipe = Add("Pipe", 0, false);
        pipe.AddComponent<Pipe>();
        Add("PipePool", 6).AddComponent<PipePool>().pipePrefab = pipe;
        for (int layer = 1; layer <= 2; layer++)
        {
            BackgroundScrolling scrolling = Add("Background" + layer, 10 * layer - 10).AddComponent<BackgroundScrolling>();
            scrolling.frontTransform = new Transform { position = new Vector3(10, 0) };
            scrolling.backTransform = new Transform { position = new Vector3(-10, 0) };
        }
        GameUI ui = Add("GameUI").AddComponent<GameUI>();
        ui.GameOverCanvas = Add("GameOverCanvas", 0, false);
        ui.pauseButton = Add("Pause").AddComponent<Button>();
        ui.menuButton = Add("Menu").AddComponent<Button>();
        ui.scoreText = Add("Score").AddComponent<Text>();
    }

    /// <summary>
    /// Registering in GameObject.all is what lets Find, Frame and the printout see an object.
    /// </summary>
    static GameObject Add(string name, float x = 0, bool active = true)
    {
        GameObject gameObject = new GameObject(name) { activeSelf = active };
        gameObject.transform.position = new Vector3(x, 0);
        GameObject.all.Add(gameObject);
        return gameObject;
    }
}
