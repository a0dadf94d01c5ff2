using UnityEngine;

public class Drop : MonoBehaviour
{
#pragma warning disable 0649
    /// <summary>
    /// The speed argument is not used; only the start position is taken from the first anchor of
    /// the path.
    /// </summary>
    public void Set (Path p, float sp)
    {
        transform.position = p.pathList[0].transform.position;
    }
}
