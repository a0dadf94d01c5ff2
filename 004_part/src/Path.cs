using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The anchors are kept in inspector order and used as the drop's route.
/// </summary>
public class Path : MonoBehaviour
{
    [SerializeField]
    public List<AnchorPoint> pathList;

    public void BuildPath()
    {

    }
}
