using UnityEngine;

/// <summary>
/// Only holds the first path of the level.
/// </summary>
public class Level : MonoBehaviour
{
    public Path firstPath;

}
