using UnityEngine;

public class SoundManager : MonoBehaviour
{
    /// <summary>
    /// Shared static reference; it stays null until something assigns it.
    /// </summary>
    public static SoundManager instance;

    public void SetBackgroundMusic()
    {
        
    }

    public void PlayLeftSwap()
    {

    }

    public void PlayRightSwap()
    {

    }
}
