/*
 * Path end point where arriving drops cost a point and vanish.
 */
using UnityEngine;

public class EndPointLose : AnchorPoint
{
    public EndPointLose()
    {
        GizmoColor = Color.red;
        isEnd = true;
        type = AnchorType.lose;
    }

   

}
