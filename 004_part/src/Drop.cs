using UnityEngine;

/// <summary>
/// Set receives a path and a speed but currently ignores both.
/// </summary>
public class Drop : MonoBehaviour
{
    public void Set(Path p, float sp)
    {

    }
}
