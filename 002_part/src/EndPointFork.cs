using UnityEngine;

public class EndPointFork : AnchorPoint
{
    public float leftRotation = -36;
    public float rightRotation = 37;

    public Path left;
    public Path right;

    /// <summary>
    /// Always returns the left branch, whichever branch is active.
    /// </summary>
    public override Path GetNextPath()
    {
        return left;
    }

    /// <summary>
    /// Shows or hides the left branch by activating its game object.
    /// </summary>
    public void SetStateFirst(bool v1)
    {
        left.gameObject.SetActive(v1);
    }

    public void SetStateSecond(bool v2)
    {
        right.gameObject.SetActive(v2);
    }
}
