using UnityEngine;

/// <summary>
/// Marks a losing end point; it adds nothing to AnchorPoint.
/// </summary>
public class EndPointLose : AnchorPoint
{
}
