using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class GameManager : MonoBehaviour
{
    public static GameManager instance;
    public bool isPaused = false;

    public Action<bool> firstAction;
    public Action<bool> secondAction;

    // Start is called before the first frame update
    IEnumerator Start()
    {
        // After a level change the tutorial flag's meaning is inverted, so a stored 0 shows the
        // tutorial. Otherwise only a stored 1 shows it.
        var showTutorial = PlayerPrefs.GetInt("loadNewLevel", 0) == 1 ?
            PlayerPrefs.GetInt("tutorial", 0) == 0 : PlayerPrefs.GetInt("tutorial", 0) == 1;
        if (showTutorial)
        {
            yield return new WaitUntil(() => GameHud.instance.Click(UserHUD.Tutorial));
            //----tutorial--------
            PlayerPrefs.SetInt("loadNewLevel", 0);
            yield return new WaitUntil(() => GameHud.instance.Click(UserHUD.Tutorial));
            //----tutorial--------
        }

        // Read again after the tutorial because the tutorial may have cleared it.
        var loadNewLevel = PlayerPrefs.GetInt("loadNewLevel", 0) == 1;
        if (loadNewLevel)
        {
            yield return new WaitUntil(() => GameHud.instance.Click(UserHUD.NextLevel));
            StartGame(false);
            PlayerPrefs.SetInt("loadNewLevel", 0);
        }
        else
        {
            yield return new WaitUntil(() => GameHud.instance.Click(UserHUD.Play));
            // A new game starts only when no level was stored. If loadedLevel is nonzero,
            // StartGame starts the music and nothing else.
            StartGame(isNewGame: (PlayerPrefs.GetInt("loadedLevel", 0) == 0));
        }

    }
    public void PressPauseButton()
    {
        isPaused = true;
    }

    public void PressPlayButton()
    {
        isPaused = false;
    }

    public void SpawnDrop(float velocity)
    {

    }
    public void StartGame(bool isNewGame)
    {
        SoundManager.instance.SetBackgroundMusic();
        if (isNewGame)
        {
            IEnumerator Game()
            {
                // Checked once per pass, so a pause does not stop a pass that has already begun.
                while (!isPaused)
                {
                    foreach (GameObject item in plantSpawner.instance.plants)
                    {
                         // Waits for each pipe to open before the water starts, but the water
                         // coroutines are not awaited, so they overlap.
                         yield return StartCoroutine(Pipes.instance.OpenPipe());
                        StartCoroutine(Plants.instance.OneLineOfWater());
                    }

                    yield return new WaitUntil(() => this.finishGame);
                    //--------win---------    
                    PlayerPrefs.SetInt("loadedLevel", 0);
                    PlayerPrefs.SetInt("loadNewLevel", 1);
                    GameHud.instance.SetState(UserHUD.Win);
                    SoundManager.instance.PlayWin();
                    //--------win---------      
                    break;
                }
            }
            StartCoroutine(Game());
        }
    }
    public void AddPoints(int points)
    {
        this.points += points;
        GameHud.instance.SetPoints(this.points);
    }
}
