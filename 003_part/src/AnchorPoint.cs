using UnityEngine;

/// <summary>
/// A point along a level path; subclasses override GetNextPath to hand on a following path.
/// </summary>
public class AnchorPoint : MonoBehaviour
{
    public AnchorType type;

    [SerializeField]
    protected Color GizmoColor = Color.white;

    [SerializeField]
    public bool isEnd = false;

    /// <summary>
    /// The base version always returns null, so plain anchors lead nowhere further.
    /// </summary>
    public virtual Path GetNextPath()
    {
        return null;
    }
}
