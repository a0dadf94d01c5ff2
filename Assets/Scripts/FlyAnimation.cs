/*
 * Loops an Image through flySprites, swapping one frame every timeElapsed seconds, and the first
 * swap waits one full interval. With 0.5 and four sprites, a full cycle takes 2 s.
 */
using UnityEngine;
using UnityEngine.UI;

public class FlyAnimation : MonoBehaviour
{
    [SerializeField]
    Sprite[] flySprites;

    [SerializeField]
    float timeElapsed = 0.5f;

    float _timeElapsed;

    Image _image;

    int nFrame = 0;

    void Start()
    {
        _timeElapsed = timeElapsed;
        _image = GetComponent<Image>();
    }

    void Update()
    {
        _timeElapsed -= Time.deltaTime;

        if (_timeElapsed <= 0f)
        { 
            _timeElapsed = timeElapsed;
            _image.sprite = flySprites[nFrame];
            nFrame++;
            if (nFrame >= flySprites.Length)
                nFrame = 0;
        }

    }
}
