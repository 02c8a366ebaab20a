// The start: plays the Unity engine's part for the scripts. It builds each scene in code, turns
// each typed line into one frame of keys, collisions, triggers, touches and clicks, and prints
// what the scripts did.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Game
{
    public static string Scene;
    // The ground while the player touches it
    static Collision2D touching;

    /// <summary>
    /// Loads the scene named by the first argument, or Menu, then runs each line of standard input
    /// as one frame and prints its report; it stops at the end of input or after a frame in which a
    /// script asked to quit, whose report is still printed first.
    /// </summary>
    public static void Main(string[] args)
    {
        Load(args.Length > 0 ? args[0] : "Menu");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Console.WriteLine(Frame(line));
            if (Application.quitRequested)
            {
                Console.WriteLine("The game asked to quit.");
                return;
            }
        }
    }

    public static void Load(string scene)
    {
        // The builder is set on every load because LoadScene clears the old objects, resets
        // timeSinceLevelLoad and then calls build directly, so tests that call Load without Main
        // need it too.
        SceneManager.build = Build;
        SceneManager.LoadScene(scene);
    }

    // Builds a scene with the objects that the scripts look up and the jobs need
    static void Build(string scene)
    {
        Scene = scene;
        // Dropped so the ground of the old scene is not sent as OnCollisionStay2D into the new
        // one.
        touching = null;
        if (scene == "Menu")
        {
            // The menu has three buttons and no player; the tests expect clicking Start to leave
            // Level loaded and clicking Touch to leave Level Touch loaded.
            var start = Add<MainMenu>("Start");
            start.Name = "Level";
            start.gameObject.AddComponent<Button>().onClick = start.StartGame;
            var exit = Add<MainMenu>("Exit");
            exit.gameObject.AddComponent<Button>().onClick = exit.Exit;
            var touch = Add<ChangeScene>("Touch");
            touch.Scene = "Level Touch";
            touch.gameObject.AddComponent<Button>().onClick = touch.SceneCH;
            return;
        }
        if (scene != "Level" && scene != "Level Touch")
        {
            throw new ArgumentException("No scene named " + scene);
        }
        var body = Add<Rigidbody2D>("Player", 0, 1);
        new GameObject("Spawn").transform.position = new Vector3(0, 1, 0);
        body.gameObject.AddComponent<Collider2D>();
        // Two sources in this order; the tests expect the first to hold HitSound and the second
        // Fall, and GetComponents returns them in the order they were added.
        body.gameObject.AddComponent<AudioSource>();
        body.gameObject.AddComponent<AudioSource>();
        if (scene == "Level")
        {
            var player = body.gameObject.AddComponent<Player>();
            player.HitSound = Clip("HitSound");
            player.Fall = Clip("Fall");
        }
        else
        {
            // The touch level swaps in Player_Android and adds Left, Right and Jump, which Frame
            // reaches by name through press and release.
            var player = body.gameObject.AddComponent<Player_Android>();
            player.HitSound = Clip("HitSound");
            player.Fall = Clip("Fall");
            Add<LeftButton>("Left");
            Add<RightButton>("Right");
            Add<JUMP>("Jump");
        }
        Add<Camera>("Main Camera", 0, 1, -10).gameObject.AddComponent<CameraFollow>();
        Add<Collider2D>("Ground").gameObject.layer = 8;
        Add<Collider2D>("Wall", 5, 1);
        Add<Respawn>("Respawn", 0, -20);
        // Teleport at x 10 targets the object named Far at x 160; the tests see the first entry
        // move the player to x 100 and the second reach Far.
        Add<Teleport>("Teleport", 10, 1).Object = "Far";
        new GameObject("Far").transform.position = new Vector3(160, 1, 0);
        var end = Add<EndScreen>("End", 30, 1);
        end.textobj = Add<TextMesh>("Timer", 30, 5).gameObject;
        end.gameObject.AddComponent<AudioSource>();
        end.Congratulations = Clip("Congratulations");
        var menu = Add<ChangeScene>("Menu");
        menu.Scene = "Menu";
        menu.gameObject.AddComponent<Button>().onClick = menu.SceneCH;
    }

    // A new object at x, y, z with a component of type T
    static T Add<T>(string name, float x = 0, float y = 0, float z = 0) where T : Component, new()
    {
        var gameObject = new GameObject(name);
        gameObject.transform.position = new Vector3(x, y, z);
        return gameObject.AddComponent<T>();
    }

    // A blank placeholder clip
    static AudioClip Clip(string name)
    {
        return new AudioClip { name = name };
    }

    // A collision of the player with the named object, touching along normal
    static Collision2D Hit(string name, Vector2 normal, float speed)
    {
        // Only the y of relativeVelocity is set, so its magnitude is the absolute speed, e.g.
        // land=16.5 gives 16.5; the one contact normal is up for landing and right for bumps, and
        // Find gives null for an unknown name.
        return new Collision2D { gameObject = GameObject.Find(name), relativeVelocity = new Vector2(0, speed), contacts = new[] { new ContactPoint2D { normal = normal } } };
    }

    static float Number(string text)
    {
        // Invariant culture so 0.2 parses with a point on any locale; a null value from a word
        // without = throws.
        return float.Parse(text, CultureInfo.InvariantCulture);
    }

    // Runs one typed line as one frame and tells what happened in it
    public static string Frame(string line)
    {
        // Frame length defaults to 0.02 s; wait= changes it for the whole line wherever it
        // appears.
        float deltaTime = 0.02f;
        // Input words act at once while parsing, but collisions, triggers, presses and clicks are
        // queued and run in typed order inside the physics step of Engine.Frame, after Start has
        // run on new scripts.
        var events = new List<Action>();
        var player = GameObject.Find("Player");
        foreach (string word in line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
        {
            string[] parts = word.Split('=');
            string value = parts.Length > 1 ? parts[1] : null;
            switch (parts[0])
            {
                case "Horizontal":
                    Input.SetAxis("Horizontal", Number(value));
                    break;
                case "v":
                    string[] velocity = value.Split(',');
                    player.GetComponent<Rigidbody2D>().velocity = new Vector2(Number(velocity[0]), Number(velocity[1]));
                    break;
                case "land":
                    events.Add(() =>
                    {
                        // Kept in touching so each later frame gets OnCollisionStay2D until leave;
                        // with no number the speed is 0.
                        touching = Hit("Ground", Vector2.up, value == null ? 0 : Number(value));
                        player.SendMessage("OnCollisionEnter2D", touching);
                    });
                    break;
                case "leave":
                    events.Add(() =>
                    {
                        // Sends the stored collision, which is null if nothing landed before, then
                        // stops the stay messages.
                        player.SendMessage("OnCollisionExit2D", touching);
                        touching = null;
                    });
                    break;
                case "bump":
                    // Defaults to Wall; bump=Ground hits the ground sideways, with normal right,
                    // which the tests expect not to allow a jump.
                    events.Add(() => player.SendMessage("OnCollisionEnter2D", Hit(value ?? "Wall", Vector2.right, 0)));
                    break;
                case "enter":
                    // Appending :Player gives the second name a default: enter=Respawn yields
                    // Respawn and Player, while enter=Respawn:Wall yields Respawn and Wall, the
                    // extra Player being ignored; the first object gets the trigger with the
                    // second one's collider.
                    string[] names = (value + ":Player").Split(':');
                    events.Add(() => GameObject.Find(names[0]).SendMessage("OnTriggerEnter2D", GameObject.Find(names[1]).GetComponent<Collider2D>()));
                    break;
                case "press":
                    events.Add(() => GameObject.Find(value).GetComponent<IPointerDownHandler>().OnPointerDown(new PointerEventData()));
                    break;
                case "release":
                    events.Add(() => GameObject.Find(value).GetComponent<IPointerUpHandler>().OnPointerUp(new PointerEventData()));
                    break;
                case "click":
                    events.Add(() => GameObject.Find(value).GetComponent<Button>().onClick());
                    break;
                case "wait":
                    deltaTime = Number(value);
                    break;
                default:
                    // Any other word must be a KeyCode name, matched case-sensitively; Enum.Parse
                    // throws for anything else.
                    Input.PressKey(Enum.Parse<KeyCode>(word));
                    break;
            }
        }
        var body = player?.GetComponent<Rigidbody2D>();
        if (body != null)
        {
            // Cleared before the frame so Report and the tests see only the force and torque added
            // in this frame, and likewise only the sounds started in it.
            body.addedForce = new Vector2(0, 0);
            body.addedTorque = 0;
        }
        AudioSource.started.Clear();
        Engine.Frame(deltaTime, () =>
        {
            // Stay goes before the queued events, so the frame that lands gets Enter without Stay,
            // and the frame that leaves gets Stay then Exit.
            if (touching != null)
            {
                player.SendMessage("OnCollisionStay2D", touching);
            }
            events.ForEach(e => e());
        });
        return Report();
    }

    static string Report()
    {
        // Parts are joined by " | ", so the first default frame of Level starts "0.02 s | Level";
        // player, camera and timer parts appear only in the levels, and each started sound adds
        // its name and volume.
        var report = new List<string> { Time.timeSinceLevelLoad.ToString("F2") + " s", Scene };
        var body = GameObject.Find("Player")?.GetComponent<Rigidbody2D>();
        if (body != null)
        {
            report.Add("player " + body.transform.position + " force " + body.addedForce + " torque " + body.addedTorque.ToString("F2"));
            report.Add("camera " + Camera.main.transform.position);
            report.Add("timer " + GameObject.Find("Timer").GetComponent<TextMesh>().text);
        }
        foreach (var (clip, volume) in AudioSource.started)
        {
            report.Add("sound " + clip.name + " " + volume.ToString("F2"));
        }
        return string.Join(" | ", report);
    }
}
