using UnityEngine;
using UnityEngine.UI;

public class BackGroundScroller : MonoBehaviour
{

    //componets
    [SerializeField] private RawImage _img;


    //settings
    [SerializeField] private float _x, _y;

    void Update()
    {
        //Rect height width (Rectangle of the image -> scale it)
        _img.uvRect = new Rect(_img.uvRect.position + new Vector2(_x, _y) * Time.deltaTime, _img.uvRect.size);
    }

}
