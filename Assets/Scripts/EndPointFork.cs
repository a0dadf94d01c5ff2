/*
 * Ends a path with a switch that sends arriving drops down its left or right Path. The player's
 * toggle, broadcast through GameManager.firstAction, flips the switch and turns the child image to
 * match.
 */
using UnityEngine;
using UnityEngine.UI;

public class EndPointFork : AnchorPoint
{
    [SerializeField]
    private int CommandNumber;//0 or 1

    public float leftRotation;
    public float rightRotation;

    public Path left;
    public Path right;

    Image _image;

    private bool isLeft;

    public override Path GetNextPath()
    {
        return isLeft ? left : right;
    }

    void Awake()
    {
        _image = GetComponentInChildren<Image>();
        isLeft = false;
        SetRotation();
    }

    void Start()
    {
        CommandNumber = 1;
        // GameManager.instance is assigned in that manager's Awake, which has already run by the
        // time this Start runs.
        GameManager.instance.firstAction += SetStateFirst;

    }

    public void SetStateFirst(bool v1)
    {
        if (CommandNumber == 1)
        {
            isLeft = v1;
            SetRotation();
        }


    }
    public void SetStateSecond(bool v2)
    {
        if (CommandNumber == 2)
        {
            isLeft = v2;
            SetRotation();
        }

    }

    public EndPointFork()
    {
        GizmoColor = Color.blue;
        isEnd = true;
        type = AnchorType.fork;
    }

    private void SetRotation()
    {
        _image.transform.rotation = isLeft ? Quaternion.Euler(new Vector3(0, 0, leftRotation)) : Quaternion.Euler(new Vector3(0, 0, rightRotation));
    }

    private void OnDestroy()
    {
        // Levels are destroyed on a win or a loss, so removing the handler keeps later toggles
        // from reaching this destroyed fork.
        GameManager.instance.firstAction -= SetStateFirst;
        GameManager.instance.secondAction -= SetStateSecond;
    }
}
