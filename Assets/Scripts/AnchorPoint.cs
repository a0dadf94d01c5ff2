/*
 * Marks one waypoint that a Drop moves toward; end points carry a type that decides what happens
 * on arrival. EndPointFork overrides GetNextPath to pick a branch, and here it returns null.
 */
using UnityEngine;

public class AnchorPoint : MonoBehaviour
{
    public AnchorType type;   //normal,fork,win,lose
    [SerializeField] public bool isEnd; //end point
    [SerializeField] protected Color GizmoColor = Color.white;

    public AnchorPoint()
    {
        isEnd = false;
        type = AnchorType.normal;
    }

    public virtual Path GetNextPath() //override implement in subclass
    {
        return null;
    }

    private void OnDrawGizmos()
    {
        Gizmos.color = GizmoColor;

        //draw a sphare
        Gizmos.DrawSphere(transform.position, 20f);
    }
}
