// The game's start: builds its scenes in code, as Unity would load them, and plays them from typed input.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Set by the scene builders below and read by Play: player, maincam and timer are assigned
    /// only when Room is built, and menu each time the menu or Credits scene is built.
    /// </summary>
    private static GameObject player;
    private static MenuScript menu;
    private static Camera maincam;
    private static Slider timer;

    /// <summary>
    /// Reads lines until input ends or Engine.Quit turns true; Quit is tested before each read, so
    /// no line after a quit is taken.
    /// </summary>
    public static void Main()
    {
        // Start has to come first: it registers the scene builders and loads the menu that the
        // first line plays in.
        Start();
        string line;
        while (!Engine.Quit && (line = Console.ReadLine()) != null)
        {
            Play(line);
        }
    }

    /// <summary>
    /// Each scene name maps to a builder that Engine.Load runs; "menu" and "Credits" share Menu,
    /// and the four ending names share Ending. Quit is reset so that calling Start again, as each
    /// test does, plays a fresh game from the menu.
    /// </summary>
    public static void Start()
    {
        Engine.Scenes["menu"] = Engine.Scenes["Credits"] = Menu;
        Engine.Scenes["Room"] = Room;
        foreach (var ending in new[] { "callwin", "saved", "deathzone", "statistics" })
        {
            Engine.Scenes[ending] = Ending;
        }
        Engine.Quit = false;
        Engine.Load("menu");
    }

    // Runs one input line, then writes the status line.
    public static void Play(string line)
    {
        // Runs of spaces are dropped, so an empty line has no words, runs no frame and only prints
        // the status.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // "enter Key" or "exit Door" fakes the player touching or leaving the first active object
        // with that tag.
        if (words.Length == 2 && words[0] is "enter" or "exit")
        {
            var other = GameObject.FindWithTag(words[1]);
            if (other == null)
            {
                Console.WriteLine("nothing tagged " + words[1]);
                return;
            }
            // The touch is only queued; the frame run next delivers OnTriggerEnter or
            // OnTriggerExit to the player's scripts, and after an enter each later frame sends
            // OnTriggerStay until the matching exit.
            Engine.Touch(player, other.GetComponent<Collider>(), words[0] == "enter");
            Engine.Run(1);
        }
        else if (words.Length == 2 && words[0] == "click")
        {
            // A button is any public method of MenuScript with that name, found by reflection;
            // outside the menu and Credits scenes nothing is looked up, so every click there
            // reports no button and prints no status.
            var button = Engine.Scene is "menu" or "Credits" ? typeof(MenuScript).GetMethod(words[1]) : null;
            if (button == null)
            {
                Console.WriteLine("no button " + words[1]);
                return;
            }
            button.Invoke(menu, null);
            // A scene asked for through SceneManager.LoadScene switches only at the end of this
            // frame, which also resets the clock to 0.00.
            Engine.Run(1);
        }
        else if (words.Length > 0)
        {
            // Any other line names keys to hold, optionally ending in a number of seconds; with no
            // number the keys are held for one frame of 0.02 s.
            var seconds = Time.deltaTime;
            var keys = words.Length;
            // The last word counts as seconds when it parses as a number, so "W 1" holds W for one
            // second and "13" holds no key for thirteen.
            if (float.TryParse(words[^1], NumberStyles.Float, CultureInfo.InvariantCulture, out var given))
            {
                seconds = given;
                keys--;
            }
            for (var i = 0; i < keys; i++)
            {
                // An unknown name ends the line before any frame runs and lets go of the keys
                // already added, so nothing stays held.
                if (!Enum.TryParse<KeyCode>(words[i], out var key))
                {
                    Console.WriteLine("no key " + words[i]);
                    Engine.Held.Clear();
                    return;
                }
                Engine.Held.Add(key);
            }
            // Seconds become whole frames of 0.02 with at least one: 1 gives 50, 0.5 gives 25, and
            // 0.01 rounds to 0 and is raised to 1.
            Engine.Run(Math.Max(1, (int)MathF.Round(seconds / Time.deltaTime)));
            // The extra frame lets scripts see the keys released, so "W 1" runs 51 frames in all.
            if (keys > 0)
            {
                Engine.Held.Clear();
                Engine.Run(1);
            }
        }
        var status = "-- " + Engine.Clock + " " + Engine.Scene;
        if (Engine.Scene == "Room")
        {
            status += " player " + player.transform.position + " scale " + player.transform.localScale
                + " camera looks " + maincam.transform.forward + " timer " + timer.value.ToString("0.000", CultureInfo.InvariantCulture);
        }
        Console.WriteLine(status);
    }

    /// <summary>
    /// Kept in menu so that click can call its methods.
    /// </summary>
    private static void Menu()
    {
        menu = new GameObject("menu").AddComponent<MenuScript>();
    }

    private static void Ending()
    {
        new GameObject("ending").AddComponent<Ending_wait>();
    }

    /// <summary>
    /// The player must exist before View is called, since each camera is pointed at
    /// player.transform. Tagged things get colliders so that enter and exit can reach them. Nothing
    /// set here is printed, because Engine.Log writes nothing while a scene is built, so hidden
    /// objects and the door's starting Health make no line.
    /// </summary>
    private static void Room()
    {
        player = new GameObject("player");
        player.transform.localScale = new Vector3(3, 14, 3);
        player.AddComponent<Rigidbody>();
        player.AddComponent<Collider>();
        var movement = player.AddComponent<Character_Movement>();
        movement.speed = 5;
        movement.rspeed = 10;
        movement.characteranim_controller = player.AddComponent<Animator>();
        var cameras = player.AddComponent<Character_camera_change>();
        // Only the main camera starts enabled; it is also kept in maincam for the status line.
        cameras.maincam = maincam = View("main camera", new Vector3(0, 5, -10), true);
        cameras.cam_bedroom = View("bedroom camera", new Vector3(10, 5, 10), false);
        cameras.cam_bathroom = View("bathroom camera", new Vector3(-10, 5, 10), false);

        var clock = new GameObject("timer");
        var countdown = clock.AddComponent<Timer>();
        countdown.timer = timer = clock.AddComponent<Slider>();
        countdown.minusconstant = 0.05f;
        // The tests expect the slider to stay full until this bedroom camera has been on.
        countdown.bedcameralookatholder = cameras.cam_bedroom.gameObject;
        var intro = new GameObject("intro");
        intro.AddComponent<Text_Changer>().textdisplay = intro.AddComponent<TextMesh>();
        var chair = new GameObject("chair");
        chair.AddComponent<sound_delay>().chair = chair.AddComponent<AudioSource>();

        var phone = Thing("phone", "phone");
        // The picker gets four hidden objects named "1" to "4" and four spots one unit apart along
        // x at z = 8.
        var picker = phone.AddComponent<RandomPicker>();
        picker.prefab1 = Hidden("1");
        picker.prefab2 = Hidden("2");
        picker.prefab3 = Hidden("3");
        picker.prefab4 = Hidden("4");
        picker.location1 = new Vector3(-1.5f, 1, 8);
        picker.location2 = new Vector3(-0.5f, 1, 8);
        picker.location3 = new Vector3(0.5f, 1, 8);
        picker.location4 = new Vector3(1.5f, 1, 8);

        var inventory = player.AddComponent<Character_inventory>();
        inventory.Phonescriptholder = phone;
        inventory.door = Thing("door", "Door").AddComponent<Animator>();
        // The first extinguisher hit in the tests logs 150.
        inventory.door.SetInteger("Health", 151);
        inventory.keyobject = Thing("key", "Key");
        // These tagged things are held by no field; they exist only to be found by tag.
        Thing("book", "Book");
        inventory.particleholder = new GameObject("book particles");
        inventory.fireextinguisher_obj = Thing("fire extinguisher", "FireExtinguisher");
        Thing("him", "savehim");
        Thing("death zone", "deathzone");
        Thing("bedroom", "Bedroomcam");
        Thing("bathroom", "Bathroomcam");
        inventory.Note = Hidden("note");
        inventory.sbar = Hidden("note bar");
        inventory.hitdoortext = Hidden("hit-door text");
        inventory.holder_fireextinguisher = Hidden("extinguisher in hand");
        inventory.phoneobjnote = Hidden("phone note");
        inventory.phonehandleobj = Hidden("phone handle");
    }

    /// <summary>
    /// The Camera_lookat_player script follows the player; on sets whether the camera starts
    /// enabled.
    /// </summary>
    private static Camera View(string name, Vector3 position, bool on)
    {
        var view = new GameObject(name);
        view.transform.position = position;
        view.AddComponent<Camera_lookat_player>().target = player.transform;
        var camera = view.AddComponent<Camera>();
        camera.enabled = on;
        return camera;
    }

    /// <summary>
    /// A tagged object at the origin whose one Collider Play passes in fake touches.
    /// </summary>
    private static GameObject Thing(string name, string tag)
    {
        var thing = new GameObject(name) { tag = tag };
        thing.AddComponent<Collider>();
        return thing;
    }

    private static GameObject Hidden(string name)
    {
        var hidden = new GameObject(name);
        hidden.SetActive(false);
        return hidden;
    }
}
