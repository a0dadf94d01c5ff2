/*
 * Path end point where arriving drops earn a point and vanish.
 */
using UnityEngine;

public class EndPointWin : AnchorPoint
{
    public EndPointWin()
    {
        GizmoColor = Color.green;
        isEnd = true;
        type = AnchorType.win;
    }
}
