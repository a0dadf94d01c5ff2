/*
 * Checks the game end to end: each test gets a fresh scene from Program.Build and drives it with
 * commands and fixed frames of 1/64 s. Console output is redirected into a per-test StringWriter,
 * so played sounds, score lines and gizmos become log lines that the tests filter and compare.
 * Scene state is read through GameObject.Find, which sees only active scene objects, so a Null
 * assertion means hidden or destroyed. GameManager.instance, the player's roots and the clock are
 * static and shared. Build resets the roots, coroutines and pending keys, but Time.now keeps
 * growing from test to test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Each test builds the start program's scene and drives it with fixed frames of 1/64 s.
public class GameTests
{
    readonly StringWriter log = new();

    public GameTests()
    {
        Console.SetOut(log);
        // Build ends in Player.Load, which clears the roots, coroutines and pending keys left by
        // an earlier test.
        Program.Build();
    }

    static void Run(float seconds)
    {
        // Runs ceil(seconds × 64) frames: Run(0.25f) is 16 frames, Run(1/64f) is 1, and Run(2.1f)
        // is 135 because 134.4 rounds up.
        for (int i = 0; i < seconds * 64; i++) Player.Frame(1 / 64f);
    }

    // A key or click, then the frame that reads it.
    static void Press(string command)
    {
        Program.Apply(command);
        // A pressed key is read only in the next frame, so Press runs that one frame.
        Run(1 / 64f);
    }

    static GameObject Find(string name) => GameObject.Find(name);
    static Vector3 At(string name) => Find(name).transform.position;
    /// <summary>
    /// Live drops are counted as children of the spawn point.
    /// </summary>
    static int Drops => Find("SpawnPoint").transform.childCount;
    static string Text(string name) => Find(name).GetComponent<TextMeshProUGUI>().text;
    static string Sprite(string name) => Find(name).GetComponent<Image>().sprite.name;
    /// <summary>
    /// Read back in 0..360, so a -45 degree arrow shows 315.
    /// </summary>
    static float Arrow => Find("Arrow").transform.rotation.eulerAngles.z;

    /// <summary>
    /// Trims a trailing carriage return so the lines compare the same with either newline style.
    /// </summary>
    string[] Lines(string part) => log.ToString().Split('\n').Select(l => l.TrimEnd('\r')).Where(l => l.Contains(part)).ToArray();

    void StartSkippingTutorial()
    {
        Program.Apply("start");
        Program.Apply("play");
    }

    [Fact]
    public void TutorialBlinksLoseThenWinFlipsTwiceThenStartsLevelOne()
    {
        Program.Apply("start");
        Assert.True(GameManager.instance.isPaused);
        Run(0.25f);
        Assert.NotNull(Find("LoseSign"));
        Run(0.5f);
        Assert.Null(Find("LoseSign"));
        Run(4f);
        Assert.NotNull(Find("WinSign"));
        Assert.Null(Find("LoseSign"));
        Run(6.5f);
        Assert.Equal(45, Arrow, 3);
        Run(2.5f);
        // By now 13.75 s have run in all: both flips are done, the tutorial is gone and level 1
        // has begun.
        Assert.Equal(315, Arrow, 3);
        Assert.Null(Find("TutorialRoot"));
        Assert.False(GameManager.instance.isPaused);
        Assert.Equal("Level 1", Text("TextCurrentLevel"));
        Assert.Equal(0, Drops);
        Run(1.5f);
        Assert.Equal(1, Drops);
        // Three lose blinks and three win blinks each play a sound, then one flip to each side.
        var sounds = new[] { "Lose", "Lose", "Lose", "Win", "Win", "Win", "LeftFlip", "RightFlip" };
        Assert.Equal(sounds.Select(s => "Sound play: " + s), Lines("Sound play"));
    }

    [Fact]
    public void PlayButtonSkipsTheTutorialAndSpawnsAtOnce()
    {
        Program.Apply("start");
        Run(0.25f);
        Program.Apply("play");
        Assert.False(GameManager.instance.isPaused);
        Assert.Null(Find("TutorialRoot"));
        Assert.NotNull(Find("PauseButton"));
        Run(2.1f);
        Assert.Equal(1, Drops);
        // Only one lose sound plays, because play was pressed during the tutorial's first blink.
        Assert.Single(Lines("Sound play: Lose"));
    }

    [Fact]
    public void SpaceFlipsEveryForkUnlessPaused()
    {
        StartSkippingTutorial();
        Run(0.1f);
        // At the start of a level the arrow points to the -45 side. The first space turns it to 45
        // and plays the left flip sound.
        Assert.Equal(315, Arrow, 3);
        Press("space");
        Assert.Equal(45, Arrow, 3);
        Press("space");
        Assert.Equal(315, Arrow, 3);
        Assert.Equal(new[] { "Sound play: LeftFlip", "Sound play: RightFlip" }, Lines("Flip"));
        Program.Apply("pause");
        Press("space");
        Assert.Equal(315, Arrow, 3);
        // While paused, space neither turns the arrow nor plays a sound.
        Assert.Equal(2, Lines("Flip").Length);
    }

    [Fact]
    public void DropRunsThroughTheAnchorsAndTakesTheForksBranch()
    {
        StartSkippingTutorial();
        // No frame runs here, so the key is read in the first frame of the Run that follows.
        Program.Apply("space");
        Run(2f);
        var drop = Find("Drop(Clone)").transform;
        Assert.Equal(At("SpawnPoint"), drop.position);
        var visited = new List<string>();
        for (int i = 0; i < 64 * 6 && drop != null; i++)
        {
            Player.Frame(1 / 64f);
            foreach (var name in new[] { "A1", "Fork", "L1", "R1" })
                if (drop != null && !visited.Contains(name) && Vector2.Distance(drop.position, At(name)) < 0.1f) visited.Add(name);
        }
        // After the flip to the left the drop passes L1 and never R1.
        Assert.Equal(new[] { "A1", "Fork", "L1" }, visited);
        Assert.Equal(new[] { "Score is: 4" }, Lines("Score"));
    }

    [Fact]
    public void WinningTheLevelShowsTheWinScreenThenLevelTwoIsFaster()
    {
        StartSkippingTutorial();
        Press("space");
        Run(8f);
        Assert.Equal("Plant4", Sprite("Plant"));
        Assert.Null(Find("Fly1"));
        Run(4f);
        // Three scores are logged, one per drop that reaches the win end.
        Assert.Equal(new[] { "Score is: 4", "Score is: 5", "Score is: 6" }, Lines("Score"));
        Assert.NotNull(Find("WinningSparkles"));
        Assert.Equal("High score: 1", Text("HighScore"));
        Assert.Equal(0, Drops);
        // Once the level is won, every drop and the level itself are removed.
        Assert.Equal(0, Find("LevelSpawn").transform.childCount);
        Assert.Null(Find("WinCanvas"));
        Run(1f);
        Assert.Equal("2", Text("TextLevel"));

        Program.Apply("next");
        Assert.False(GameManager.instance.isPaused);
        Assert.Null(Find("TutorialRoot"));
        Assert.Equal("Level 2", Text("TextCurrentLevel"));
        Assert.NotNull(Find("Level2(Clone)"));
        Run(1.8f);
        Assert.Equal(1, Drops);
        float y = Find("Drop(Clone)").transform.position.y;
        Run(1 / 64f);
        // In level 2 one frame moves the drop 110/64 units down, compared to three decimals.
        Assert.Equal(110 / 64f, y - Find("Drop(Clone)").transform.position.y, 3);
        Run(1.8f);
        Assert.Equal(2, Drops);
    }

    [Fact]
    public void FromLevelElevenDropsStillSpawnAFifthOfASecondApart()
    {
        StartSkippingTutorial();
        Press("space");
        for (int level = 2; level <= 11; level++)
        {
            // From level 2 on, the win end is on the right, where the forks point when a level starts.
            for (int i = 0; i < 100 && Find("WinCanvas") == null; i++) Run(0.5f);
            Program.Apply("next");
        }
        Assert.Equal("Level 11", Text("TextCurrentLevel"));
        Run(0.5f);
        Assert.Equal(2, Drops);
    }

    [Fact]
    public void LosingShowsFliesThenRemovesTheLevelAndShowsTheMenu()
    {
        StartSkippingTutorial();
        // Without a flip, level 1's drops take the right branch to its lose end, and the score
        // falls 2, 1, 0 as each fly appears.
        Run(7f);
        Assert.Equal("Plant2", Sprite("Plant"));
        Assert.NotNull(Find("Fly1"));
        Assert.Null(Find("Fly2"));
        Run(2f);
        Assert.NotNull(Find("Fly2"));
        Assert.Null(Find("Fly3"));
        Run(2f);
        Assert.Equal(new[] { "Score is: 2", "Score is: 1", "Score is: 0" }, Lines("Score"));
        Assert.NotNull(Find("Fly3"));
        Assert.Equal(0, Drops);
        Assert.Equal(0, Find("LevelSpawn").transform.childCount);
        // The menu returns only two seconds after the level is removed.
        Assert.Null(Find("StartCanvas"));
        Run(2f);
        Assert.NotNull(Find("StartCanvas"));
        Assert.Null(Find("Fly1"));
    }

    [Fact]
    public void PauseFreezesDropsAndSkipsSpawnsUntilPlay()
    {
        StartSkippingTutorial();
        Run(3f);
        var drop = Find("Drop(Clone)").transform;
        Program.Apply("pause");
        Assert.NotNull(Find("Wait"));
        var frozen = drop.position;
        Run(2.5f);
        // Vector3 has no Equals of its own, so this compares all three fields.
        Assert.Equal(frozen, drop.position);
        Assert.Equal(1, Drops);
        Program.Apply("play");
        Assert.Null(Find("Wait"));
        Run(1 / 64f);
        Assert.NotEqual(frozen, drop.position);
    }

    [Fact]
    public void SKeyStartsAndStopsTheMusic()
    {
        Press("s");
        Press("s");
        Assert.Equal(new[] { "Sound play: Music", "Sound stop: Music" }, Lines("Music"));
    }

    [Fact]
    public void BackgroundScrollsAndFliesAnimateInsideTheirArea()
    {
        var background = Find("Background").GetComponent<RawImage>();
        Run(1f);
        // The start program sets a speed of 0.02 and 0.01 a second.
        Assert.Equal(0.02f, background.uvRect.position.x, 4);
        Assert.Equal(0.01f, background.uvRect.position.y, 4);

        // The test relies on losing a point to show Fly1.
        GameManager.instance.AddPoints(-1);
        var fly = Find("Fly1");
        var area = (RectTransform)Find("FlyArea").transform;
        var sprites = new List<string>();
        var lastSecond = new Vector3(0, 0);
        for (int i = 0; i < 64 * 8; i++)
        {
            // Keeps the position at the start of the last of the eight seconds.
            if (i == 64 * 7) lastSecond = fly.transform.position;
            Player.Frame(1 / 64f);
            sprites.Add(fly.GetComponent<Image>().sprite.name);
            // With the area at (0,250) and a rect of 300 by 100, the bounds are x -150..150 and y
            // 200..300.
            Assert.InRange(fly.transform.position.x, area.position.x - area.rect.width / 2, area.position.x + area.rect.width / 2);
            Assert.InRange(fly.transform.position.y, area.position.y - area.rect.height / 2, area.position.y + area.rect.height / 2);
        }
        // It keeps wandering: a new point each time it arrives.
        Assert.True(Vector2.Distance(lastSecond, fly.transform.position) > 0);
        Assert.Equal(new[] { "Fly0", "Fly1" }, sprites.Distinct().OrderBy(s => s));
        // The fly's sprite must change at least six times in 512 frames.
        Assert.True(sprites.Zip(sprites.Skip(1)).Count(p => p.First != p.Second) >= 6);
    }

    [Fact]
    public void LoadPathFillsEachPathFromItsChildrenAndWantsAnEndPoint()
    {
        Program.Apply("start");
        // Clearing the log drops earlier output, so only the menu command's lines are compared.
        log.GetStringBuilder().Clear();
        Program.Apply("Utils/Load path");
        Assert.Equal(new[] { "BRAVO: FirstPath", "BRAVO: LeftPath", "BRAVO: RightPath" }, Lines(":"));

        var left = Find("LeftPath");
        var stray = new GameObject("Stray");
        // The stray anchor comes after Win in child order, so the path lists it last.
        stray.transform.parent = left.transform;
        stray.AddComponent<AnchorPoint>();
        Program.Apply("Utils/Load path");
        Assert.Contains("Manca un punto finale: LeftPath", Lines("Manca"));
        Assert.Equal(new[] { "L1", "Win", "Stray" }, left.GetComponent<Path>().pathList.Select(p => p.gameObject.name));
    }

    [Fact]
    public void PathGizmosLinkEachPointToTheNextAndTheForkToEachBranch()
    {
        Program.Apply("start");
        log.GetStringBuilder().Clear();
        Program.Apply("gizmos");
        // The colour's ToString text forms the expected line prefix.
        var line = "Gizmo line " + Color.magenta;
        Assert.Equal(new[]
        {
            $"{line} from {At("A1")} to {At("Fork")}",
            $"{line} from {At("Fork")} to {At("L1")}",
            $"{line} from {At("Fork")} to {At("R1")}",
            $"{line} from {At("L1")} to {At("Win")}",
            $"{line} from {At("R1")} to {At("Lose")}",
        }, Lines("Gizmo line"));
        Assert.Contains($"Gizmo sphere {Color.blue} at {At("Fork")} radius 20", Lines("sphere"));
    }
}
