using System.Collections.Generic;
using UnityEngine;


public class Path : MonoBehaviour
{

    /// <summary>
    /// Anchors in travel order; index 0 is where a drop is placed on spawn.
    /// </summary>
    [SerializeField]
    public List<AnchorPoint> pathList = new List<AnchorPoint>();

    public void BuildPath()
    {
    }
}
