/*
 * Runs the game loop as a singleton: StartGame loads a Level prefab and starts a coroutine that,
 * after an optional tutorial, spawns drops at a level-based speed and interval. Drops report
 * results through AddPoints, which updates the plant and fly counters and then calls WinGame or
 * LoseGame. Both of those stop the coroutines, clear drops and the level with Reset, and show a
 * canvas after 2 s. The space key toggles the shared fork state and broadcasts it through
 * firstAction, and isPaused gates input, spawning and drop movement.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake; Drop and EndPointFork reach the manager through it.
    /// </summary>
    public static GameManager instance;

    private int score;

    [SerializeField] private Drop drop;
    [SerializeField] private Plant plant;

    [SerializeField] private Transform levelSpawn;
    [SerializeField] private Transform spawnPoint;
    [SerializeField] private List<Level> levels;

    [SerializeField] private GameObject startCanvas;
    [SerializeField] private GameObject winCanvas;
    [SerializeField] private GameObject[] flies;
    [SerializeField] private GameObject winningSparkles;
    [SerializeField] private TextMeshProUGUI textLevel;

    [SerializeField] private GameObject winsObj;
    [SerializeField] private GameObject loseObj;
    [SerializeField] private Button btn;
    [SerializeField] private GameObject tutorialRoot;
    [SerializeField] private GameObject tutorialText;

    [SerializeField] private GameObject pauseButton;//tastino pausa
    [SerializeField] private GameObject playButton;//tastino play
    [SerializeField] private TextMeshProUGUI hightScore;
    [SerializeField] private TextMeshProUGUI textCurrentLevel;
    [SerializeField] private GameObject wait;

    /// <summary>
    /// Drop reads this every frame, so setting it freezes every drop in place.
    /// </summary>
    public bool isPaused;
    List<GameObject> drops;

    Level currentLevel;
    int maxLevel = 0;
    int level = 0;

    /// <summary>
    /// Current fork direction: true means left, and each broadcast hands it to the forks.
    /// </summary>
    bool first = false;
    bool second = false;

    public Action<bool> firstAction;
    public Action<bool> secondAction;

    bool tutorial = false;

    void Awake()
    {

        instance = this;
        level = 0;

        maxLevel = 0;
        // The high score lives only in this field, so it restarts at 0 each time the scene loads.
        hightScore.text = "High score: " + maxLevel.ToString();

        // Each round begins at 3 points, which also picks the plant's starting sprite.
        score = 3;
        plant.SetLevel(score);
        startCanvas.SetActive(true);
        winCanvas.SetActive(false);


        drops = new();
        winningSparkles.SetActive(false);

        Reset();
    }

    void Update()
    {
        // Space is ignored during pauses, including the tutorial, which runs paused.
        if (isPaused) return;

        //exit if game is paused

        //when you press the spacebar it switch between the two 
        if (Input.GetKeyUp(KeyCode.Space))
        {
            PressButton();
        }


    }

    private void PressButton()
    {
        // Every fork listening to firstAction switches to the same side at once.
        first = !first;
        firstAction?.Invoke(first);
        PlayFlipSound();
    }


    public void PressPauseButton()
    {
        playButton.SetActive(true);
        pauseButton.SetActive(false);
        isPaused = true;
        wait.SetActive(true);
    }

    public void PressPlayButton()
    {
        wait.SetActive(false);
        // The play button doubles as a skip during the tutorial. Stopping all coroutines ends
        // ShowTutorial and the spawn loop, and a fresh loop starts without the tutorial.
        if (tutorial)
        {
            //stop coroutine, start new one without tutorial
            StopAllCoroutines();
            StartCoroutine(StartGameCoroutine(false, false));
            tutorialRoot.SetActive(false);
        }
        playButton.SetActive(false);
        pauseButton.SetActive(true);
        isPaused = false;
    }

    private void PlayFlipSound()
    {
        if (first)
        {
            SoundManager.instance.PlayLeftSwap();
        }
        else
        {
            SoundManager.instance.PlayRightSwap();
        }


    }

    /// <summary>
    /// Each drop starts on the level's first path and is parented to spawnPoint; keeping it in
    /// drops lets Reset remove it.
    /// </summary>
    public void SpawnDrop(float velocity)
    {
        var d = Instantiate(drop, spawnPoint);
        d.Set(currentLevel.firstPath, velocity);
        drops.Add(d.gameObject);

    }

    private void LoadLevel()
    {
        // The index is clamped, so past the last prefab the last level repeats while speed keeps
        // rising; with 3 levels, level 5 loads levels[2].
        currentLevel = Instantiate(levels[Mathf.Clamp(level, 0, levels.Count - 1)], levelSpawn);
    }

    float startVelocity = 100f;
    float startSpawnTime = 2f;

    public void StartGame(bool isNewGame)
    {
        if (isNewGame) level = 0;

        LoadLevel();

        winningSparkles.SetActive(false);
        winCanvas.SetActive(false);


        textCurrentLevel.text = "Level " + (level + 1).ToString();

        score = 3;
        plant.SetLevel(score);

        //set the level increasement
        newVelocity = startVelocity + (level * 10);

        // Each level adds 10 speed and takes 0.2 s off the gap: level 3 gives 130 and 1.4 s, and
        // from level 9 the gap stays at 0.2 s.
        newWait = Mathf.Max(startSpawnTime - (level * 0.2f), 0.2f);

        first = false;

        StartCoroutine(StartGameCoroutine(isNewGame));
    }

    IEnumerator StartGameCoroutine(bool isNewGame = true, bool showTutorial = true)
    {
        //hide menu
        startCanvas.SetActive(false);

        //hide current level
        textCurrentLevel.gameObject.SetActive(false);
        // Only the first level shows the tutorial, and the game stays paused until the tutorial
        // ends or the play button skips it.
        if (level == 0 & showTutorial)
        {
            tutorial = true;
            playButton.SetActive(true);
            pauseButton.SetActive(false);
            isPaused = true;
            yield return StartCoroutine(ShowTutorial());
        }

        tutorial = false;
        playButton.SetActive(false);
        pauseButton.SetActive(true);
        isPaused = false;

        textCurrentLevel.gameObject.SetActive(true);
        while (true)
        {
            // Realtime waits ignore Time.timeScale. While paused, the loop keeps counting and just
            // skips the spawn, so it ends only when the coroutines are stopped.
            yield return new WaitForSecondsRealtime(newWait);

            //if game is not in pause
            if (!isPaused) SpawnDrop(newVelocity);
        }
    }

    float newVelocity, newWait;

    public void AddPoints(int points)
    {

        score += points;
        plant.SetLevel(score);

        CheckGame();
    }

    private void CheckGame()
    {

        Debug.Log("Score is: " + score.ToString());




        // Flies count points lost from the starting 3: score 2 shows one, 1 shows two, 0 shows
        // three, and any other score hides them all.
        if (score == 0)
        {
            flies[0].SetActive(true);
            flies[1].SetActive(true);
            flies[2].SetActive(true);
        }

        if (score == 1)
        {
            flies[0].SetActive(true);
            flies[1].SetActive(true);
            flies[2].SetActive(false);
        }

        if (score == 2)
        {
            flies[0].SetActive(true);
            flies[1].SetActive(false);
            flies[2].SetActive(false);
        }

        if (score != 0 && score != 1 && score != 2)
        {
            flies[0].SetActive(false);
            flies[1].SetActive(false);
            flies[2].SetActive(false);
        }



        if (score == 0)
        {
            LoseGame();
        }

        // Winning means reaching the last plant sprite. With six sprites GetMax is 6, so the round
        // is won at score 5, two points above the start.
        if (score == plant.GetMax() - 1)
        {

            WinGame();
        }
    }

    private void LoseGame()
    {
        isPaused = true;
        StopAllCoroutines();

        Reset();
        StartCoroutine(ShowCanvas(startCanvas));
    }

    private void WinGame()
    {
        isPaused = true;
        Reset();

        winningSparkles.SetActive(true);
        // level now holds the next level's index, and textLevel shows its 1-based number, so
        // winning the first level shows 2.
        level++;

        if (level > maxLevel)
        {
            maxLevel = level;
            hightScore.text = "High score: " + maxLevel.ToString();
        }

        StopAllCoroutines();
        textLevel.text = $"{level + 1}";
        StartCoroutine(ShowCanvas(winCanvas));
    }

    private void Reset()
    {
        btn.gameObject.SetActive(false);

        foreach (var d in drops)
        {

            // Drops that already reached an end destroyed themselves, and Unity's null check skips
            // them.
            if (d != null) Destroy(d);
            drops = new();
        }

        // Destroying the level also destroys its forks, which unsubscribe from firstAction in
        // their OnDestroy.
        if (currentLevel != null) Destroy(currentLevel.gameObject);

    }

    private IEnumerator ShowCanvas(GameObject item)
    {
        yield return new WaitForSecondsRealtime(2f);
        item.SetActive(true);
        flies[0].SetActive(false);
        flies[1].SetActive(false);
        flies[2].SetActive(false);
    }

    /// <summary>
    /// Plays a scripted demo: the lose marker blinks twice and then holds for 2 s, the win marker
    /// does the same, then the button flickers and toggles the forks twice. That comes to about 13
    /// s in all (4.5 + 5 + 3.6).
    /// </summary>
    private IEnumerator ShowTutorial()
    {
        loseObj.SetActive(false);
        winsObj.SetActive(false);
        textCurrentLevel.gameObject.SetActive(false);
        tutorialRoot.SetActive(true);


        int loops = 2;
        while (loops > 0)
        {
            //blinkenlights
            loseObj.SetActive(true);
            SoundManager.instance.PlayLose();

            yield return new WaitForSecondsRealtime(0.5f);
            loseObj.SetActive(false);

            yield return new WaitForSecondsRealtime(0.5f);
            loops--;
        }

        loseObj.SetActive(true);
        SoundManager.instance.PlayLose();
        yield return new WaitForSecondsRealtime(2f);
        loseObj.SetActive(false);
        yield return new WaitForSecondsRealtime(0.5f);

        loops = 2;
        while (loops > 0)
        {
            SoundManager.instance.PlayWin();

            //blinkenlights
            winsObj.SetActive(true);
            yield return new WaitForSecondsRealtime(0.5f);
            winsObj.SetActive(false);
            yield return new WaitForSecondsRealtime(0.5f);
            loops--;
        }

        SoundManager.instance.PlayWin();
        winsObj.SetActive(true);
        yield return new WaitForSecondsRealtime(2f);
        winsObj.SetActive(false);
        yield return new WaitForSecondsRealtime(1f);


        //play button tutorial

        loops = 2;
        btn.interactable = true;
        btn.gameObject.SetActive(true);
        yield return new WaitForSecondsRealtime(1f);
        while (loops > 0)
        {
            btn.interactable = false;
            yield return new WaitForSecondsRealtime(0.3f);
            btn.interactable = true;
            // Two real toggles return first to false, leaving the forks where the round expects
            // them.
            PressButton();
            yield return new WaitForSecondsRealtime(1f);
            loops--;
        }
        btn.gameObject.SetActive(false);

        tutorialRoot.SetActive(false);

        textCurrentLevel.gameObject.SetActive(true);

    }

}
