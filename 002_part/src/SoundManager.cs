using UnityEngine;

public class SoundManager : MonoBehaviour
{
    static public SoundManager instance;

    public void SetBackgroundMusic()
    {
    }

    /// <summary>
    /// Cue hook that only logs a message for now.
    /// </summary>
    public void PlayLeftSwap()
    {
#pragma warning disable 0162
        Debug.Log("PlayLeftSwap not implemented yet");
    }

    public void PlayRightSwap()
    {
        Debug.Log("PlayRightSwap not implemented yet");
    }

    public void PlayWin()
    {
        Debug.Log("PlayWin not implemented yet");
    }

    public void PlayLose()
    {
        Debug.Log("PlayLose not implemented yet");
    }
}
