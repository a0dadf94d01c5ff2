/*
 * Shows one of PlantImages as the growth stage for the current score, clamping any value into the
 * sprite range. Score 3 shows the fourth sprite, and GetMax gives the sprite count that
 * GameManager's win check uses.
 */
using UnityEngine;
using UnityEngine.UI;

public class Plant : MonoBehaviour
{
    [SerializeField] private Sprite[] PlantImages;
    [SerializeField] private int StartLevel;

    private int _level;
    private Image _image;

    public int GetMax(){

        return PlantImages.Length;
    }

    private void Awake()
    {
        _level = Mathf.Clamp(StartLevel, 0, PlantImages.Length - 1);
        _image = GetComponent<Image>();

        SetLevel();
    }

    private void SetLevel()
    {
        _image.sprite = PlantImages[_level];
    }

    public void SetLevel(int nLevel){

        _level = Mathf.Clamp(nLevel, 0, PlantImages.Length-1);
        SetLevel();
    }
}
