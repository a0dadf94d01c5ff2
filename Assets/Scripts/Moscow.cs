using UnityEngine;
using UnityEngine.UI;

public class Moscow : MonoBehaviour
{
    [SerializeField]
    Sprite[] moscowFly;

    [SerializeField]
    float timeElapsed = 0.5f;

    float _timeElapsed;

    Image _mosca;

    int nFrame = 0;

    void Start()
    {
        _timeElapsed = timeElapsed;
        _mosca = GetComponent<Image>();
    }

    /// <summary>
    /// Shows one sprite per interval and wraps to 0; the first change comes after a full interval,
    /// and the array needs one sprite.
    /// </summary>
    void Update()
    {
        _timeElapsed -= Time.deltaTime;

        if (_timeElapsed <= 0f)
        { 
            _timeElapsed = timeElapsed;
            _mosca.sprite = moscowFly[nFrame];
            nFrame++;
            if (nFrame >= moscowFly.Length)
                nFrame = 0;
        }

    }
}
