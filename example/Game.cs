// The host's part, which Unity's editor and scene files do in the game: builds the two scenes in
// code on the engine's stand-in, loads MainMenu first and turns typed commands into button clicks.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Game
{
    /// <summary>
    /// Layer numbers used while building the scenes. Show lists only objects on UI (5) as texts and
    /// panels. Ground (8) goes on the ground box, and its bit, 1 &lt;&lt; 8 = 256, is the player's
    /// mask. PlayerLayer (9) goes on the player.
    /// </summary>
    const int UI = 5, Ground = 8, PlayerLayer = 9;

    /// <summary>The buttons of the loaded scene: the command that clicks each, the canvas it sits on, its onClick.</summary>
    public static readonly List<(string command, GameObject canvas, Action click)> buttons = new List<(string, GameObject, Action)>();

    /// <summary>
    /// Loads MainMenu and runs one frame before the first screen is printed. It then reads commands
    /// until the game asks to quit or input ends. "wait N" runs N frames, and any other first word
    /// is tried as a button. The screen is printed again after every command, even one that failed.
    /// </summary>
    public static void Main()
    {
        Start();
        Engine.Frame();
        Show();
        string line;
        while (!Engine.quitRequested && (line = Console.ReadLine()) != null)
        {
            // Dropping empty entries lets "  wait   3 " give ["wait", "3"]. A blank line gives no
            // words and is skipped without being echoed or shown.
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) continue;
            Console.WriteLine("> " + line);
            // "wait" must have exactly one integer after it. "wait", "wait x" and "wait 1 2" fall
            // through to Press("wait"), which finds no such button and prints the message. "wait
            // 0" or a negative count runs no frames.
            if (words[0] == "wait" && words.Length == 2 && int.TryParse(words[1], out var frames)) Run(frames);
            else if (!Press(words[0])) Console.WriteLine($"no '{words[0]}' button on screen");
            Show();
        }
    }

    /// <summary>
    /// The builders must be registered before Engine.Start, because loading looks a scene up by
    /// name. An unregistered name only prints a message and loads nothing.
    /// </summary>
    public static void Start()
    {
        Engine.scenes["MainMenu"] = MainMenuScene;
        Engine.scenes["platformer"] = Platformer;
        Engine.Start("MainMenu");
    }

    public static void Run(int frames)
    {
        // The loop checks quitRequested on every pass, so frames stop at the first one after a
        // quit.
        for (int i = 0; i < frames && !Engine.quitRequested; i++) Engine.Frame();
    }

    /// <summary>Clicks the button the command names, if the canvas it sits on is shown.</summary>
    public static bool Press(string command)
    {
        // Commands can repeat, such as "sound" on SoundOn and on SoundOff. The first entry whose
        // canvas is shown wins, so the hidden canvas's entry is never reached.
        foreach (var (name, canvas, click) in buttons)
            if (name == command && Shown(canvas))
            {
                // A click that calls LoadScene only marks the scene as pending. The new scene is
                // built at the end of the next Engine.Frame, so the screen printed right after
                // "play" still shows the old scene. Returning at once also keeps the loop from
                // going on over the list after the click.
                click();
                return true;
            }
        return false;
    }

    /// <summary>
    /// An object counts as shown only if it is active and every object up its parent chain has no
    /// Canvas or an enabled one. A missing Canvas gives null, and null != false is true. Example: a
    /// Text under a disabled "Menu" canvas is not shown even though the Text's object is active.
    /// </summary>
    public static bool Shown(GameObject o)
        => o.activeInHierarchy && o.GetComponent<Canvas>()?.enabled != false && (o.transform.parent == null || Shown(o.transform.parent.gameObject));

    /// <summary>What a player sees: the scene, the texts and panels shown, and the player.</summary>
    static void Show()
    {
        // Only scene objects are searched, so templates made by Engine.Template never appear here.
        // Objects with a Text go on the first line, and all other shown UI objects go on the
        // "shown:" line.
        var ui = Engine.sceneObjects.Where(o => o.layer == UI && Shown(o)).ToList();
        Console.WriteLine($"[{UnityEngine.SceneManagement.SceneManager.GetSceneAt(0).name}] "
            + string.Join("  ", ui.Where(o => o.GetComponent<Text>() != null).Select(o => $"{o.name}: \"{o.GetComponent<Text>().text}\"")));
        Console.WriteLine("  shown: " + string.Join(", ", ui.Where(o => o.GetComponent<Text>() == null).Select(o => o.name)));
        // MainMenu has no object named Player, so this line is skipped there.
        var player = GameObject.Find("Player");
        if (player == null) return;
        var animator = player.GetComponent<Animator>();
        // A disabled animator is printed as "still" in place of the state it last played.
        Console.WriteLine($"  player x={player.transform.position.x:0.00} y={player.transform.position.y:0.00} "
            + $"speed={player.GetComponent<PlayerController>().speed} animation={(animator.enabled ? animator.state : "still")}");
    }

    /// <summary>
    /// The object is added to the scene as soon as it is created. Its parent is set before its
    /// position, so x, y and z are world coordinates. While a builder runs, Engine.Wake does
    /// nothing, so SetActive(true) does not send Awake here.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0, bool active = true)
    {
        var o = new GameObject(name);
        o.transform.parent = parent?.transform;
        o.transform.position = new Vector3(x, y, z);
        o.SetActive(active);
        return o;
    }

    /// <summary>
    /// Puts the object on the UI layer so that Show lists it. shown: false makes the object
    /// inactive, which also hides its children.
    /// </summary>
    static GameObject Panel(string name, GameObject parent = null, bool shown = true)
    {
        var o = Make(name, parent, active: shown);
        o.layer = UI;
        return o;
    }

    /// <summary>
    /// A canvas that starts hidden is made inactive, not a Canvas with enabled set to false. Shown
    /// treats both the same.
    /// </summary>
    static GameObject CanvasObject(string name, bool shown = true, GameObject parent = null)
    {
        var o = Panel(name, parent, shown);
        o.AddComponent<Canvas>();
        return o;
    }

    /// <summary>
    /// The label starts with empty text on the UI layer.
    /// </summary>
    static Text Label(string name, GameObject parent) => Panel(name, parent).AddComponent<Text>();

    /// <summary>
    /// The box is centred on the object's position. Trigger boxes are never landed on, but they
    /// start trigger messages.
    /// </summary>
    static BoxCollider2D Box(GameObject o, float width, float height, bool trigger = false)
    {
        var box = o.AddComponent<BoxCollider2D>();
        box.size = new Vector2(width, height);
        box.isTrigger = trigger;
        return box;
    }

    static AudioClip Clip(string name, float length) => new AudioClip { name = name, length = length };

    /// <summary>
    /// The list is cleared first because the previous scene's closures refer to objects that
    /// loading destroys.
    /// </summary>
    static void MainMenuScene()
    {
        buttons.Clear();
        var menu = CanvasObject("Menu");
        var main = menu.AddComponent<MainMenu>();
        var soundOn = CanvasObject("SoundOn");
        var soundOff = CanvasObject("SoundOff", false);
        // These fields are set before Awake or Start can run, because both are sent only after the
        // builder returns.
        var sound = Make("SoundMainScene").AddComponent<SoundMainScene>();
        sound.SoundOnCanvas = soundOn;
        sound.SoundOffCanvas = soundOff;
        sound.isMute = 1;
        var gyros = Label("Gyros", menu).gameObject.AddComponent<Gyrosi>();
        gyros.GyrosiText = gyros.GetComponent<Text>();
        gyros.c = sound;
        gyros.SoundOnCanvas = soundOn;
        gyros.SoundOffCanvas = soundOff;
        var first = Make("FirstInitial").AddComponent<FirstInitial>();
        first.g = gyros;
        var ring = Make("RadialProgresbar").AddComponent<RadialProgresbar>();
        ring.LoadingBar = Panel("LoadingBar", menu).transform;
        ring.LoadingBar.gameObject.AddComponent<Image>().fillAmount = 0;
        ring.Text = Label("Percent", menu).transform;
        ring.Loading = Panel("Loading", menu).transform;
        ring.LoadingCanvas = CanvasObject("LoadingCanvas", false);
        ring.speed = 50;
        // The ring's Press runs before StatGame.
        buttons.Add(("play", menu, () => { ring.Press(); main.StatGame(); }));
        buttons.Add(("quit", menu, main.QuitGame));
        buttons.Add(("sound", soundOn, sound.pressedMute));
        buttons.Add(("sound", soundOff, sound.pressedMute));
        buttons.Add(("reset", menu, gyros.Press));
        buttons.Add(("gyros", menu, first.Go));
    }

    /// <summary>
    /// As in MainMenuScene, the list starts empty so that no closure from the menu stays reachable.
    /// </summary>
    static void Platformer()
    {
        buttons.Clear();
        var points = Make("GameMaster").AddComponent<Points>();
        points.gameObject.tag = "GameMaster";
        // Worked numbers: the player's 1×2 box at y = 1 has its bottom at y = 0. The ground box is
        // centred at y = -0.5 and is 1 high, so its top is also 0, and the player starts resting
        // on it.
        var player = Make("Player", y: 1);
        player.tag = "Player";
        player.layer = PlayerLayer;
        var body = player.AddComponent<Rigidbody2D>();
        Box(player, 1, 2);
        player.AddComponent<Animator>();
        var controller = player.AddComponent<PlayerController>();
        var activator = player.AddComponent<activator>();
        // Worked numbers: (0, -0.1) is a world position. That puts this child 1.1 below the
        // player's centre, or 0.1 below its feet, and it keeps that offset as the player moves.
        Make("tag_ground", player, 0, -0.1f);
        controller.Player = player;
        // Value 256 selects only the Ground layer.
        controller.playerMask = new LayerMask { value = 1 << Ground };
        // Worked numbers: centred at x = 49000 and 100000 wide, the ground runs from x = -1000 to
        // 99000.
        Box(Make("Ground", x: 49000, y: -0.5f), 100000, 1).gameObject.layer = Ground;

        var camera = Make("Main Camera", x: 4, y: 3, z: -10);
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        camera.AddComponent<CameraJucator>().player = player.transform;

        Make("Back elem");
        var mountains = Make("MUnt", z: 1);
        var sky = Make("SKY", z: 2);
        var parallax = Make("Parallaxing").AddComponent<Parallaxing>();
        parallax.backgrounds = new[] { mountains.transform, sky.transform };
        parallax.smoothing = 1;

        var hud = CanvasObject("HUD");
        var end = CanvasObject("EndCanvas", false);
        var distance = Label("Distance", hud).gameObject.AddComponent<meter>();
        distance.metersTextBest = Label("BestText", hud);
        distance.Player = player;
        distance.speed = controller;
        points.gm = controller;
        points.pointsText = Label("Gyros", hud);
        points.metersText = Label("FinalGyros", end);
        var final = Label("FinalDistance", end).gameObject.AddComponent<MetriFinal>();
        final.metersText = final.GetComponent<Text>();
        final.gm = distance;

        var coin = Clip("coin", 0.5f);
        // Each template lives outside the scene, so nothing updates or collides with it until
        // Instantiate copies it in. Each gets a 1×1 trigger box, and all of them share the one
        // coin clip.
        GameObject Gyro(string name)
        {
            var template = Engine.Template(name);
            Box(template, 1, 1, true);
            template.AddComponent<NewBehaviourScript>();
            template.AddComponent<AudioSource>();
            template.AddComponent<CoinSound>().impact = coin;
            return template;
        }
        var gyros = Make("GeneratePoint").AddComponent<GeneratePoint>();
        gyros.Player = player;
        gyros.spawnObject = Gyro("souvlaki");
        gyros.spawnObject1 = Gyro("gyros");
        gyros.spawnObject2 = Gyro("frispy");
        gyros.spawnObject3 = Gyro("leonidas");
        gyros.spawnObject4 = Gyro("persia");
        gyros.spawnObject5 = Gyro("fresh");

        // The badges are hidden panels under the end canvas.
        GameObject Badge(string name) => Panel(name, end, false);
        GameObject newBadge = Badge("New"), bestBadge = Badge("Best"), star1 = Badge("star1"), star2 = Badge("star2");
        AudioClip crash = Clip("crash", 1), record = Clip("record", 2);
        // Every obstacle template is given the same player body, controller, end canvas, badges
        // and clips.
        GameObject Obstacle(string name)
        {
            var template = Engine.Template(name);
            Box(template, 1, 1, true);
            var jump = template.AddComponent<JumpCollider>();
            jump.myBody = body;
            jump.gm = controller;
            jump.impact = crash;
            jump.clip = record;
            var message = template.AddComponent<MesajFinal>();
            message.pauseMenuCanvas = end;
            message.New = newBadge;
            message.Best = bestBadge;
            message.star1 = star1;
            message.star2 = star2;
            message.gm = controller;
            message.d = distance;
            return template;
        }
        var spikes = Make("GenerateSpike").AddComponent<GenerateSpike>();
        spikes.Player = player;
        spikes.p = spikes.d = controller;
        spikes.spawnObject1 = Obstacle("Obstacle1");
        spikes.spawnObject2 = Obstacle("Obstacle2");
        spikes.spawnObject3 = Obstacle("Obstacle3");
        spikes.spawnObject4 = Obstacle("Obstacle4");
        spikes.spawnObject5 = Obstacle("Obstacle5");
        // The end buttons call this MesajFinal on the first obstacle template directly. The
        // template is not in the scene, so the engine never sends it Awake, Start or Update.
        var ending = spikes.spawnObject1.GetComponent<MesajFinal>();

        var terrain = Make("Teren").AddComponent<Teren>();
        terrain.Player = player;
        terrain.p = terrain.d = controller;
        terrain.Dist = Make("Dist", x: 10, y: 2);
        terrain.Terenprefab = Engine.Template("Terenprefab");
        terrain.Sky = Engine.Template("Sky");
        terrain.Munte = Engine.Template("Munte");
        terrain.Snowman = Engine.Template("Snowman");
        terrain.Brad = Engine.Template("Brad");
        terrain.Remy1 = Engine.Template("Remy1");
        terrain.Remy2 = Engine.Template("Remy2");
        terrain.Remy3 = Engine.Template("Remy3");
        terrain.AmSpirit = Engine.Template("AmSpirit");
        terrain.Big = Engine.Template("Big");
        terrain.BigSpartan = Engine.Template("BigSpartan");
        terrain.Banner = Engine.Template("Banner");
        var hills = Make("MunteGen").AddComponent<MunteGen>();
        hills.Munte = terrain.Munte;
        hills.p = controller;
        var foreground = Make("foreground").AddComponent<foregroundscript>();
        // The mountain is a child of MUnt, at world position (17.9, 3.26, 1).
        foreground.munte1 = Make("Mountain", mountains, 17.9f, 3.26f, 1);
        foreground.Munte = terrain.Munte;
        foreground.Sky = terrain.Sky;
        foreground.Player = player;
        foreground.prale = parallax;

        // Worked numbers: two 20-wide clouds at x = 0 and x = 20 sit end to end at y = 20. Gravity
        // scale 0 keeps a physics step from pulling them down.
        for (int i = 0; i < 2; i++)
        {
            var cloud = Make("Cloud" + (i + 1), x: 20 * i, y: 20);
            Box(cloud, 20, 2);
            cloud.AddComponent<Rigidbody2D>().gravityScale = 0;
            cloud.AddComponent<RepeatingBackground>();
            cloud.AddComponent<ScrollingObjects>().scrollSpeed = -2;
        }

        // The StartCanvas object carries the Canvas and also the Button that is put in move.Text.
        var start = CanvasObject("StartCanvas");
        var move = start.AddComponent<MoveScript>();
        move.Text = start.AddComponent<Button>();
        move.yourcanvas = start.GetComponent<Canvas>();
        controller.MoveRightCanvas = start;
        var jumpSound = Make("JumpSound").AddComponent<JumpSound>();
        jumpSound.impact = Clip("jump", 0.5f);
        var soundOn = CanvasObject("SoundOn", true, hud);
        var soundOff = CanvasObject("SoundOff", false, hud);
        var sound = Make("Sound").AddComponent<Sound>();
        sound.SoundOnCanvas = soundOn;
        sound.SoundOffCanvas = soundOff;
        var pause = Make("PauseMenu").AddComponent<PauseMenu>();
        pause.pauseMenuCanvas = CanvasObject("PauseCanvas", false);
        var hints = Make("Diverse").AddComponent<Diverse>();
        hints.P1 = Panel("StartHint", hud);
        hints.P2 = Panel("JumpHint", hud, false);
        var jumpHint = Make("Diverse1").AddComponent<Diverse1>();
        jumpHint.P1 = hints.P2;
        Make("TargetFrameRate").AddComponent<TargetFrameRate>();

        // On "go", the controller starts moving and both animations are set before the generators,
        // terrain, hills and hints get their calls.
        buttons.Add(("go", start, () =>
        {
            controller.StartMoveing(1);
            controller.Animation(1);
            activator.Animation(1);
            move.Press();
            gyros.But();
            spikes.But();
            terrain.Press();
            hills.Press();
            hints.StartButton();
        }));
        buttons.Add(("jump", hud, () => { controller.Jump(); jumpSound.Pressed(); jumpHint.StartButton(); }));
        buttons.Add(("pause", hud, pause.paused));
        buttons.Add(("sound", soundOn, sound.pressedMute));
        buttons.Add(("sound", soundOff, sound.pressedMute));
        // The pause and end canvases start inactive, so Press refuses these commands until one of
        // those canvases is shown. "menu" and "quit" each appear on both canvases, and the shown
        // canvas decides which handler runs.
        buttons.Add(("resume", pause.pauseMenuCanvas, pause.Resume));
        buttons.Add(("menu", pause.pauseMenuCanvas, pause.QuitMain));
        buttons.Add(("quit", pause.pauseMenuCanvas, pause.Quit));
        buttons.Add(("restart", end, ending.Restart));
        buttons.Add(("menu", end, ending.QuitMain));
        buttons.Add(("quit", end, ending.Quit));
    }
}
