using System.Collections.Generic;
using UnityEngine;

public class Path : MonoBehaviour
{
    /// <summary>
    /// The ordered anchors that make up this path.
    /// </summary>
    [SerializeField]
    public List<AnchorPoint> pathList;

    public void BuildPath()
    {

    }
}
