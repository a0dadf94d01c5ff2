/*
 * Level prefab root that names the path every new drop starts on.
 */
using UnityEngine;

public class Level : MonoBehaviour
{
    public Path firstPath;
}
