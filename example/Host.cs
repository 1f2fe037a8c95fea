// The engine's part, done in place of Unity: the host sets up each scene as the engine would load it,
// runs the frames, and takes keys, clicks and trigger contacts as typed lines.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Builds each scene's objects by hand, runs them frame by frame, and turns typed commands into
/// held keys, button presses and trigger messages, returning a one-line status after each. Run
/// parses a command, sets input or calls a press action or trigger handler, then calls Frames.
/// Frames sends Update and OnGUI to every registered object and then carries out any load that
/// SceneManager recorded. Load clears the per-scene registries, rebuilds them through StartMenu or
/// Level, and then sends Awake and Start to the new objects only. Status reads those registries
/// together with the static GUI, Input and lives state, which the constructor resets first.
/// </summary>
public class Host
{
    /// <summary>The build order, as in Unity's build settings.</summary>
    public static readonly string[] scenes = { "start_menu", "lvl_1_1", "lvl_2_1", "lvl_3_1" };

    /// <summary>
    /// The same instances go to every pad and tile. Status prints material.name, which is how
    /// "green cube green" appears.
    /// </summary>
    static readonly Material yellow = new Material { name = "yellow" }, green = new Material { name = "green" },
        orange = new Material { name = "orange" }, purple = new Material { name = "purple" },
        red = new Material { name = "red" };

    /// <summary>
    /// Every object the host made, in creation order. Frames, Status and Triggers walk it in this
    /// order, and Load keeps only the objects marked by DontDestroyOnLoad.
    /// </summary>
    readonly List<GameObject> objects = new List<GameObject>();
    /// <summary>
    /// Each panel and the items placed on it by On, in the order they were added; Status lists them
    /// in that order.
    /// </summary>
    readonly Dictionary<Canvas, List<Behaviour>> canvases = new Dictionary<Canvas, List<Behaviour>>();
    /// <summary>
    /// Case-insensitive, so "click stage 1" finds "Stage 1". A second button with the same name
    /// replaces the first.
    /// </summary>
    readonly Dictionary<string, (Button button, Canvas canvas, Action press)> buttons =
        new Dictionary<string, (Button, Canvas, Action)>(StringComparer.OrdinalIgnoreCase);
    /// <summary>
    /// Null in start_menu, where Status prints no position.
    /// </summary>
    GameObject player;

    /// <summary>Starts as the engine does: in start_menu, with nothing held, drawn or asked for.</summary>
    public Host()
    {
        // These statics outlive a Host, so without this reset a new host would inherit held keys,
        // drawn boxes, a pending load or the quit flag.
        Input.held.Clear();
        GUI.drawn.Clear();
        SceneManager.requested = null;
        Application.hasQuit = false;
        Application.targetFrameRate = -1;
        Load(0);
    }

    public bool quit => Application.hasQuit;

    /// <summary>Carries out one typed command and returns the status line, or says it doesn't know it.</summary>
    public string Run(string line)
    {
        // The split limit of 2 keeps the rest of the line whole, so names with spaces survive. For
        // "press right 30", command is "press", name is "right 30" and keyAndCount is ["right",
        // "30"].
        var words = line.Trim().Split(' ', 2);
        string command = words[0].ToLowerInvariant(), name = words.Length > 1 ? words[1].Trim() : "";
        var keyAndCount = name.Split(' ');
        // The lookup runs for every command, but only enter and exit use it.
        var target = Triggers().FirstOrDefault(o => string.Equals(o.name, name, StringComparison.OrdinalIgnoreCase));
        int count = 1;
        switch (command)
        {
            // Accepts a bare key (count stays 1) or a key followed by a whole number. The key is
            // held for all count frames and then released; "press up 28" holds up for 28 frames.
            case "press" when name != "" && (keyAndCount.Length == 1 || keyAndCount.Length == 2 && int.TryParse(keyAndCount[1], out count)):
                Input.held.Add(keyAndCount[0].ToLowerInvariant());
                Frames(count);
                Input.held.Clear();
                break;
            // A count of zero or less runs no frame, and text that is not a number falls to
            // unknown.
            case "frames" when int.TryParse(name, out count):
                Frames(count);
                break;
            case "click" when buttons.TryGetValue(name, out var click):
                // A click on a disabled button or a hidden canvas does nothing, but a frame still
                // runs.
                if (click.button.enabled && click.canvas.enabled)
                    click.press();
                Frames(1);
                break;
            // The player's collider goes through SendMessage, which passes it only to handlers
            // that take a parameter.
            case "enter" or "exit" when target != null:
                target.SendMessage(command == "enter" ? "OnTriggerEnter" : "OnTriggerExit", player.GetComponent<Collider>());
                Frames(1);
                break;
            default:
                // Unknown or malformed lines run no frame.
                return "unknown: " + line;
        }
        return Status();
    }

    /// <summary>
    /// The scene, lives left, the player's position, the canvases shown with what is enabled on them,
    /// each coloured object's material, the beep, and the textures drawn in the last frame from left
    /// to right.
    /// </summary>
    public string Status()
    {
        // The parts are joined by " | ", which tests rely on when they match prefixes such as
        // "lvl_2_1 | lives 3 |".
        var parts = new List<string> { SceneManager.GetActiveScene().name, "lives " + lives.lives_left };
        if (player != null)
        {
            var at = player.transform.position;
            parts.Add($"player ({Number(at.x)}, {Number(at.y)}, {Number(at.z)})");
        }
        // Only enabled canvases and, within them, only enabled items are listed; "none" is printed
        // when no canvas is shown.
        parts.Add("shown: " + List("; ", canvases.Where(c => c.Key.enabled).Select(c =>
            c.Key.gameObject.name + " [" + string.Join(", ", c.Value.Where(i => i.enabled).Select(i => i.gameObject.name)) + "]")));
        // Objects without a renderer or material are skipped.
        foreach (var o in objects.Where(o => o.GetComponent<Renderer>()?.material != null))
            parts.Add(o.name + " " + o.GetComponent<Renderer>().material.name);
        foreach (var beep in objects.Select(o => o.GetComponent<AudioSource>()).Where(a => a != null))
            parts.Add(beep.isPlaying ? "beep played" : "beep silent");
        // Boxes are sorted by x so they read left to right, e.g. "lives3 1 : 2 9". The list is
        // cleared before each OnGUI pass, so only the second pass shows here.
        parts.Add("drawn: " + List(" ", GUI.drawn.OrderBy(d => d.position.x).Select(d => d.image.name)));
        return string.Join(" | ", parts);
    }

    static string List(string separator, IEnumerable<string> items) =>
        items.Any() ? string.Join(separator, items) : "none";

    /// <summary>Two decimals at most; adding 0 turns a rounded -0 into 0.</summary>
    static string Number(float value) => (MathF.Round(value, 2) + 0f).ToString("0.##", CultureInfo.InvariantCulture);

    /// <summary>
    /// Everything with a collider except the player.
    /// </summary>
    IEnumerable<GameObject> Triggers() => objects.Where(o => o != player && o.GetComponent<Collider>() != null);

    /// <summary>
    /// Each frame: Update on every object, then OnGUI twice, as Unity calls it for its layout and its
    /// repaint event, then the load asked for, if any.
    /// </summary>
    void Frames(int count)
    {
        // When Quit is called mid-run, the remaining frames are dropped.
        for (int i = 0; i < count && !quit; i++)
        {
            // With a fixed 1/60 s per frame, 600 frames make 10 seconds and 480 make 8.
            Time.deltaTime = 1f / 60;
            foreach (var o in objects.ToArray())
                o.SendMessage("Update");
            // A script sees OnGUI called twice per frame.
            for (int pass = 0; pass < 2; pass++)
            {
                GUI.drawn.Clear();
                foreach (var o in objects.ToArray())
                    o.SendMessage("OnGUI");
            }
            // The load comes after Update and OnGUI, so the rest of the frame still runs in the
            // old scene.
            if (SceneManager.requested is int index)
                Load(index);
            else if (SceneManager.requested is string scene)
                Load(Array.IndexOf(scenes, scene));
        }
    }

    /// <summary>
    /// Drops the objects not kept by DontDestroyOnLoad, makes the scene's objects with their fields
    /// filled as the inspector would, then calls Awake on all of them, then Start.
    /// </summary>
    void Load(int index)
    {
        // Cleared first so the old scene's request is not carried out again.
        SceneManager.requested = null;
        SceneManager.SetActiveScene(new Scene(scenes[index], index));
        // Kept objects stay in the list and keep getting Update. first marks where the new objects
        // begin.
        objects.RemoveAll(o => !o.keptOnLoad);
        canvases.Clear();
        buttons.Clear();
        player = null;
        int first = objects.Count;
        if (index == 0)
            StartMenu();
        else
            Level(index);
        Console.WriteLine($"scene {scenes[index]}: click {List(", ", buttons.Keys)}; " +
            $"enter/exit {List(", ", Triggers().Select(o => o.name))}");
        var made = objects.Skip(first).ToList();
        // Every new object gets Awake before any gets Start.
        made.ForEach(o => o.SendMessage("Awake"));
        made.ForEach(o => o.SendMessage("Start"));
    }

    void StartMenu()
    {
        // Both scripts share the main menu panel. Panels are created enabled, since Behaviour
        // defaults to enabled.
        var menu = New("menu").AddComponent<menu_script>();
        var help = New("instructions").AddComponent<instructions_script>();
        help.MainMenu = Panel("main menu");
        menu.stageSelectMenu = Panel("stage select");
        help.instructions = Panel("instructions");
        menu.StartButton = Press(help.MainMenu, "Start", menu.StartPress);
        help.clickInstructions = Press(help.MainMenu, "Instructions", help.OnInstrPress);
        menu.QuitButton = Press(help.MainMenu, "Quit", menu.QuitPress);
        menu.Stage1Button = Press(menu.stageSelectMenu, "Stage 1", menu.Stage1Press);
        // Stage 2 and 3 are clickable but assigned to no field.
        Press(menu.stageSelectMenu, "Stage 2", menu.Stage2Press);
        Press(menu.stageSelectMenu, "Stage 3", menu.Stage3Press);
        help.img1 = On<Image>(help.instructions, "page 1 image", true);
        help.text1 = On<Text>(help.instructions, "page 1 text", true);
        help.img2 = On<Image>(help.instructions, "page 2 image", false);
        help.text2 = On<Text>(help.instructions, "page 2 text", false);
        help.img3 = On<Image>(help.instructions, "page 3 image", false);
        help.text3 = On<Text>(help.instructions, "page 3 text", false);
        help.img4 = On<Image>(help.instructions, "page 4 image", false);
        help.text4 = On<Text>(help.instructions, "page 4 text", false);
        help.Next = Press(help.instructions, "Next", help.OnNextPress);
        help.nextText = On<Text>(help.instructions, "Next text", true);
        // Back starts hidden, so clicking it does nothing until it is enabled.
        help.Back = Press(help.instructions, "Back", help.OnBackPress, false);
        help.backText = On<Text>(help.instructions, "Back text", false);
        help.Close = Press(help.instructions, "Close", help.OnClosePress);
        On<Text>(help.instructions, "Close text", true);
        New("escape").AddComponent<ESC_quit>();
    }

    void Level(int index)
    {
        // Every level starts the player at (0, 0, 10). Stage 1 moves with NewMoveChar and the
        // others with MoveCharMedium.
        player = Cube("player");
        player.AddComponent<Collider>();
        player.transform.position = new Vector3(0, 0, 10);
        if (index == 1)
            player.AddComponent<NewMoveChar>();
        else
            player.AddComponent<MoveCharMedium>();

        // The lives counter, timer digits, game-over and stage-clear panels and escape handler are
        // the same in every level.
        var life = New("lives").AddComponent<lives>();
        life.living_cube = Cube("living cube");
        life.lives_number3 = Art("lives3");
        life.lives_number2 = Art("lives2");
        life.lives_number1 = Art("lives1");

        var timer = New("timer").AddComponent<GUI_countdown>();
        // These texture names are what "drawn:" lists.
        timer.tex0 = Art("0"); timer.tex1 = Art("1"); timer.tex2 = Art("2"); timer.tex3 = Art("3");
        timer.tex4 = Art("4"); timer.tex5 = Art("5"); timer.tex6 = Art("6"); timer.tex7 = Art("7");
        timer.tex8 = Art("8"); timer.tex9 = Art("9"); timer.texColon = Art(":");

        var over = New("game over").AddComponent<game_over>();
        over.game_over_canvas = Panel("game over screen");
        over.white_image = Press(over.game_over_canvas, "game over", over.OnClickPress);
        var clear = New("stage clear").AddComponent<stage_clear>();
        clear.win_canvas = Panel("stage clear screen");
        clear.white_image = Press(clear.win_canvas, "stage clear", clear.OnClickPress);
        New("escape").AddComponent<ESC_quit>();

        // Stage 1's pads recolour separate cubes, and its return keeps it from getting the red
        // tile and goal.
        if (index == 1)
        {
            var greenPad = Trigger<make_green>(New("green pad"));
            (greenPad.green, greenPad.yellow, greenPad.green_cube) = (green, yellow, Cube("green cube"));
            var orangePad = Trigger<make_orange>(New("orange pad"));
            (orangePad.orange, orangePad.yellow, orangePad.orange_cube) = (orange, yellow, Cube("orange cube"));
            var purpleTile = Trigger<make_purple>(Cube("purple tile"));
            (purpleTile.purple, purpleTile.yellow) = (purple, yellow);
            var redPad = Trigger<make_red>(New("red pad"));
            (redPad.red, redPad.yellow, redPad.red_cube) = (red, yellow, Cube("red cube"));
            var beep = Trigger<play_beep>(New("beep"));
            beep.beep = beep.gameObject.AddComponent<AudioSource>();
            Trigger<load_nxt_lvl>(New("exit"));
            return;
        }
        // Stage 2 gets the V2 tiles, stage 3 the HARD ones plus a purple tile; both then share the
        // red tile and goal.
        if (index == 2)
        {
            var greenTile = Trigger<make_greenV2>(Cube("green tile"));
            (greenTile.green, greenTile.yellow) = (green, yellow);
            var orangeTile = Trigger<make_orangeV2>(Cube("orange tile"));
            (orangeTile.orange, orangeTile.yellow) = (orange, yellow);
        }
        else
        {
            var greenTile = Trigger<make_green_HARD>(Cube("green tile"));
            (greenTile.green, greenTile.yellow) = (green, yellow);
            var orangeTile = Trigger<make_orange_HARD>(Cube("orange tile"));
            (orangeTile.orange, orangeTile.yellow) = (orange, yellow);
            var purpleTile = Trigger<make_purple_HARD>(Cube("purple tile"));
            (purpleTile.purple, purpleTile.yellow) = (purple, yellow);
        }
        var redTile = Trigger<make_redV2>(Cube("red tile"));
        (redTile.red, redTile.yellow) = (red, yellow);
        Trigger<set_win>(New("goal"));
        // Only stage 3 gets an exit; stage 2 has none.
        if (index == 3)
            Trigger<load_start_menu>(New("exit"));
    }

    /// <summary>
    /// Registering in objects is what makes an object receive frames and appear in Status and
    /// Triggers.
    /// </summary>
    GameObject New(string name)
    {
        var o = new GameObject(name);
        objects.Add(o);
        return o;
    }

    /// <summary>
    /// The renderer has no material until a script sets one, so Status skips the cube until then.
    /// </summary>
    GameObject Cube(string name)
    {
        var cube = New(name);
        cube.AddComponent<Renderer>();
        return cube;
    }

    /// <summary>
    /// The collider goes on the object passed in, so it appears in Triggers.
    /// </summary>
    static T Trigger<T>(GameObject o) where T : Component, new()
    {
        o.AddComponent<Collider>();
        return o.AddComponent<T>();
    }

    /// <summary>
    /// Textures are not registered in objects.
    /// </summary>
    static Texture2D Art(string name) => new Texture2D { name = name };

    Canvas Panel(string name)
    {
        var canvas = New(name).AddComponent<Canvas>();
        canvases[canvas] = new List<Behaviour>();
        return canvas;
    }

    /// <summary>
    /// The canvas must come from Panel, or canvases[canvas] throws.
    /// </summary>
    T On<T>(Canvas canvas, string name, bool shown) where T : Behaviour, new()
    {
        var item = New(name).AddComponent<T>();
        item.enabled = shown;
        canvases[canvas].Add(item);
        return item;
    }

    /// <summary>
    /// A button created hidden is still registered, but its clicks are ignored while it is
    /// disabled.
    /// </summary>
    Button Press(Canvas canvas, string name, Action press, bool shown = true)
    {
        var button = On<Button>(canvas, name, shown);
        buttons[name] = (button, canvas, press);
        return button;
    }
}
