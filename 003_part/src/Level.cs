using UnityEngine;

public class Level : MonoBehaviour
{
    /// <summary>
    /// The path this level starts from.
    /// </summary>
    public Path firstPath;
}
