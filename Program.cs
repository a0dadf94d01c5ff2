/*
 * Builds the whole scene in code, hands it to the player loop, then runs frames until the input
 * ends or a quit command arrives. A background thread reads standard input into a blocking queue.
 * The main loop empties that queue before each frame, then passes the real time since the last
 * frame as the frame's delta. Build fills each script's private serialized fields by name through
 * reflection. It keeps the drop and level templates out of the scene's roots, so they stay asleep
 * and unseen by Find. Apply maps each command to a key press, a click on a shown button, a gizmo
 * dump, a printout of the visible tree, or a static MenuItem method whose path equals the command.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using TMPro;
using UnityEditor;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The host's part in place of Unity: builds the scene in code, runs frames at about 60 a second
/// and passes the commands read from standard input as keys and clicks.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Build();
        // The queue lets the reader thread add lines while the main thread takes them, with no
        // lock of its own.
        var commands = new BlockingCollection<string>();
        new Thread(() =>
        {
            string line;
            while ((line = Console.ReadLine()) != null) commands.Add(line.Trim());
            // ReadLine gives null once input is closed, and the added "quit" then ends Main
            // through Apply.
            commands.Add("quit");
        }) { IsBackground = true }.Start();

        var clock = Stopwatch.StartNew();
        while (true)
        {
            // Every queued command is applied before the frame, in arrival order. A "quit" returns
            // at once, so commands queued after it are never applied.
            while (commands.TryTake(out var command))
                if (!Apply(command)) return;
            // The first frame's delta is only the time spent draining commands, because the clock
            // starts after Build. Later deltas are the 16 ms sleep plus the work of the loop.
            Player.Frame((float)clock.Elapsed.TotalSeconds);
            clock.Restart();
            Thread.Sleep(16);
        }
    }

    /// <summary>
    /// Applies one command before the next frame; false stops the game. A button is clicked only
    /// while it is shown.
    /// </summary>
    public static bool Apply(string command)
    {
        var game = GameManager.instance;
        switch (command)
        {
            case "space": Player.Press(KeyCode.Space); break;
            case "s": Player.Press(KeyCode.S); break;
            // GameObject.Find returns only objects active in the hierarchy, so each click here is
            // ignored while its canvas or button is hidden.
            case "start": if (GameObject.Find("StartCanvas") != null) game.StartGame(true); break;
            case "next": if (GameObject.Find("WinCanvas") != null) game.StartGame(false); break;
            case "pause": if (GameObject.Find("PauseButton") != null) game.PressPauseButton(); break;
            case "play": if (GameObject.Find("PlayButton") != null) game.PressPlayButton(); break;
            case "gizmos": Player.DrawGizmos(); break;
            case "look":
                foreach (var root in SceneManager.GetActiveScene().GetRootGameObjects()) Look(root.transform, "");
                break;
            case "quit": return false;
            default:
                // Looks through every type in this assembly for a static method whose MenuItem
                // path equals the command, e.g. "Utils/Load path". Unknown commands invoke
                // nothing. Invoke passes no arguments, so the method must take none.
                var item = typeof(Program).Assembly.GetTypes().SelectMany(t => t.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                    .FirstOrDefault(m => m.GetCustomAttribute<MenuItem>()?.menuItem == command);
                item?.Invoke(null, null);
                break;
        }
        return true;
    }

    // What a renderer would show: the active objects, their place and what they show.
    static void Look(Transform t, string indent)
    {
        var go = t.gameObject;
        // An inactive object is skipped with its whole subtree, because the recursion happens only
        // below this check.
        if (!go.activeSelf) return;
        var raw = go.GetComponent<RawImage>();
        // Text wins over a sprite name, which wins over the raw image's uv offset; with none of
        // them the line ends empty.
        var shows = go.GetComponent<TextMeshProUGUI>()?.text ?? go.GetComponent<Image>()?.sprite?.name ?? (raw != null ? "uv " + raw.uvRect.position : "");
        // The z angle comes from eulerAngles, so it lies in 0..360 and prints rounded to whole
        // degrees.
        Console.WriteLine($"{indent}{go.name} {t.position} {t.rotation.eulerAngles.z:0} {shows}");
        for (int i = 0; i < t.childCount; i++) Look(t.GetChild(i), indent + "  ");
    }

    /// <summary>
    /// Builds the scene and its prefabs, fills the serialized fields as Unity's scene loading
    /// would, and wakes the scripts.
    /// </summary>
    public static GameManager Build()
    {
        var canvas = new GameObject("Canvas");
        var background = Child("Background", canvas);
        // The background scrolls at 0.02 a second in x and 0.01 in y, and the tests check these
        // amounts after one second.
        Add<BackGroundScroller>(background, "_img", background.AddComponent<RawImage>(), "_x", 0.02f, "_y", 0.01f);
        var plantObject = Child("Plant", canvas, 0, 150);
        plantObject.AddComponent<Image>();
        // The plant gets seven sprites, named Plant0 to Plant6.
        var plant = Add<Plant>(plantObject, "PlantImages", Sprites("Plant", 7), "StartLevel", 3);

        // FlyArea needs a RectTransform to hold a rect. With its position at (0,250), the rect
        // from (-150,-50) of size (300,100) spans x -150..150 and y 200..300.
        var area = new GameObject("FlyArea", typeof(RectTransform));
        area.transform.parent = canvas.transform;
        area.transform.position = new Vector3(0, 250);
        ((RectTransform)area.transform).rect = new Rect(new Vector2(-150, -50), new Vector2(300, 100));
        var flies = new GameObject[3];
        for (int i = 0; i < flies.Length; i++)
        {
            // The flies start at x -100, 0 and 100 at height 250, all inside the fly area.
            flies[i] = Child("Fly" + (i + 1), canvas, -100 + 100 * i, 250);
            var sprites = Sprites("Fly", 2);
            flies[i].AddComponent<Image>().sprite = sprites[0];
            Add<FlyAnimation>(flies[i], "flySprites", sprites);
            Add<RandomFly>(flies[i], "sourceRandomPath", area.transform, "speed", 60f);
            // Deactivated flies are not woken by Player.Load. SetActive(true) wakes them later,
            // once they are in the scene.
            flies[i].SetActive(false);
        }

        var levelSpawn = Child("LevelSpawn", canvas);
        var spawnPoint = Child("SpawnPoint", canvas, 0, 600);
        var startCanvas = Child("StartCanvas", canvas);
        var winCanvas = Child("WinCanvas", canvas);
        var textLevel = Text("TextLevel", winCanvas, 0, 300);
        var sparkles = Child("WinningSparkles", canvas, 0, 300);
        var tutorialRoot = Child("TutorialRoot", canvas);
        var winsObj = Child("WinSign", tutorialRoot, -120, 180);
        winsObj.AddComponent<Image>().sprite = new Sprite { name = "Win" };
        var loseObj = Child("LoseSign", tutorialRoot, 120, 180);
        loseObj.AddComponent<Image>().sprite = new Sprite { name = "Lose" };
        var btn = Child("SpaceButton", tutorialRoot, 0, 50).AddComponent<Button>();
        var tutorialText = Child("TutorialText", tutorialRoot, 0, 500);
        // Hidden after its children are made, so the signs, button and text are neither woken nor
        // found until the root is shown.
        tutorialRoot.SetActive(false);
        var pauseButton = Child("PauseButton", canvas, 200, 700);
        // The play button sits where the pause button does. Both start hidden, so "pause" and
        // "play" do nothing until the game shows them.
        var playButton = Child("PlayButton", canvas, 200, 700);
        var hightScore = Text("HighScore", canvas, 0, 750);
        var textCurrentLevel = Text("TextCurrentLevel", canvas, -200, 700);
        var wait = Child("Wait", canvas);
        foreach (var hidden in new[] { pauseButton, playButton, textCurrentLevel.gameObject, wait })
            hidden.SetActive(false);

        var sound = new GameObject("SoundManager");
        // Each sound is a child object named after it, and AudioSource.Play prints that name, e.g.
        // "Sound play: Win".
        Add<SoundManager>(sound, "bgAudio", Audio("Music", sound), "_leftFlip", Audio("LeftFlip", sound), "_rightFlip", Audio("RightFlip", sound),
            "_win", Audio("Win", sound), "_lose", Audio("Lose", sound));

        var manager = new GameObject("GameManager");
        // The first level template ends in a win on its left branch, the second on its right.
        Add<GameManager>(manager, "drop", DropPrefab(), "plant", plant, "levelSpawn", levelSpawn.transform, "spawnPoint", spawnPoint.transform,
            "levels", new List<Level> { LevelPrefab("Level", true), LevelPrefab("Level2", false) }, "startCanvas", startCanvas, "winCanvas", winCanvas, "flies", flies,
            "winningSparkles", sparkles, "textLevel", textLevel, "winsObj", winsObj, "loseObj", loseObj, "btn", btn,
            "tutorialRoot", tutorialRoot, "tutorialText", tutorialText, "pauseButton", pauseButton, "playButton", playButton,
            "hightScore", hightScore, "textCurrentLevel", textCurrentLevel, "wait", wait);

        // Only these three roots form the scene. The drop and level templates stay outside it, so
        // they never wake or update and GameObject.Find never returns them.
        Player.Load(canvas, sound, manager);
        return manager.GetComponent<GameManager>();
    }

    /// <summary>
    /// The drop template is never added to the scene's roots and serves only as an original to
    /// clone.
    /// </summary>
    static Drop DropPrefab()
    {
        var drop = new GameObject("Drop");
        drop.AddComponent<Image>().sprite = new Sprite { name = "Drop" };
        return drop.AddComponent<Drop>();
    }

    // A first path to a fork whose left path ends in a win and right path in a lose, or the other
    // way round.
    static Level LevelPrefab(string name, bool winLeft)
    {
        var levelObject = new GameObject(name);
        var level = levelObject.AddComponent<Level>();
        // The first path holds A1 and then the fork, and each branch holds its anchor and then its
        // end point.
        level.firstPath = Child("FirstPath", levelObject).AddComponent<Path>();
        var left = Child("LeftPath", levelObject).AddComponent<Path>();
        var right = Child("RightPath", levelObject).AddComponent<Path>();

        Point<AnchorPoint>(level.firstPath, "A1", 0, 520);
        var fork = Point<EndPointFork>(level.firstPath, "Fork", 0, 420);
        // The arrow is placed at the fork's own point, so its local position is zero.
        Child("Arrow", fork.gameObject, 0, 420).AddComponent<Image>().sprite = new Sprite { name = "Arrow" };
        // The tests read the -45 degree side back as 315, because eulerAngles wraps it into
        // 0..360.
        fork.leftRotation = 45;
        fork.rightRotation = -45;
        fork.left = left;
        fork.right = right;
        Point<AnchorPoint>(left, "L1", -120, 300);
        Point<AnchorPoint>(right, "R1", 120, 300);
        // winLeft picks the branch whose end at y 180 is the win: (-120,180) on the left for
        // Level, (120,180) on the right for Level2.
        Point<EndPointWin>(winLeft ? left : right, "Win", winLeft ? -120 : 120, 180);
        Point<EndPointLose>(winLeft ? right : left, "Lose", winLeft ? 120 : -120, 180);

        // As the editor's Utils/Load path would have done on the prefab.
        foreach (var path in levelObject.GetComponentsInChildren<Path>()) path.BuildPath();
        return level;
    }

    /// <summary>
    /// The constraint means every point, fork and end point type here derives from AnchorPoint.
    /// </summary>
    static T Point<T>(Path path, string name, float x, float y) where T : AnchorPoint => Child(name, path.gameObject, x, y).AddComponent<T>();

    static GameObject Child(string name, GameObject parent, float x = 0, float y = 0)
    {
        var go = new GameObject(name);
        go.transform.parent = parent.transform;
        // The position is set after the parent, so x and y are world coordinates. For example, the
        // arrow under the fork at (0,420) stores a local (0,0).
        go.transform.position = new Vector3(x, y);
        return go;
    }

    static TextMeshProUGUI Text(string name, GameObject parent, float x, float y) => Child(name, parent, x, y).AddComponent<TextMeshProUGUI>();

    static AudioSource Audio(string name, GameObject parent) => Child(name, parent).AddComponent<AudioSource>();

    /// <summary>
    /// Sprites("Fly", 2) gives two sprites named Fly0 and Fly1.
    /// </summary>
    static Sprite[] Sprites(string name, int count) => Enumerable.Range(0, count).Select(i => new Sprite { name = name + i }).ToArray();

    // Sets serialized fields by name, pairs of name and value.
    static T Add<T>(GameObject go, params object[] fields) where T : Component
    {
        var component = go.AddComponent<T>();
        // Fields go in name and value pairs. A misspelled name makes GetField return null, so
        // SetValue throws. An odd count throws on the missing value.
        for (int i = 0; i < fields.Length; i += 2)
            typeof(T).GetField((string)fields[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(component, fields[i + 1]);
        return component;
    }
}
