using System;
using System.Collections;
using UnityEngine;

public class GameManager : MonoBehaviour
{
    public static GameManager instance;

    public bool isPaused = true;

    public Action<bool> firstAction;
    public Action<bool> secondAction;

    public void PressPauseButton()
    {
        isPaused = true;
    }

    public void PressPlayButton()
    {
        isPaused = false;
    }

    /// <summary>
    /// Loads the "Drop" prefab from Resources each call and places it at the first anchor of the
    /// level's first path.
    /// </summary>
    public void SpawnDrop (float velocity)
    {
        GameObject item = GameObject.Instantiate (Resources.Load("Drop")) as GameObject;
        Level level = FindObjectOfType<Level>();
        Drop drop = item.GetComponent<Drop> ();
        drop.Set(level.firstPath, velocity);
    }

    public void StartGame(bool isNewGame)
    {
        StartCoroutine(StartGameFlow(isNewGame, true));
    }

    IEnumerator StartGameFlow(bool isNewGame, bool showTutorial)
    {
        yield return new WaitForSeconds(0.1f);// Delay before start
        // Start a new round by dropping the first drop
        SpawnDrop(3f);
    }

    /// <summary>
    /// The points value is not used; this only destroys a drop and respawns one.
    /// </summary>
    public void AddPoints (int points)
    {
        IEnumerator Flow(UnityEngine.GameObject item)
        {
            yield return new WaitForSeconds(0.1f);// Delay before start
            GameObject.Destroy(item);
            // Start a new round by dropping the first drop
            SpawnDrop(3f);
        }
        // Picks whichever Drop FindObjectOfType returns first, so with several drops alive the
        // destroyed one is arbitrary.
        StartCoroutine(Flow(FindObjectOfType<Drop>().gameObject));
    }
}
