using UnityEngine;

public enum AnchorType
{
    normal, fork, win, lose
}

/// <summary>
/// Base for every point a drop travels through; the base has no next path, so a drop stops here
/// unless a subclass overrides GetNextPath.
/// </summary>
public class AnchorPoint : MonoBehaviour
{
    [SerializeField]
    protected Color GizmoColor;
    [SerializeField]
    public bool isEnd = false;

    public AnchorType type  = AnchorType.normal;

    public virtual Path GetNextPath()
    {
        return null;
    }
}
