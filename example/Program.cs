// The host's part: builds the menu (0) and game (1) scenes, turns words into keys and clicks, prints the screen.
using System;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program {
    /// <summary>
    /// Layer index of every cloud; Build turns it into the ground mask 1 &lt;&lt; 8 = 256, so a
    /// check against that mask only matches boxes on layer 8.
    /// </summary>
    const int Ground = 8;

    /// <summary>
    /// The build hook must be set before the first LoadScene, which calls it. The first pass runs
    /// Do on an empty line, which prints the word list.
    /// </summary>
    public static void Main() {
        SceneManager.build = Build;
        SceneManager.LoadScene(0);
        for (var line = ""; line != null && !Engine.quit; line = Console.ReadLine()) {
            Do(line);
            Console.WriteLine(Status());
        }
    }

    public static void Do(string line) {
        // The appended empty word keeps words[0] and words[1] in range: a blank line falls to the
        // default case, and a missing duration fails to parse and becomes one second.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries).Append("").ToArray();
        var ui = GameObject.Find("canvas");
        switch (words[0]) {
            case "left" or "right" or "jump":
                // Left stores -1 and right stores 1 under Horizontal, and jump stores 1 under
                // Jump. The key is held through the wait and released after it, so "right 0.5"
                // steers for 25 steps of 0.02 s.
                Input.held[words[0] == "jump" ? "Jump" : "Horizontal"] = words[0] == "left" ? -1 : 1;
                goto case "wait";
            case "wait":
                Engine.Run(float.TryParse(words[1], out var seconds) ? seconds : 1);
                Input.held.Clear();
                break;
            case "play": ui.GetComponent<loadingScript>().loadScene(1); break;
            case "start":
                // GameObject.Find sees only active objects. Once the window is hidden, or in the
                // menu, this finds nothing and the command only resumes.
                GameObject.Find("startWindow")?.SetActive(false);
                goto case "resume";
            // The menu scene's canvas has only loadingScript and quit, so pause, resume and mute
            // do nothing there.
            case "pause": ui.GetComponent<pauseController>()?.pauseTrue(); break;
            case "resume": ui.GetComponent<pauseController>()?.pauseFalse(); break;
            case "mute": ui.GetComponent<volumeControl>()?.muteUnmute(); break;
            case "retry" or "menu":
                ui.GetComponent<loadingScript>().retry(words[0] == "menu" ? 0 : 1);
                Engine.Run(0.02f);
                break;
            case "quit": ui.GetComponent<quit>().exitApp(); break;
            case "look":
                foreach (var g in Engine.objects.Where(g => g.activeInHierarchy)) Console.WriteLine($"{g.name} {g.transform.position.x:0.0} {g.transform.position.y:0.0}");
                break;
            default:
                Console.WriteLine("words: left, right, jump [SECONDS], wait SECONDS, play, start, pause, resume, mute, retry, menu, quit, look");
                break;
        }
    }

    /// <summary>
    /// Without an active player, as in the menu, the line is just "menu". A positive x scale reads
    /// as facing left, since steering right leaves the scale at -1.
    /// </summary>
    static string Status() {
        var p = GameObject.Find("player")?.transform;
        var status = p == null ? "menu" : $"player {p.position.x:0.0} {p.position.y:0.0} facing {(p.localScale.x > 0 ? "left" : "right")}"
            + $" | dash {p.GetComponent<playerMovement>().dash:0.0}{(Shown("dashBar") ? " bar" : "")} | camera {Y("camera"):0.0} walls {Y("leftWall"):0.0}"
            + $" lava {Y("lava"):0.0} | score {Text("score")} | timeScale {Time.timeScale}{(Named("music").GetComponent<AudioSource>().mute ? " muted" : "")}";
        if (Shown("gameOver")) status += " | GAME OVER, score " + Text("finalScore");
        return Shown("loading") ? status + " | loading..." : status;
    }

    /// <summary>
    /// Named, unlike GameObject.Find, also sees inactive objects, but not those taken out by
    /// Engine.Remove. With duplicate names it returns the earliest created. Y and Text fail when
    /// nothing matches, while Shown reports false.
    /// </summary>
    public static float Y(string name) => Named(name).transform.position.y;
    public static bool Shown(string name) => Named(name)?.activeInHierarchy ?? false;
    public static string Text(string name) => Named(name).GetComponent<TextMeshProUGUI>().text;
    public static GameObject Named(string name) => Engine.objects.Find(g => g.name == name);

    /// <summary>
    /// Scene 0 is only the canvas with a hidden loading screen and quit; scene 1 adds everything
    /// else. Creation order is also the order in which Start and Update reach the objects.
    /// </summary>
    public static void Build(int scene) {
        var ui = new GameObject("canvas");
        ui.AddComponent<loadingScript>().loadingScreen = Make("loading", ui, active: false);
        ui.AddComponent<quit>();
        if (scene == 0) return;

        var score = Make("score", ui);
        var text = score.AddComponent<TextMeshProUGUI>();
        text.text = "0";
        score.AddComponent<showScore>().m_text = text;
        var gameOver = Make("gameOver", ui, active: false);
        var final = gameOver.AddComponent<gameOverScore>();
        final.thisText = Make("finalScore", gameOver).AddComponent<TextMeshProUGUI>();
        final.m_text = text;
        Make("startWindow", ui);
        var pause = ui.AddComponent<pauseController>();
        pause.pauseWindow = Make("pauseWindow", ui, active: false);
        ui.AddComponent<gameWindow>().objectsUI = pause.objectsUI = new[] { score };
        ui.AddComponent<volumeControl>().fonteAudio = Make("music").AddComponent<AudioSource>();

        Make("foodgenerator").AddComponent<instantiateFoods>().comidas = new GameObject[5];
        var fragile = Cloud(Make("fragileCloud"));
        fragile.AddComponent<Animator>();
        fragile.AddComponent<destructableCloud>();
        var moving = Make("movingPlatform");
        Make("start", moving, -3);
        Make("end", moving, 3);
        Box(Cloud(Make("platform", moving)), 3, 2, true).AddComponent<platform>();
        var obstacles = new[] { Cloud(Make("cloud")), moving, fragile };
        // Out of the scene, the templates never update, collide or get found; they serve only as
        // originals for Instantiate.
        foreach (var o in obstacles) Engine.Remove(o);
        Make("obstaclehitbox").AddComponent<obstacleGenerator>().obstacles = obstacles;
        // This cloud at the origin holds the player up. Its 1-high box and the player's 1-high box
        // give a resting height of 0 + (1 + 1) / 2 = 1, which is the player's start.
        GameObject.Instantiate(obstacles[0], new Vector3(0, 0), Quaternion.identity);

        var player = Make("player", null, 0, 1);
        player.tag = "Player";
        var body = player.AddComponent<Rigidbody2D>();
        body.gravityScale = 3;
        player.AddComponent<BoxCollider2D>();
        var move = player.AddComponent<playerMovement>();
        move.slide = Make("dashBar", ui).AddComponent<Slider>();
        // Sets non-public instance fields of playerMovement by name. A name that matches no such
        // field makes GetField return null and SetValue throw.
        void Set(string field, object value) => typeof(playerMovement).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(move, value);
        Set("rg", body);
        Set("groundCheck", Make("groundCheck", player, 0, -0.5f).transform);
        Set("groundLayer", new LayerMask { value = 1 << Ground });
        player.AddComponent<playerInteract>().score = score;

        Box(Make("lava", null, 0, -30), 40, 10, true).AddComponent<lava>().gameoverWindow = gameOver;
        Make("camera", null, 0, 1).AddComponent<followCamera>();
        Make("leftWall", null, -10).AddComponent<barreiras>();
        Make("rightWall", null, 10).AddComponent<barreiras>();
    }

    /// <summary>
    /// The parent is set first, so x and y are local to it, or world coordinates when there is no
    /// parent.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, bool active = true) {
        var g = new GameObject(name);
        g.transform.SetParent(parent?.transform);
        g.transform.localPosition = new Vector3(x, y);
        g.SetActive(active);
        return g;
    }

    static GameObject Box(GameObject g, float width, float height, bool trigger) {
        var box = g.AddComponent<BoxCollider2D>();
        box.size = new Vector2(width, height);
        box.isTrigger = trigger;
        return g;
    }

    /// <summary>
    /// A cloud is a solid 3 by 1 box on the ground layer, a 3 by 1 trigger one unit above carrying
    /// cloudInteraction, an empty solidArea at its top edge, and pularDebaixo.
    /// </summary>
    static GameObject Cloud(GameObject cloud) {
        cloud.layer = Ground;
        Box(cloud, 3, 1, false);
        Box(Make("hitbox", cloud, 0, 1), 3, 1, true).AddComponent<cloudInteraction>();
        Make("solidArea", cloud, 0, 0.5f);
        cloud.AddComponent<pularDebaixo>();
        return cloud;
    }
}
