using UnityEngine;

public class Level : MonoBehaviour
{
    /// <summary>
    /// The path every new drop starts on.
    /// </summary>
    public Path firstPath;
}
