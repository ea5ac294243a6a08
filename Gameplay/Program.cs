// The start: the host's part for the scene "Gameplay". It builds the scene from the scripts of src/,
// wired as Unity's inspector would wire it, then carries out one command a line from standard input
// and prints the state line after each.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Handles that Build sets so Do and State can reach the scene objects without searching. Every
/// scene load runs Build again, which assigns each of them anew.
/// </summary>
public static class Gameplay
{
    static GameObject menu, ingame, failed, boats, gecis, rewarded, boat, shield, balloon;
    static REKOR rekor;

    public static void Main()
    {
        // The first state line is printed after the scene loads, then one reply per input line
        // until ReadLine returns null at the end of input.
        Console.WriteLine(Load());
        for (string line; (line = Console.ReadLine()) != null;)
        {
            Console.WriteLine(Do(line));
        }
    }

    // Registers the scene and loads it through the call restartgame makes; returns the state line.
    public static string Load()
    {
        // LoadScene looks the name up in this dictionary, so Build must be registered before the
        // load or the lookup throws. Loading again overwrites the same entry.
        SceneManager.scenes["Gameplay"] = Build;
        SceneManager.LoadScene("Gameplay");
        return State();
    }

    /// <summary>
    /// Every inspector field is set here, before any Awake or Start, because LoadScene calls
    /// Host.Wake only after Build returns. The failed and boat canvases start inactive, so
    /// Host.Live and tag searches skip them until something activates them.
    /// </summary>
    static void Build()
    {
        // The MainCamera tag lets Camera.main find this object. Its x and y are where screen point
        // (540, 960) lands in ScreenToWorldPoint.
        GameObject camera = At(new GameObject("Main Camera") { tag = "MainCamera" }, 0, 0, -10);
        camera.AddComponent<Camera>();
        menu = new GameObject("MainCanvas");
        ingame = new GameObject("InGameCanvas");
        failed = new GameObject("FailedCanvas");
        failed.SetActive(false);
        boats = new GameObject("BoatCanvas");
        boats.SetActive(false);
        gecis = new GameObject("geçiş");
        rewarded = new GameObject("RewardedButton");

        shield = new GameObject("Shield");
        shield.AddComponent<Rigidbody2D>();
        shield.AddComponent<dragshield>();
        shield.AddComponent<stayinside>();

        // A level: an obstacle halfway up and the LevelEnd trigger at its top.
        GameObject level = new GameObject("Level", true) { tag = "levels" };
        // With the prefab's end at 10 and levelHeight 10, the first clone sits at y 30
        // (nextLevelPos's default), so its obstacle is at 35, its end at 40, and the next level at
        // 40.
        Part(level, "Obstacle", 5);
        Part(level, "LevelEnd", 10);
        GameObject managers = new GameObject("GameManager");
        LevelsManager levelsManager = managers.AddComponent<LevelsManager>();
        levelsManager.levelPrefabs = new[] { level };
        levelsManager.levelHeight = 10;
        managers.AddComponent<GameManager>().lm = levelsManager;

        // The balloon starts at y 1, which is the balloon value State prints after a fresh load.
        balloon = At(new GameObject("Balloon"), 0, 1, 0);
        GameObject ui = new GameObject("UIManager");
        Balloon script = balloon.AddComponent<Balloon>();
        script.failedui = failed;
        script.ingameui = ingame;
        script.failedscoretext = failed.AddComponent<Text>();
        script.uimanager = ui;
        script.rewardedbtn_obj = rewarded;
        script.geçiş = gecis;
        rekor = balloon.AddComponent<REKOR>();
        rekor.mesafeYazi = ingame.AddComponent<Text>();
        rekor.skormesafeYazi = ingame.AddComponent<Text>();
        rekor.mesafeYazi2 = failed.AddComponent<Text>();
        rekor.skormesafeYazi2 = failed.AddComponent<Text>();
        balloon.AddComponent<Collider2D>();

        Uiscripts uiscripts = ui.AddComponent<Uiscripts>();
        boat = new GameObject("Boat");
        uiscripts.boat = boat;
        uiscripts.handler = balloon;
        uiscripts.canvas = menu;
        uiscripts.ingamecanvas = ingame;
        uiscripts.boatcanvas = boats;
        // Reflection fills the public fields boat1 to boat7 with sprites named after their fields,
        // so State's boat value tells which field the renderer's sprite came from. A missing field
        // name would make GetField return null and SetValue throw.
        for (int i = 1; i <= 7; i++)
        {
            typeof(Uiscripts).GetField("boat" + i).SetValue(uiscripts, new Sprite { name = "boat" + i });
        }
        boat.AddComponent<SpriteRenderer>().sprite = uiscripts.boat1;

        Restartlevel restart = ui.AddComponent<Restartlevel>();
        restart.failedcanvas = failed;
        restart.camera = camera;
        restart.handler = balloon;
        restart.ingamecanvas = ingame;
        restart.maincanvas = menu;
        restart.levelsmanagers = managers;
        // Spawner1 is at (-1.5, 6) and spawner2 at (1.5, 8).
        restart.spawner1 = At(new GameObject("Spawner1"), -1.5f, 6, 0);
        restart.spawner2 = At(new GameObject("Spawner2"), 1.5f, 8, 0);
        // As a prefab, the default obstacle stays out of sceneObjects and tag searches until it is
        // cloned.
        restart.defobs = new GameObject("DefaultObstacle", true) { tag = "Obstacle" };
        restart.defobs.AddComponent<Collider2D>();

        new GameObject("Ads").AddComponent<Ads>();
        new GameObject("Banner").AddComponent<banner>();
    }

    static GameObject At(GameObject gameObject, float x, float y, float z)
    {
        gameObject.transform.position = new Vector3(x, y, z);
        return gameObject;
    }

    // A part of a level prefab with a trigger collider, tagged as named, at height y in the level.
    static void Part(GameObject level, string tag, float y)
    {
        // The prefab flag keeps the part out of the scene until a level clone copies it. Parenting
        // comes before localPosition, so y counts from the level's origin.
        GameObject part = new GameObject(tag, true) { tag = tag };
        part.AddComponent<Collider2D>();
        part.transform.SetParent(level.transform);
        part.transform.localPosition = new Vector3(0, y, 0);
    }

    // The scene's live component whose type has that name, or null.
    public static Component Live(string type) => Host.Live().FirstOrDefault(c => c.GetType().Name == type);

    // Carries out one command; returns the state line, or one line saying why it can't.
    public static string Do(string line)
    {
        // Empty entries are dropped, so extra spaces don't matter. An empty line leaves command
        // null and gets the unknown-command reply.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string command = words.FirstOrDefault();
        // Every command but frame advances one frame. "frame N" advances N, and a negative N runs
        // none but still prints the state.
        int frames = 1;
        if (command == "tap" && words.Length == 3)
        {
            Component component = Live(words[1]);
            // Type.EmptyTypes matches only public methods without parameters. A missing component
            // or method gets the reply below instead.
            MethodInfo method = component?.GetType().GetMethod(words[2], Type.EmptyTypes);
            if (method == null)
            {
                return "no " + words[1] + " with a button " + words[2] + " in the scene";
            }
            method.Invoke(component, null);
        }
        else if (command == "touch" && words.Length == 4 && Enum.TryParse(words[1], out TouchPhase phase) && Number(words[2], out float x) && Number(words[3], out float y))
        {
            // InvariantCulture parsing means "0.5" reads the same on every machine. The touch is
            // cleared after this command's frames, so it lasts one frame.
            Input.touches = new[] { new Touch { phase = phase, position = new Vector2(x, y) } };
        }
        else if (command == "rise" && words.Length == 2 && Number(words[1], out float height))
        {
            balloon.transform.position = new Vector3(0, height, 0);
        }
        else if (command == "hit" && words.Length == 2)
        {
            // This is the first active scene object with that tag. Prefab parts only qualify once
            // a level clone brings them into the scene.
            Collider2D other = GameObject.FindGameObjectWithTag(words[1])?.GetComponent<Collider2D>();
            if (other == null)
            {
                return "no live object tagged " + words[1] + " for the balloon to meet";
            }
            Host.Trigger(balloon, other);
        }
        else if (command != "frame" || words.Length > 2 || (words.Length == 2 && !int.TryParse(words[1], out frames)))
        {
            return "unknown command: " + line;
        }
        for (int i = 0; i < frames; i++)
        {
            // Host.Frame runs Wake first, so components added since the last frame get Awake and
            // Start before their Update.
            Host.Frame();
        }
        Input.touches = new Touch[0];
        return State();
    }

    static bool Number(string word, out float value) => float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out value);

    /// <summary>
    /// This reads only the object's own flag; a parent's state isn't considered.
    /// </summary>
    static string On(GameObject gameObject) => gameObject.activeSelf ? "on" : "off";

    static string State()
    {
        // The 0.## format shows at most two decimals, and Invariant uses a "." point: 0.5 prints
        // 0.5 and 1.0 prints 1.
        Vector3 at = shield.transform.position;
        // Only active, level-tagged scene objects are listed. Missing PlayerPrefs keys print 0.
        string levels = string.Join(",", GameObject.FindGameObjectsWithTag("levels").Select(l => l.transform.position.y.ToString(CultureInfo.InvariantCulture)));
        return FormattableString.Invariant($"time={Time.timeScale} menu={On(menu)} ingame={On(ingame)} failed={On(failed)} boats={On(boats)} gecis={On(gecis)} rewarded={On(rewarded)} boat={boat.GetComponent<SpriteRenderer>().sprite.name} shield={at.x:0.##},{at.y:0.##} balloon={balloon.transform.position.y:0.##} distance={rekor.mesafeYazi.text}/{rekor.skormesafeYazi.text} distance2={rekor.mesafeYazi2.text}/{rekor.skormesafeYazi2.text} levels={levels} obstacles={GameObject.FindGameObjectsWithTag("Obstacle").Length} hiscore={PlayerPrefs.GetInt("hiscore")} counter={PlayerPrefs.GetInt("reklamSayaci")} block={PlayerPrefs.GetInt("block")}");
    }
}
