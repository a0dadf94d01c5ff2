using UnityEngine;

public class EndPointFork : AnchorPoint
{
    public float leftRotation = 0.0f;
    public float rightRotation = 0.0f;

    public Path left;
    public Path right;

    public override Path GetNextPath()
    {
        // The pick is weighted by anchor count. With 3 anchors on left and 1 on right, left comes
        // back 3 times in 4.
        var random = Random.Range(0, left.pathList.Count + right.pathList.Count);
        // If both lists are empty, Range(0, 0) returns 0, which is not below 0, so right is
        // chosen.
        return random < left.pathList.Count ? left : right;
    }

    /// <summary>
    /// Both branches are empty, so neither state changes anything yet.
    /// </summary>
    public void SetStateFirst(bool v1)
    {
        if (v1) { 

        }
        else { 

        }
    }

    public void SetStateSecond(bool v2)
    {
        if (v2)
        {

        }
        else
        {

        }
    }
}
