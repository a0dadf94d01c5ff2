/*
 * Wanders an object between random points inside a RectTransform's area at a fixed speed. It picks
 * a new point when it comes within 0.1 units of the current one.
 */
using UnityEngine;

public class RandomFly : MonoBehaviour
{
    [SerializeField]
    private RectTransform sourceRandomPath;

    [SerializeField]
    private float speed;
    private Vector3 _nextPoint;

    void Start()
    {
        GetNextPoint();
    }

    private void GetNextPoint()
    {
        //fa un rect
        var x = Random.Range((sourceRandomPath.position.x - sourceRandomPath.rect.width / 2), (sourceRandomPath.position.x + sourceRandomPath.rect.width / 2));
        // The range is the rect's width and height centred on its position: x 400 with width 200
        // gives an x from 300 to 500.
        var y = Random.Range((sourceRandomPath.position.y - sourceRandomPath.rect.height / 2), (sourceRandomPath.position.y + sourceRandomPath.rect.height / 2));

        _nextPoint = new Vector3(x, y, 0);
    }

    // Update is called once per frame
    void Update()
    {

        transform.position = Vector2.MoveTowards(transform.position, _nextPoint, speed * Time.deltaTime);
        float dist = Vector2.Distance(transform.position, _nextPoint);
        if (dist < 0.1f)
        {
            GetNextPoint();

        }
    }
}
