// Example host: does Unity's part for one screen. It builds the screen's objects as its scene
// would hold them, reads host events from standard input, one a line, and runs frames on the
// engine stand-in.
using System;
using System.Linq;
using JigsawPro;
using TeldaVel.DrawingAndColoring.Logic;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
    /// <summary>
    /// The behaviour that press events call; each screen branch of Build sets it.
    /// </summary>
    static MonoBehaviour script;
    /// <summary>
    /// Build clears this, so the first event that is not a setting runs one frame first, and every
    /// Start sees the settings given before it.
    /// </summary>
    static bool started;

    public static void Main(string[] args)
    {
        // Width and height are set only as a pair; with two arguments the second is ignored.
        if (args.Length > 2)
        {
            Screen.width = int.Parse(args[1]);
            Screen.height = int.Parse(args[2]);
        }
        Build(args[0]);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Handle(line);
        }
        Dump();
    }

    // A new scene holding the screen's objects; the first frame waits for the first event.
    public static void Build(string screen)
    {
        // Reset comes first, so objects, coroutines and time from an earlier Build are gone before
        // the new scene is made.
        PlayerLoop.Reset();
        started = false;
        // A fresh shared Config is made, so mode, theme and level from an earlier screen do not
        // carry over.
        Config.sharedConfig = new Config { NLevelsInTheme = 3 };
        menu.selectMode = 0;
        float centerX = Screen.width / 2f, centerY = Screen.height / 2f;
        // With the camera at the center and orthographicSize half the height, ScreenToWorldPoint
        // maps pixels one to one: on 1920 by 1080 a click at (120, 540) gives (960, 540) + (120 -
        // 960, 0) * 1 = (120, 540).
        var camera = Placed("Main Camera", centerX, centerY).AddComponent<Camera>();
        camera.orthographicSize = centerY;
        // Their sources print the object names when played, which gives the sound ButtonSound and
        // sound Music lines.
        var button = new GameObject("ButtonSound");
        button.AddComponent<AudioSource>();
        button.AddComponent<AudioClips>();
        var music = new GameObject("Music");
        music.AddComponent<AudioSource>();
        music.AddComponent<AudioSources>();

        if (screen == "xylophone" || screen == "drum")
        {
            Placed("Image", centerX, centerY).AddComponent<Image>().sprite = new Sprite { name = screen };
            var instrument = new GameObject("SimpleInstrument").AddComponent<SimpleInstrument>();
            instrument.keys = new GameObject[screen == "drum" ? 4 : 8];
            for (int i = 0; i < instrument.keys.Length; i++)
            {
                // Key i lies at x = (i + 0.5) * width / keys, y = height / 2.
                var key = Placed("Key" + i, Screen.width * (i + 0.5f) / instrument.keys.Length, centerY);
                // Boxes are the key spacing less 20 wide (integer division) and half the screen
                // high: 8 keys on 1920 give a spacing of 240 and boxes 220 wide, so Key0 at x =
                // 120 covers 10 to 230.
                key.AddComponent<BoxCollider2D>().size = new Vector2(Screen.width / instrument.keys.Length - 20, centerY);
                key.AddComponent<Animator>();
                key.AddComponent<AudioSource>();
                instrument.keys[i] = key;
            }
            script = instrument;
        }
        else if (screen == "theme")
        {
            // y = height - 100, so 980 on a 1080 high screen, as the layout tests expect.
            Placed("back", 100, Screen.height - 100);
            script = new GameObject("ThemeSelect").AddComponent<ThemeSelect>();
        }
        else if (screen == "album")
        {
            Placed("back", 100, Screen.height - 100);
            // The spare ShapesManager sits on a prefab outside the scene; the lost event finds the
            // scene's own one by name.
            var back = Prefab("ShapesManagerBack");
            Albums(new GameObject("ShapesManager").AddComponent<ShapesManager>());
            Albums(back.AddComponent<ShapesManager>());
            var album = new GameObject("SelectAlbum").AddComponent<SelectAlbum>();
            album.ShapesManagerBack = back;
            script = album;
        }
        else if (screen == "victory")
        {
            Placed("NextLevel", Screen.width - 200, 150);
            Placed("bg", centerX, centerY);
            Placed("shine", centerX, centerY);
            Placed("background", centerX, centerY).AddComponent<Image>().enabled = false;
            var levels = new GameObject("LevelManager").AddComponent<LevelManager>();
            // Sprite names carry the theme and level counted from 1, so theme 2, level 3 gives
            // ColorBlock2-3 and Classic2-3.
            for (int theme = 1; theme <= 3; theme++)
            {
                var colorBlock = new CBAlbum();
                var classic = new ClassicAlbum();
                for (int level = 1; level <= 3; level++)
                {
                    colorBlock.Levels.Add(new CBLevel { Pic = new Sprite { name = $"ColorBlock{theme}-{level}" } });
                    classic.Levels.Add(new ClassicLevel { Pic = new Sprite { name = $"Classic{theme}-{level}" } });
                }
                levels.ColorBlockAlbums.Add(colorBlock);
                levels.ClassicAlbums.Add(classic);
            }
            var effect = new GameObject("SuccessEfect").AddComponent<SuccessEfect>();
            effect.Canvas = Placed("Canvas", centerX, centerY);
            // Each public field of SuccessEfect whose name ends in Prefb gets a prefab named
            // without that ending, so FooPrefb would get Foo.
            foreach (var field in typeof(SuccessEfect).GetFields().Where(f => f.Name.EndsWith("Prefb")))
            {
                field.SetValue(effect, Prefab(field.Name.Replace("Prefb", "")));
            }
            var vectory = new GameObject("Vectory").AddComponent<Vectory>();
            vectory.image = Placed("picture", centerX, centerY).AddComponent<Image>();
            vectory.nextLevel = GameObject.Find("NextLevel");
            vectory.cakeBg1 = new Sprite { name = "cakeBg1" };
            vectory.cakeBg2 = new Sprite { name = "cakeBg2" };
            script = vectory;
        }
    }

    /// <summary>
    /// Settings events in the first switch act without running a frame; any other event first runs
    /// the pending start frame, then acts.
    /// </summary>
    public static void Handle(string line)
    {
        // A blank line yields no words, so FirstOrDefault gives null and the line is ignored; runs
        // of spaces split as one.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        var config = Config.sharedConfig;
        switch (words.FirstOrDefault())
        {
            case null:
                return;
            case "mode":
                config.GameMode = Enum.Parse<GameMode>(words[1]);
                return;
            case "theme":
                config.CurrentTheme = int.Parse(words[1]);
                return;
            case "level":
                config.CurrentLevel = int.Parse(words[1]);
                return;
            case "levels":
                config.NLevelsInTheme = int.Parse(words[1]);
                return;
            case "selectmode":
                menu.selectMode = int.Parse(words[1]);
                return;
            case "mute":
                GameObject.Find("Music").GetComponent<AudioSource>().mute = true;
                return;
            case "lost":
                GameObject.Find("ShapesManager").GetComponent<ShapesManager>().albums[0].shapes[0].gamePrefab = null;
                return;
            case "text":
            case "grid":
                // words[1] is a float and words[2] an int; the rest goes to BuildSong as text
                // joined by spaces or as ints.
                var song = new Song();
                if (words[0] == "text")
                {
                    song.BuildSong(string.Join(" ", words.Skip(3)), float.Parse(words[1]), int.Parse(words[2]));
                }
                else
                {
                    song.BuildSong(words.Skip(3).Select(int.Parse).ToArray(), float.Parse(words[1]), int.Parse(words[2]));
                }
                Console.WriteLine($"notes {string.Join(" ", song.Notes)} at {string.Join(" ", song.Time4Note.Select(t => t.ToString("0.##")))}");
                return;
        }
        // With mode Classic then press GoBack, the mode is set without a frame, and the press runs
        // the first frame, where Start sees Classic.
        if (!started)
        {
            started = true;
            PlayerLoop.Frame();
        }
        switch (words[0])
        {
            case "touch":
                // The touch stays until release, so later frames, as in wait, see a held finger.
                Input.touch = new Touch { position = new Vector2(float.Parse(words[1]), float.Parse(words[2])) };
                PlayerLoop.Frame();
                break;
            case "click":
                Input.mousePosition = new Vector3(float.Parse(words[1]), float.Parse(words[2]), 0);
                // The button counts as pressed for this one frame only, as a down frame does.
                Input.mouseDown = true;
                PlayerLoop.Frame();
                Input.mouseDown = false;
                break;
            case "escape":
                Input.escape = true;
                PlayerLoop.Frame();
                break;
            case "release":
                Input.touch = null;
                Input.escape = false;
                break;
            case "wait":
                // Frames of 0.02 seconds run until that much time has passed: wait 0.2 runs ten.
                PlayerLoop.Run(float.Parse(words[1]));
                break;
            case "press":
                // Later words become int arguments: press GoLevelSelect 2 calls the script's
                // public GoLevelSelect(2).
                script.GetType().GetMethod(words[1]).Invoke(script, words.Skip(2).Select(w => (object)int.Parse(w)).ToArray());
                break;
            default:
                Console.WriteLine("unknown event: " + line);
                break;
        }
    }

    /// <summary>
    /// Walks objects directly, so inactive objects are listed but prefabs, removed from the list,
    /// are not.
    /// </summary>
    public static void Dump()
    {
        foreach (var o in PlayerLoop.objects)
        {
            string line = $"{o.name} active={o.activeSelf} position={o.transform.position} scale={o.transform.localScale}";
            var image = o.GetComponent<Image>();
            if (image != null)
            {
                line += $" sprite={image.sprite?.name} enabled={image.enabled}";
            }
            var animator = o.GetComponent<Animator>();
            if (animator != null)
            {
                line += " state=" + animator.state;
            }
            Console.WriteLine(line);
        }
        var config = Config.sharedConfig;
        Console.WriteLine($"config mode={config.GameMode} theme={config.CurrentTheme} level={config.CurrentLevel}");
    }

    static GameObject Placed(string name, float x, float y)
    {
        var placed = new GameObject(name);
        placed.transform.position = new Vector3(x, y, 0);
        return placed;
    }

    // A prefab is an object kept outside the scene, for copies to be made of it.
    static GameObject Prefab(string name)
    {
        var prefab = new GameObject(name);
        PlayerLoop.objects.Remove(prefab);
        return prefab;
    }

    // Three albums of two shapes, each with its picture's prefab.
    static void Albums(ShapesManager manager)
    {
        // Each manager gets its own prefabs under the same names, Shape0-0 to Shape2-1.
        for (int i = 0; i < 3; i++)
        {
            var album = new ShapesManager.Album();
            album.shapes.Add(new ShapesManager.Shape { gamePrefab = Prefab($"Shape{i}-0") });
            album.shapes.Add(new ShapesManager.Shape { gamePrefab = Prefab($"Shape{i}-1") });
            manager.albums.Add(album);
        }
    }
}
