/*
 * Singleton that other scripts use to play the flip, win and lose clips. It also toggles
 * background music with the S key, starting silent.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    public static SoundManager instance;

    [SerializeField]
    AudioSource bgAudio;

    [SerializeField]
    AudioSource _leftFlip;
    [SerializeField]
    AudioSource _rightFlip;

    [SerializeField]
    AudioSource _win;
    [SerializeField]
    AudioSource _lose;

    bool _musicActive;

    void Awake()
    {
        instance = this;
    }
    void Start()
    {
        _musicActive = false;
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.S))
        {
            Debug.Log("Sound key was pressed.");
            // The first press sets the flag true and starts the music; the next press stops it.
            _musicActive = !_musicActive;
            SetBackgroundMusic();
        }

    }

    public void SetBackgroundMusic()
    {
        if (_musicActive)
        {
            bgAudio.Play();
        }
        else
        {
            // Stop resets the clip, so the next Play starts the track from the beginning instead
            // of where it stopped.
            bgAudio.Stop();
        }


    }

    public void PlayLeftSwap()
    {
        _leftFlip.Play();
    }

    public void PlayRightSwap()
    {
        _rightFlip.Play();
    }

    public void PlayWin()
    {
        _win.Play();
    }

    public void PlayLose()
    {
        _lose.Play();
    }
}
