using UnityEngine;

/// <summary>
/// A fork anchor holding a left and a right path to choose between.
/// </summary>
public class EndPointFork : AnchorPoint
{

    public float leftRotation;
    public float rightRotation;


    public Path left;
    public Path right;


    /// <summary>
    /// This override currently returns null, the same as the base anchor.
    /// </summary>
    public override Path GetNextPath()
    {
        return null;
    }


    public void SetStateFirst(bool v1)
    {

    }

    public void SetStateSecond(bool v2)
    {

    }
}
