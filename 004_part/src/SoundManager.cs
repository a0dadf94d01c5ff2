using UnityEngine;

/// <summary>
/// Every play method here is empty, so no sound comes from these calls.
/// </summary>
public class SoundManager : MonoBehaviour
{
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

    public void PlayWin()
    {
        
    }

    public void PlayLose()
    {
        
    }
}
