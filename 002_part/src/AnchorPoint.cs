using UnityEngine;

public enum AnchorType
{
    normal,
    fork,
    win,
    lose
}

public class AnchorPoint : MonoBehaviour
{
    public AnchorType type;

    [SerializeField]
    protected Color GizmoColor;

    [SerializeField]
    public bool isEnd = false;

    /// <summary>
    /// Base anchors end nothing onward and return null; subclasses such as forks override this.
    /// </summary>
    public virtual Path GetNextPath()
    {
        return null;
    }
}
