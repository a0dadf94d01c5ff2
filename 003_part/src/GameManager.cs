using System;
using UnityEngine;

public class GameManager : MonoBehaviour
{

    /// <summary>
    /// Shared static reference; it stays null until something assigns it.
    /// </summary>
    public static GameManager instance;

    /// <summary>
    /// Callbacks that take a bool; there are separate ones for the first and second slots.
    /// </summary>
    public Action<bool> firstAction;
    public Action<bool> secondAction;

    public void SpawnDrop(float velocity)
    {

    }
    public void StartGame()
    {

    }

    public void StartSpawn(float velocity, float wait)
    {

    }

    public void AddPoints(int points)
    {

    }
}
