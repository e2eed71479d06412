// The start: does the engine's part. It loads the scene as Unity would from the scene file, then
// reads one command a line, passes it on as NGUI or the phone would, runs a frame and prints what
// the screen shows.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public class Scene {
    /// <summary>
    /// Returned or printed instead of a screen when a command is unknown or its arguments are
    /// missing or malformed.
    /// </summary>
    public const string Commands = "commands: left, right, load, close, press, shake X Y Z, color N, "
        + "mute on|off, pitch V, volume V, camera on|off, scene, url, ad";
    /// <summary>
    /// The acceleration restored after each shake, so a shake lasts one frame.
    /// </summary>
    static readonly Vector3 rest = new Vector3(0, 0, -1);

    public List<GameObject> objects = new List<GameObject>();
    public AudioPlayerPRO audio;
    public GamePRO game;
    public SelectPRO select;
    public WebCamHandler webCam;
    public LoadLevel sceneButton;
    public OpenUrl storeButton;
    public AdMob adMob;

    public static void Main() {
        Scene scene = Load();
        Console.WriteLine(scene.Show());
        string line;
        // ReadLine gives null at end of input, which ends the program.
        while ((line = Console.ReadLine()) != null) {
            try {
                Console.WriteLine(scene.Run(line));
            } catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException) {
                Console.WriteLine(Commands);
            }
        }
    }

    /// <summary>
    /// Creates the objects and sets the inspector fields, lets setUp change them, then sends Awake
    /// to every object and Start after it, with the phone at rest.
    /// </summary>
    public static Scene Load(Action<Scene> setUp = null) {
        Scene scene = new Scene();
        scene.Build();
        // setUp runs before Awake, so fields it changes, such as an empty levelName, are what the
        // scripts see when they wake.
        setUp?.Invoke(scene);
        // Input and Time are static and outlive a scene, so a second Load in the same process
        // starts from the same clock and tilt.
        Input.acceleration = rest;
        Time.time = 0;
        // The outer loop is the message, so every object has had Awake before any gets Start; no
        // activeSelf check is made, so inactive levels wake too.
        foreach (string message in new[] { "Awake", "Start" }) {
            foreach (GameObject obj in scene.objects) {
                obj.SendMessage(message);
            }
        }
        return scene;
    }

    void Build() {
        audio = Add<AudioPlayerPRO>("Audio");
        audio.oneShotSoundsSource = audio.gameObject.AddComponent<AudioSource>();
        audio.loopSoundSource = audio.gameObject.AddComponent<AudioSource>();
        // The array holding both sources is what muting reaches.
        audio.sources = new[] { audio.oneShotSoundsSource, audio.loopSoundSource };
        // ToDictionary throws on two clips with one name, and the lookups below throw when
        // Resources/Sounds lacks attack1, attack2, on1, on2, idle or off.
        Dictionary<string, AudioClip> clips = Resources.LoadAll("Sounds").Cast<AudioClip>().ToDictionary(clip => clip.name);

        game = Add<GamePRO>("Game");
        game.raySprites = Enumerable.Range(1, 5).Select(i => new Sprite { name = "ray" + i }).ToArray();
        game.colorButtons = Enumerable.Range(1, 5).Select(i => Add<UI2DSprite>("Color" + i)).ToArray();
        foreach (UI2DSprite button in game.colorButtons) {
            // Show reads the white button as the lit colour, so a fresh scene shows colour 1.
            button.color = button == game.colorButtons[0] ? Color.white : Color.gray;
        }
        game.levels = Enumerable.Range(1, 3).Select(i => {
            WeaponPRO weapon = Add<WeaponPRO>("Level" + i, false);
            weapon.laserSprite = Add<UI2DSprite>("Laser" + i);
            weapon.laserSprite.sprite2D = game.raySprites[0];
            weapon.effect = New("Effect" + i, false);
            // Matches the 1/60 s step that Frame takes at timeScale 1.
            weapon.accelerometerUpdateInterval = 1f / 60;
            return weapon.gameObject;
        }).ToArray();
        game.levelSounds = new[] { clips["attack1"], clips["attack2"] };
        game.activationSounds = new[] { clips["on1"], clips["on2"] };
        game.idleSound = clips["idle"];
        game.offSound = clips["off"];
        game.defaultColor = LaserColors.Color1;

        select = Add<SelectPRO>("Select");
        select.selectContainer = New("SelectContainer", true);
        select.gameContainer = New("GameContainer", false);
        // Only Item1 starts active, so the carousel opens on item 1.
        select.items = Enumerable.Range(1, 3).Select(i => New("Item" + i, i == 1)).ToArray();

        webCam = Add<WebCamHandler>("WebCam");
        webCam.gameObject.AddComponent<UITexture>().material = new Material();
        sceneButton = Add<LoadLevel>("SceneButton");
        sceneButton.levelName = "Menu";
        storeButton = Add<OpenUrl>("StoreButton");
        storeButton.andoidURL = "market://details?id=com.example.blade";
        adMob = Add<AdMob>("AdMob");
        adMob.interstitialUnitId = "interstitial-unit";
    }

    GameObject New(string name, bool active) {
        GameObject obj = new GameObject();
        obj.name = name;
        obj.SetActive(active);
        objects.Add(obj);
        return obj;
    }

    T Add<T>(string name, bool active = true) where T : Component, new() {
        return New(name, active).AddComponent<T>();
    }

    /// <summary>
    /// One frame: the clock moves on, the active objects get Update and their coroutines go on.
    /// </summary>
    public void Frame() {
        // At timeScale 1 each frame is 1/60 ≈ 0.0167 s; at 0.5 it is 0.0083 s.
        Time.deltaTime = Time.timeScale / 60;
        Time.time += Time.deltaTime;
        // The list is taken before any Update, so an object activated during this frame gets no
        // Update or coroutine step until the next one.
        foreach (GameObject obj in objects.Where(obj => obj.activeSelf).ToList()) {
            obj.SendMessage("Update");
            obj.RunCoroutines();
        }
    }

    /// <summary>
    /// Passes one command on, runs a frame and returns what the screen shows. A tap on a button
    /// of the hidden container reaches nothing.
    /// </summary>
    public string Run(string line) {
        // An empty or all-space line leaves no words, so command is null and only a frame runs.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string command = words.FirstOrDefault();
        string[] hidden = select.gameContainer.activeSelf ? new[] { "left", "right", "load" } : new[] { "close", "press", "color" };
        // A command of the hidden container becomes null: like an empty line, it changes nothing
        // but still runs a frame.
        switch (hidden.Contains(command) ? null : command) {
            case null: break;
            case "left": select.SwitchLeft(); break;
            case "right": select.SwitchRight(); break;
            case "load": select.Load(); break;
            case "close": select.Close(); break;
            case "press":
                // Press then release, i.e. one tap.
                game.activeLevel.SendMessage("OnPress", true);
                game.activeLevel.SendMessage("OnPress", false);
                break;
            case "shake":
                Input.acceleration = new Vector3(Number(words[1]), Number(words[2]), Number(words[3]));
                // The shaken frame; Run's own Frame after the switch then runs at rest, so a shake
                // costs two frames.
                Frame();
                Input.acceleration = rest;
                break;
            // "color 3" sends SwitchColor3; a number with no matching method reaches nothing.
            case "color": game.gameObject.SendMessage("SwitchColor" + words[1]); break;
            case "mute": audio.MuteSounds(words[1] == "on"); break;
            case "pitch": audio.SetLoopPitch(Number(words[1])); break;
            case "volume": audio.SetLoopVolume(Number(words[1])); break;
            // Only "on" starts the camera; any other word stops it, and a bare "camera" fails on
            // words[1] and prints Commands.
            case "camera" when words[1] == "on": webCam.StartWebCam(); break;
            case "camera": webCam.StopWebCam(); break;
            case "scene": sceneButton.gameObject.SendMessage("OnClick"); break;
            case "url": storeButton.gameObject.SendMessage("OnClick"); break;
            case "ad": GamePRO.ShowInterstitialBanner(); break;
            // Returns without running a frame.
            default: return Commands;
        }
        Frame();
        return Show();
    }

    static float Number(string word) {
        // InvariantCulture keeps "0.5" a half whatever the machine's locale.
        return float.Parse(word, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// What the screen shows: carousel or game, the shown item, the blade, its sprite and the lit
    /// colour button.
    /// </summary>
    public string Show() {
        // A null or destroyed weapon tests false, giving "blade off" and "sprite -".
        WeaponPRO weapon = game.currentWeapon;
        return (select.gameContainer.activeSelf ? "game" : "carousel")
            + " | item " + (Array.FindIndex(select.items, item => item.activeSelf) + 1)
            + " | blade " + (weapon && weapon.isActivated ? "on" : "off")
            + " | sprite " + (weapon ? weapon.laserSprite.sprite2D.name : "-")
            + " | colour " + (Array.FindIndex(game.colorButtons, button => button.color.Equals(Color.white)) + 1);
    }
}
